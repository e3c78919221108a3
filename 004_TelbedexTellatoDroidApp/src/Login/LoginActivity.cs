/*
 * Runs the sign-in screen, which offers email/password login and, when the app theme has no
 * franchise id, Facebook login. OnCreate builds a LoginPresenter around this activity, wires the
 * buttons and validation, and then clears any existing Facebook session. Both login paths return
 * early if a user is already logged in; otherwise they pass the credentials or the Facebook token
 * to the presenter. The public methods such as TokenGenerado, RegistrarServico, ExibirLoad and
 * ExibirMensagem are what the presenter can call back on this screen. RegistrarServico ends the
 * flow in FimProcesso.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Telbedex.Tellato.Droid.App.Home.Favoritos;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Droid.Util.Validation;
using Telbedex.Tellato.Usuario;
using Xamarin.Facebook;
using Xamarin.Facebook.Login;
using Xamarin.Facebook.Login.Widget;
using Object = Java.Lang.Object;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace Telbedex.Tellato.Droid.App.Login
{
    /// <summary>
    /// SingleTask launch mode makes Android reuse an existing instance of this activity instead of
    /// creating a second one.
    /// </summary>
    [Activity(Label = "", ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTask)]
    public class LoginActivity : ViewWithValidationHelper, IFacebookCallback, GraphRequest.IGraphJSONObjectCallback, ILoginActivity
    {
        private ProgressDialog progressDialog;
        /// <summary>
        /// Starts as an empty instance, but DesconectarFacebook in OnCreate sets it to null. The
        /// logout click later resets it to a new instance, and OnCompleted replaces it.
        /// </summary>
        private FacebookResult facebookResult = new FacebookResult();
        /// <summary>
        /// Set only when the Facebook button is configured, that is, when the theme's IdFranquia is
        /// zero or less.
        /// </summary>
        private ICallbackManager callbackManager;
        private ILoginPresenter iLoginPresenter;

        #region attributes

        private TextInputLayout LabelLoginEmail { get; set; }
        private EditText TextFieldLoginEmail { get; set; }

        private TextInputLayout LabelLoginSenha { get; set; }
        private EditText TextFieldLoginSenha { get; set; }
        private Button botaoEsqueceuAhSenha { get; set; }
        private Button botaoCadastro { get; set; }
        private LoginButton botaoLogarPeloFacebook { get; set; }
        private Button botaoEntrar { get; set; }
        private EditText EditloginEmail { get; set; }

        private EditText EditloginSenha { get; set; }

        /// <summary>
        /// Holds the token from the last successful Facebook login; the Facebook button's logout
        /// click empties it.
        /// </summary>
        private string token { get; set; }

        protected override int LayoutResource => Resource.Layout.LoginLayout;

        #endregion

        #region ActivityEvents

        /// <summary>
        /// MappingActivityElements must run before MappingActivityActions, because the validation
        /// rules and focus handlers use the email and password fields it looks up. The click
        /// handlers read those fields only when clicked, so they can be wired earlier.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            progressDialog = new ProgressDialog(this);

            iLoginPresenter = new LoginPresenter(this);

            this.CriarToolbar();

            this.CapturarBotaoEntrar();

            this.CapturarBotaoEsqueceuAhSenhaEhInserirComportamento();

            this.CapturarBotaoCadastroEhInserirComportamento();

            this.CapturarBotaoFacebookEhInserirComportamento();

            this.MappingActivityElements();

            this.MappingActivityActions();

            // Clearing the current token and logging out on every creation keeps any earlier
            // Facebook session from carrying over into this screen.
            DesconectarFacebook();
        }

        private void CapturarBotaoEntrar()
        {
            botaoEntrar = FindViewById<Button>(Resource.Id.btn_entrar);
            botaoEntrar.Click += (c, e) =>
            {
                // Valid() checks the rules from CreateValidationRules before anything is sent. If
                // a user is already logged in, the click does nothing.
                if (this.Valid())
                {
                    if (Usuario.Usuario.Logado)
                        return;

                    iLoginPresenter.EfetuarLogin(TextFieldLoginEmail.Text, TextFieldLoginSenha.Text);
                }
            };
        }

        /// <summary>
        /// If Usuario.Logado is true, asks the presenter for the user's details; otherwise clears
        /// the stored user information by passing null.
        /// </summary>
        public void TokenGenerado()
        {
            if (Usuario.Usuario.Logado)
                iLoginPresenter.ObterInformacoesDoUsuario();
            else
                Usuario.Usuario.DefinirInformacoesDoUsuario(null);
        }

        public void RegistrarServico()
        {
            Intent intent = new Intent(this, typeof(Util.RegistrationIntentService));
            this.StartService(intent);

            FimProcesso();
        }

        /// <summary>
        /// Finish only schedules the close, so the rest of this method still runs. The jump to
        /// favorites happens only when the intent that opened this screen has
        /// "LoginActivity.IrParaFavoritos" equal to "sim". The comparison is case-sensitive, so
        /// "Sim" or a missing extra skips it.
        /// </summary>
        private void FimProcesso()
        {
            LoginManager.Instance.LogOut();

            Finish();

            OcultarLoad();

            ExibirMensagem(Mensagens.Main.LoginRealizadoComSucesso);

            var loginIrParaFavoritos = NavigateApp.GetExtra<string>(Intent, "LoginActivity.IrParaFavoritos");

            if ("sim".Equals(loginIrParaFavoritos))
            {
                NavigateApp.ActivityToActivity<LoginActivity, FavoritosActivity>(this, new FavoritosActivity());
            }
        }

        #endregion

        #region validacao

        private void MappingActivityActions()
        {
            this.CreateValidationRules();
            this.ApplyValidationRules();
        }

        /// <summary>
        /// Gaining focus also fires FocusChange, but ValidateField ignores that case, so each field
        /// is validated only when it loses focus.
        /// </summary>
        private void ApplyValidationRules()
        {
            TextFieldLoginEmail.FocusChange += (c, e) => ValidateField(TextFieldLoginEmail);
            TextFieldLoginSenha.FocusChange += (c, e) => ValidateField(TextFieldLoginSenha);
        }

        private void ValidateField(EditText textField)
        {
            if (!textField.HasFocus)
            {
                ValidationRules.ValidateView(textField);
            }
        }

        /// <summary>
        /// The email field has two rules (non-empty and valid format) and the password field has
        /// one (non-empty). The lambdas read the field text at validation time instead of using the
        /// view argument.
        /// </summary>
        private void CreateValidationRules()
        {
            ValidationRules.Add(new ValidationRule<EditText>(TextFieldLoginEmail, LabelLoginEmail,
                view => !string.IsNullOrEmpty(TextFieldLoginEmail.Text), Mensagens.Perfil.EmailObrigatorio));
            ValidationRules.Add(new ValidationRule<EditText>(TextFieldLoginEmail, LabelLoginEmail,
                view => TextFieldLoginEmail.Text.IsValidEmail(), Mensagens.RecuperarSenha.EmailInvalido));

            ValidationRules.Add(new ValidationRule<EditText>(TextFieldLoginSenha, LabelLoginSenha,
                view => !string.IsNullOrEmpty(TextFieldLoginSenha.Text), Mensagens.Perfil.SenhaObrigatoria));
        }

        #endregion

        #region MapElements

        private void MappingActivityElements()
        {
            LabelLoginEmail = FindViewById<TextInputLayout>(Resource.Id.label_login_email);
            TextFieldLoginEmail = FindViewById<EditText>(Resource.Id.textfield_login_email);
            LabelLoginSenha = FindViewById<TextInputLayout>(Resource.Id.label_login_senha);
            TextFieldLoginSenha = FindViewById<EditText>(Resource.Id.textfield_login_senha);
        }

        #endregion

        #region ComportamentoBotoes

        private void CapturarBotaoCadastroEhInserirComportamento()
        {
            botaoCadastro = FindViewById<Button>(Resource.Id.btn_cadastre_se);
            botaoCadastro.Click += (c, e) =>
            {
                this.NavegarParaCadastro();
            };
        }

        #endregion

        private void CriarToolbar()
        {
            toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbarTitle = toolbar.FindViewById<TextView>(Resource.Id.toolbar_title);
            toolbarTitle.SetText(Resource.String.Entrar);

            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);
        }

        private void CapturarBotaoEsqueceuAhSenhaEhInserirComportamento()
        {
            botaoEsqueceuAhSenha = FindViewById<Button>(Resource.Id.btn_esqueceu_senha);
            botaoEsqueceuAhSenha.Click += (c, e) =>
            {
                this.NavegarParaRecuperarSenha();
            };
        }

        private void NavegarParaRecuperarSenha()
        {
            var recuperaSenhaActivity = new Intent(this, typeof(RecuperaSenha.RecuperarSenhaActivity));

            this.EnviaEmailLoginParaActivityRecuperarSenha(recuperaSenhaActivity);

            NavigateApp.ToIntent<BaseActivity, Intent>(this, recuperaSenhaActivity);
        }

        /// <summary>
        /// Text that is empty or whitespace only, such as "   ", is not forwarded, so the recovery
        /// screen gets no "EmailDigitado" extra.
        /// </summary>
        private void EnviaEmailLoginParaActivityRecuperarSenha(Intent recuperaSenhaActivity)
        {
            if (!string.IsNullOrWhiteSpace(TextFieldLoginEmail.Text))
            {
                NavigateApp.PutExtra<string>(recuperaSenhaActivity, "EmailDigitado", TextFieldLoginEmail.Text);
            }
        }

        private void NavegarParaCadastro()
        {
            var cadastroActivity = new Cadastro.CadastroActivity();

            NavigateApp.ActivityToActivity<BaseActivity, Cadastro.CadastroActivity>(this, cadastroActivity);
        }

        /// <summary>
        /// Every menu item, including the up arrow enabled in CriarToolbar, closes the screen.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            Finish();
            return true;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        #region loginFacebook

        /// <summary>
        /// When IdFranquia is above zero, the Facebook button and its label are hidden and the
        /// permission, callback and logout setup is skipped. In that case callbackManager and
        /// botaoLogarPeloFacebook stay unset.
        /// </summary>
        private void CapturarBotaoFacebookEhInserirComportamento()
        {
            if (MainApplication.AppTheme.IdFranquia > 0)
            {
                var botaoLogarFacebook = FindViewById<LoginButton>(Resource.Id.bt_login_facebook);
                var loginComFacebook = FindViewById<TextView>(Resource.Id.lbl_login_com_facebook);
                botaoLogarFacebook.Visibility = ViewStates.Gone;
                loginComFacebook.Visibility = ViewStates.Gone;
            }
            else
            {
                this.ConfiguracaoDePermissaoEhCallBackFacebook();
                this.ComportamentoDeLogOutFacebook();
            }
        }

        /// <summary>
        /// Reads the requested permissions from the permission_facebook array and registers this
        /// activity as the IFacebookCallback on a new callback manager.
        /// </summary>
        private void ConfiguracaoDePermissaoEhCallBackFacebook()
        {
            botaoLogarPeloFacebook = FindViewById<LoginButton>(Resource.Id.bt_login_facebook);
            botaoLogarPeloFacebook.SetReadPermissions(Resources.GetStringArray(Resource.Array.permission_facebook));
            callbackManager = CallbackManagerFactory.Create();
            botaoLogarPeloFacebook.RegisterCallback(callbackManager, this);
        }

        private void DesconectarFacebook()
        {
            AccessToken.CurrentAccessToken = null;
            facebookResult = null;
            LoginManager.Instance.LogOut();
        }

        /// <summary>
        /// Tapping the LoginButton while both a token and a profile exist acts as a logout:
        /// facebookResult becomes an empty instance, token is emptied and the Facebook session is
        /// closed.
        /// </summary>
        private void ComportamentoDeLogOutFacebook()
        {
            botaoLogarPeloFacebook.Click += (c, e) =>
            {
                if (AccessToken.CurrentAccessToken != null && Profile.CurrentProfile != null)
                {
                    facebookResult = new FacebookResult();
                    token = "";
                    LoginManager.Instance.LogOut();
                }
            };
        }

        /// <summary>
        /// Caso o usuário cancele a operacao na tela de login do usuario
        /// </summary>
        public void OnCancel()
        {
        }

        /// <summary>
        /// Caso aconteça um erro na operacao na tela de login do usuario
        /// </summary>
        /// <param name="error">erro que aconteceu na operacao</param>
        public void OnError(FacebookException error)
        {
            ExibirMensagem(Mensagens.ErroGenerico);
        }

        /// <summary>
        /// Caso a operacao seja realizada com sucesso na tela de login do usuario
        /// </summary>
        /// <param name="result">resultado devolvido pelo facebook</param>
        public void OnSuccess(Object result)
        {
            // An empty token leads to no backend call.
            var loginResult = result as LoginResult;

            token = loginResult.AccessToken.Token;
            if (!string.IsNullOrEmpty(token))
            {
                this.EfetuarLoginComTokenFaceBook();
            }
        }

        /// <summary>
        /// Sends the token to the presenter tagged "fb" as the external provider, unless a user is
        /// already logged in.
        /// </summary>
        private void EfetuarLoginComTokenFaceBook()
        {
            if (Usuario.Usuario.Logado)
                return;

            iLoginPresenter.EfetuarLoginComTokenExterno("fb", token);
        }

        /// <summary>
        /// Metodo chamado quando ocorre o resultado do login na tela tela de login do facebook
        /// </summary>
        /// <param name="requestCode">codigo da requisicao</param>
        /// <param name="resultCode">resultado devolvido para a activit</param>
        /// <param name="data">dados como parametro</param>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Forwarding every result to callbackManager lets the outcome of the Facebook login
            // screen reach OnSuccess, OnCancel or OnError.
            callbackManager.OnActivityResult(requestCode, (int)resultCode, data);
        }

        /// <summary>
        /// Caso aconteca a requisicao de dados do usuario, eh chamado o metodo para receber os dados do usuario
        /// </summary>
        /// <param name="json">conjunto de dados enviados pelo facebook</param>
        /// <param name="response">dado da resposta da requisicao</param>
        public void OnCompleted(Org.Json.JSONObject json, GraphResponse response)
        {
            // A null json leaves facebookResult unchanged. Otherwise the JSON text is deserialized
            // with Json.NET into a new FacebookResult.
            if (json != null)
            {
                var jsonWork = json.ToString();
                facebookResult = JsonConvert.DeserializeObject<FacebookResult>(jsonWork);
            }
        }

        #endregion

        #region ILogin

        public void ExibirLoad()
        {
            progressDialog.ConfigStartLoading();
        }

        /// <summary>
        /// Checking for null and IsShowing lets this be called when no loading dialog is open.
        /// </summary>
        public void OcultarLoad()
        {
            if (progressDialog != null &&
                progressDialog.IsShowing)
            {
                progressDialog.Dismiss();
            }
        }

        public void ExibirMensagem(string mensagem)
        {
            mensagem.ToastShow(ToastLength.Long);
        }

        #endregion
    }
}
