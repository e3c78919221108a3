/*
 * Actions a push notification can trigger; Nenhuma is 0, so the default value means no action.
 */
namespace Telbedex.Tellato.Notificacoes.Enums
{
    public enum AcaoNotificacaoPushEnum
    {
        Nenhuma = 0,
        AbrirDetalheDoAgendamento = 1,
        AbrirMeusCompromissos = 2,
        AbrirAvaliacaoDoAgendamento = 3,
        ApenasExibirMensagem = 4,
        AbrirPagamentoOnline = 5
    }
}
