/*
 * Login presenter contract: external-token login, username and password login, and a user-info
 * fetch, all void.
 */
namespace Telbedex.Tellato.Droid.App.Login
{
    public interface ILoginPresenter
    {
        void EfetuarLoginComTokenExterno(string fb, string token);
        void EfetuarLogin(string username, string password);

        void ObterInformacoesDoUsuario();
    }
}
