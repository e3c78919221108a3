/*
 * Contract for the user account calls: reading info and the profile, password recovery and change,
 * setting the photo from an upload or from an external provider, editing the profile, clearing the
 * notification count and asking for account deletion.
 */
using System.Threading.Tasks;

namespace Telbedex.Tellato.Usuario.Api
{
    public interface IUsuarioApiClient
	{
        Task<InformacoesDoUsuario> ObterInformacoesDoUsuario();

        Task<Perfil> ObterPerfilDoUsuario();

        Task RecuperarSenha(string email);

        Task<NovaFotoUsuario> AtualizarFotoDoPerfil(byte[] fotoBytes, string filename);

        Task<NovaFotoUsuario> ObterFotoDeProvedorExterno();

        Task AtualizarPerfil(Perfil perfil);

        Task SolicitarTrocaDeSenha(string senhaAtual, string novaSenha);

        Task ZerarQtdNotificacoes();

        Task<bool> SolicitarExclusaoDaConta();
    }
}
