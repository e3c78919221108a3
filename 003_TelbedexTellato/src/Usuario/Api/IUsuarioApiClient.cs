using System.Threading.Tasks;

namespace Telbedex.Tellato.Usuario.Api
{
    /// <summary>
    /// Calls against the "usuario" resource for the signed-in user.
    /// </summary>
    public interface IUsuarioApiClient
	{
        Task<InformacoesDoUsuario> ObterInformacoesDoUsuario();
        Task<Perfil> ObterPerfilDoUsuario();
        Task<NovaFotoUsuario> AtualizarFotoDoPerfil(byte[] foto, string filename);
        Task<NovaFotoUsuario> ObterFotoDeProvedorExterno();
        Task RecuperarSenha(string email);
        Task AtualizarPerfil(Perfil perfil);
        Task SolicitarTrocaDeSenha(string senhaAtual, string novaSenha);
        Task<bool> SolicitarExclusaoDaConta();
        Task ZerarQtdNotificacoes();
    }
}
