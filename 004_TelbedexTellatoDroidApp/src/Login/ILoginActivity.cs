/*
 * Login view contract: loading toggles, messages, and the TokenGenerado and RegistrarServico
 * callbacks.
 */
namespace Telbedex.Tellato.Droid.App.Login
{
    interface ILoginActivity
    {
        void ExibirLoad();
        void OcultarLoad();

        void ExibirMensagem(string mensagem);

        void TokenGenerado();
        void RegistrarServico();
    }
}
