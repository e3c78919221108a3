/*
 * Presenter for the sign-up screen. It applies input masks, creates the account through the users
 * API and signs in, either with email and password or with an external provider's token. A sign-in
 * gets a token, passes it to `Usuario.Usuario.Login` and then loads the user's profile, in that
 * order. The profile fetch and push registration run only if the session reports being logged in.
 * Each API client is created lazily and cached. Every operation opens the loading popup first and
 * closes it on the way out.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Flurl.Http;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.oAuth;
using Telbedex.Tellato.oAuth.Api;
using Telbedex.Tellato.Usuario;
using Telbedex.Tellato.Usuario.Api;
using Telbedex.Tellato.Usuarios;
using Telbedex.Tellato.Usuarios.Api;

namespace Telbedex.Tellato.Droid.App.Login.Cadastro
{
    public class CadastroPresenter : ICadastroPresenter
    {

        private IUsuariosApiClient _usuariosApiClient;
        private IUsuarioApiClient _usuarioClient;
        private ICadastroActivity _cadastroActivity;
        private IoAuthClient _oAuthClient;

        /// <summary>
        /// Each of these three client properties creates its client on first access and then reuses
        /// it.
        /// </summary>
        public IUsuariosApiClient UsuariosApiClient
        {
            get
            {
                if (_usuariosApiClient == null)
                {
                    _usuariosApiClient = new UsuariosApiClient();
                }
                return _usuariosApiClient;
            }
        }

        private IUsuarioApiClient UsuarioApiClient
        {
            get
            {
                if (_usuarioClient == null)
                {
                    _usuarioClient = new UsuarioApiClient();
                }
                return _usuarioClient;
            }
        }

        public IoAuthClient oAuthClient
        {
            get
            {
                if (_oAuthClient == null)
                {
                    _oAuthClient = new oAuthClient();
                }
                return _oAuthClient;
            }
        }

        public CadastroPresenter(ICadastroActivity cadastroActivity)
        {
            _cadastroActivity = cadastroActivity;
        }

        public void IncluirMascaraTelefone(Android.Widget.EditText telefone)
        {
            telefone.AplicarMascara(Mascaras.Telefone);
        }

        public void IncluirMascaraData(Android.Widget.EditText dataNascimento)
        {
            dataNascimento.AplicarMascara(Mascaras.Data);
        }

        /// <summary>
        /// On success, the activity is told the user was registered. A validation error shows only
        /// the first message from the API, and shows nothing if the list is empty. Because no catch
        /// rethrows, the popup is always closed at the end.
        /// </summary>
        public async Task CadastrarNovoUsuario(NovoUsuario novoUsuario)
        {
            try
            {

                _cadastroActivity.AbrirPopupCarregando();

                await UsuariosApiClient.CadastrarNovoUsuario(novoUsuario);
                _cadastroActivity.UsuarioFoiCadastrado(true);

            }
            catch (ValidationException e)
            {
                if (e.Erros.Any())
                {
                    _cadastroActivity.ExibirAlertaDaApi(e.Erros.ElementAt(0).Mensagem);
                }
            }
            catch (Exception) //Caso a api não retorne json.
            {
                _cadastroActivity.ExibirAlertaDaApi(Mensagens.ErroGenerico);
            }

            _cadastroActivity.FecharPopupCarregando();
        }


        /// <summary>
        /// The user is sent home only if the session is still logged in after the profile load.
        /// Exceptions other than HTTP ones are not caught here, but `finally` still closes the
        /// popup.
        /// </summary>
        public async void RealizarLogin(NovoUsuario novoUsuario)
        {
            try
            {
                _cadastroActivity.AbrirPopupCarregando();
            
                var token = await oAuthClient.EfetuarLogin(novoUsuario.Email, novoUsuario.Senha);
                await Usuario.Usuario.Login(token);
                await CarregarDadosUsuario();

                if (Usuario.Usuario.Logado)
                {
                    _cadastroActivity.ExibirMensagemLoginSucess();
                    _cadastroActivity.NavegarParaHome();
                }
            }
            catch (FlurlHttpException ex)
            {
                // A failure after the token (the profile fetch) leaves no half-logged-in session.
                Usuario.Usuario.Logout();
                TokenErrorResponse erro = null;
                try { erro = ex.GetResponseJson<TokenErrorResponse>(); } catch (Exception) { } // sem resposta ou não é json
                // Only an "invalid_grant" error shows the server's description; any other OAuth
                // error, or none, shows a fixed message.
                var msgErro = "invalid_grant".Equals(erro?.Error) ? erro.ErrorDescription : "Ocorreu um erro ao efetuar login. Por favor, tente novamente.";
                _cadastroActivity.ExibirAlertaDaApi(msgErro);
                _cadastroActivity.FecharPopupCarregando();
            }
            finally
            {
                _cadastroActivity.FecharPopupCarregando();
            }

        }

        /// <summary>
        /// When logged in, stores the profile fetched from the API and has the activity start the
        /// registration intent service. Otherwise the stored profile is cleared with null.
        /// </summary>
        private async Task CarregarDadosUsuario()
        {
            if (Usuario.Usuario.Logado)
            {
                Usuario.Usuario.DefinirInformacoesDoUsuario(await this.UsuarioApiClient.ObterInformacoesDoUsuario());
                _cadastroActivity.RegistrationIntentService();
            }
            else
            {
                Usuario.Usuario.DefinirInformacoesDoUsuario(null);
            }
        }

        /// <summary>
        /// Same sequence as `RealizarLogin`, but with no `Logado` check and no navigation: success
        /// shows only the welcome message.
        /// </summary>
        public async void EfetuarLoginComTokenExterno(ProvedorExterno provedorExterno)
        {
            try
            {
                _cadastroActivity.AbrirPopupCarregando();

                var token = await oAuthClient.EfetuarLoginComTokenExterno(provedorExterno.Codigo, provedorExterno.Token);
                await Usuario.Usuario.Login(token);
                await this.CarregarDadosUsuario();

                _cadastroActivity.ExibirMensagemLoginSucess();
            }
            catch (FlurlHttpException ex)
            {
                // The error handling matches `RealizarLogin`: the session is cleared and the
                // message is chosen from the OAuth error.
                Usuario.Usuario.Logout();
                TokenErrorResponse erro = null;
                try { erro = ex.GetResponseJson<TokenErrorResponse>(); } catch (Exception) { } // sem resposta ou não é json
                var msgErro = "invalid_grant".Equals(erro?.Error) ? erro.ErrorDescription : "Ocorreu um erro ao efetuar login. Por favor, tente novamente.";
                _cadastroActivity.ExibirAlertaDaApi(msgErro);
            }
            finally
            {
                _cadastroActivity.FecharPopupCarregando();
            }
        }

        
    }
}
