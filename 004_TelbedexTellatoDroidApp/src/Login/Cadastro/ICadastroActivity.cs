/*
 * Sign-up view contract extending IBaseView: the signed-up result, a RegistrationIntentService
 * call, home navigation and a login-success message.
 */
using Telbedex.Tellato.Usuarios;

namespace Telbedex.Tellato.Droid.App.Login.Cadastro
{
    public interface ICadastroActivity : IBaseView
    {
        void UsuarioFoiCadastrado(bool foiCadastrado);
        void RegistrationIntentService();
        void NavegarParaHome();
        void ExibirMensagemLoginSucess();
    }
}
