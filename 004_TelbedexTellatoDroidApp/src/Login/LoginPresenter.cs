/*
 * Signs a user in through the OAuth client, either with e-mail and password or with a provider
 * token, passes the resulting token to the user session, and then calls TokenGenerado on the
 * activity. The OAuth and user API clients are created on first use and reused after that. HTTP
 * failures go to a shared handler that hides the loading view and chooses the message; the
 * provider path ends the session first. ObterInformacoesDoUsuario is a separate step that stores
 * the user's information and then calls RegistrarServico.
 */
using System;
using Flurl.Http;
using Telbedex.Tellato.oAuth;
using Telbedex.Tellato.oAuth.Api;
using Telbedex.Tellato.Usuario.Api;

namespace Telbedex.Tellato.Droid.App.Login
{
    /// <summary>
    /// Signs in with e-mail and password or with an external provider's token, then loads the
    /// user's information.
    /// </summary>
    internal class LoginPresenter : ILoginPresenter
    {
        private readonly ILoginActivity loginActivity;
        private IoAuthClient oAuthClient;
        private IUsuarioApiClient usuarioApiClient;

        public LoginPresenter(ILoginActivity loginActivity)
        {
            this.loginActivity = loginActivity;
        }

        /// <summary>
        /// Created on the first access and reused by both sign-in paths.
        /// </summary>
        private IoAuthClient OAuthClient => oAuthClient ?? (oAuthClient = new oAuthClient());

        private IUsuarioApiClient UsuarioApiClient => usuarioApiClient ?? (usuarioApiClient = new UsuarioApiClient());

        public async void EfetuarLogin(string username, string password)
        {
            try
            {
                loginActivity.ExibirLoad();
                // The inner await gets the token from the OAuth client; the session Login is
                // awaited before the activity is told.
                await Usuario.Usuario.Login(await OAuthClient.EfetuarLogin(username, password));
                loginActivity.TokenGenerado();
            }
            catch (FlurlHttpException ex)
            {
                ExibirErroDeLogin(ex);
            }
            catch (Exception)
            {
                // Other failures hide the loading view themselves, because only the HTTP handler
                // does that for the branch above.
                loginActivity.OcultarLoad();
                loginActivity.ExibirMensagem(Mensagens.ErroGenerico);
            }
        }

        public async void EfetuarLoginComTokenExterno(string fb, string token)
        {
            try
            {
                loginActivity.ExibirLoad();
                await Usuario.Usuario.Login(await OAuthClient.EfetuarLoginComTokenExterno(fb, token));
                loginActivity.TokenGenerado();
            }
            catch (FlurlHttpException ex)
            {
                // The session is ended before the error is shown.
                Usuario.Usuario.Logout();
                ExibirErroDeLogin(ex);
            }
        }

        public async void ObterInformacoesDoUsuario()
        {
            Usuario.Usuario.DefinirInformacoesDoUsuario(await UsuarioApiClient.ObterInformacoesDoUsuario());
            loginActivity.RegistrarServico();
        }

        /// <summary>
        /// Only an "invalid_grant" error shows the server's description; any other failure shows
        /// a fixed message.
        /// </summary>
        private void ExibirErroDeLogin(FlurlHttpException ex)
        {
            // The response body is read as a token error so its code can pick the message below.
            var erro = ex.GetResponseJson<TokenErrorResponse>();
            loginActivity.OcultarLoad();
            loginActivity.ExibirMensagem(erro != null && "invalid_grant".Equals(erro.Error) ? erro.ErrorDescription : "Ocorreu um erro ao efetuar login. Por favor, tente novamente.");
        }
    }
}
