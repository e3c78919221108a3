/*
 * Shared string constants naming app-wide events: login or logout, user data update, card
 * registration, and benefits available for payment.
 */
namespace Telbedex.Tellato.Core
{
    public static class EventosGlobais
    {
        public const string LoginOuLogoutRealizado = "com.tellato.m.LOGIN_LOGOUT_EXECUTADO";
        public const string InformacoesDoUsuarioAtualizadas = "com.tellato.m.INFORMACOES_DO_USUARIO_ATUALIZADAS";
        public const string CadastroCartaoRealizado = "com.tellato.m.CADASTRO_CARTAO";
        public const string BeneficiosDisponivelPagamento = "com.tellato.m.BENEFICIOS_DISPONIVEL";
    }
}
