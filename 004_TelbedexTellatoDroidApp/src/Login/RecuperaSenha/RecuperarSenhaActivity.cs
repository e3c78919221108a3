/*
 * Runs the password-recovery screen, which checks the typed email and asks the backend, through
 * RecuperarSenhaPresenter, to recover the password for it. OnCreate creates the presenter and sets
 * up the toolbar. It looks up the views before attaching the rules and handlers, since those use
 * the looked-up fields. The email field is prefilled from the "EmailDigitado" extra, which the
 * login screen adds only when its email field is not blank. A tap on the button validates, awaits
 * the presenter and closes the screen only on success; the presenter shows its own toasts for both
 * success and failure.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Droid.Util.Validation;
using Telbedex.Tellato.Usuario.Api;
using System.Linq;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace Telbedex.Tellato.Droid.App.Login.RecuperaSenha
{
    [Activity(Label = "", ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTask)]
    public class RecuperarSenhaActivity : ViewWithValidationHelper
    {
        /// <summary>
        /// Created in OnCreate and used only by the button's click handler.
        /// </summary>
        private RecuperarSenhaPresenter recuperarSenhaPresenter;

        protected override int LayoutResource => Resource.Layout.RecuperarSenhaLayout;

        #region attributes

        private TextInputLayout LabelEmailRecuperarSenha { get; set; }
        private EditText TextFieldEmailRecuperarSenha { get; set; }
        private Button botaoEsqueceuMinhaSenha;

        #endregion

        #region ActivityEvents

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            recuperarSenhaPresenter = new RecuperarSenhaPresenter();

            this.CriarToolbar();

            this.MappingActivityElements();

            this.MappingActivityActions();
        }

        #endregion

        #region Validacao

        private void MappingActivityActions()
        {
            this.CreateValidationRules();
            this.ApplyValidationRules();
            this.RecebeLoginEmailDaActivityLogin();
            // If validation fails, nothing is sent. If the presenter returns false, the screen
            // stays open with the typed email, so the user can correct it and try again.
            botaoEsqueceuMinhaSenha.Click += async (c, e) =>
            {
                if (this.Valid())
                {
                    var senhaEnviada = await recuperarSenhaPresenter.RecuperarSenhaUsuario(TextFieldEmailRecuperarSenha.Text);
                    if(senhaEnviada)
                        Finish();
                }
            };
        }

        private void RecebeLoginEmailDaActivityLogin()
        {
            TextFieldEmailRecuperarSenha.Text = NavigateApp.GetExtra<string>(this.Intent, "EmailDigitado");
        }

        private void CreateValidationRules()
        {
            // Both rules apply to the same field. Unlike the second rule, the first passes the
            // field name "E-mail" and TipoCampo.Masculino instead of a message constant.
            ValidationRules.Add(new ValidationRule<EditText>(TextFieldEmailRecuperarSenha, LabelEmailRecuperarSenha,
                                view => !string.IsNullOrEmpty(TextFieldEmailRecuperarSenha.Text), "E-mail", TipoCampo.Masculino));
            ValidationRules.Add(new ValidationRule<EditText>(TextFieldEmailRecuperarSenha, LabelEmailRecuperarSenha, 
                view => TextFieldEmailRecuperarSenha.Text.IsValidEmail(), Mensagens.RecuperarSenha.EmailInvalido));
        }

        private void ApplyValidationRules()
        {
            TextFieldEmailRecuperarSenha.FocusChange += (c, e) => ValidateField(TextFieldEmailRecuperarSenha);
        }

        /// <summary>
        /// Validation runs only when focus leaves the field, so the message appears after the user
        /// moves on.
        /// </summary>
        private void ValidateField(EditText textField)
        {
            if (!textField.HasFocus)
            {
                ValidationRules.ValidateView(textField);
            }
        }

        #endregion

        #region MapElements

        private void MappingActivityElements()
        {
            LabelEmailRecuperarSenha = FindViewById<TextInputLayout>(Resource.Id.label_email_recuperar_senha);
            TextFieldEmailRecuperarSenha = FindViewById<EditText>(Resource.Id.field_email_recuperar_senha);
            botaoEsqueceuMinhaSenha = FindViewById<Button>(Resource.Id.btn_esqueceu_minha_senha);
        }

        #endregion

        private void CriarToolbar()
        {
            toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbarTitle = toolbar.FindViewById<TextView>(Resource.Id.toolbar_title);
            toolbarTitle.SetText(Resource.String.TextoSecaoRecuperarSenha);

            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);
        }

        /// <summary>
        /// Every menu item, including the up arrow enabled in CriarToolbar, closes this screen.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            Finish();
            return true;
        }

        #region Alerts

        private void AlertaSenhaAlteradaComSucesso()
        {
            Toast.MakeText(this, "Um link para reativação da senha foi enviado para o e-mail informado.", ToastLength.Short).Show();
            Finish();
        }

        private void AlertaEmailNaoCadastrado()
        {
            Toast.MakeText(this, "Este e-mail não possui cadastro no Tellato. Clique em Cadastre-se para criar sua conta.", ToastLength.Short).Show();
        }

        #endregion

    }

    public class RecuperarSenhaPresenter
    {
        private IUsuarioApiClient usuarioApiClient;

        /// <summary>
        /// Creates a UsuarioApiClient on first access and returns that same instance afterwards.
        /// Nothing else assigns the field, so every recovery request from this presenter uses one
        /// client.
        /// </summary>
        public IUsuarioApiClient UsuarioApiClient
        {
            get
            {
                if (usuarioApiClient == null)
                {
                    usuarioApiClient = new UsuarioApiClient();
                }
                return usuarioApiClient;
            }
        }

        /// <summary>
        /// Returns true only when the request completed. A ValidationException shows its first
        /// error message and returns false; any other failure shows the generic error and returns
        /// false.
        /// </summary>
        public async Task<bool> RecuperarSenhaUsuario(string email)
        {
            try
            {
                await UsuarioApiClient.RecuperarSenha(email);
                DeviceApp.ToastShow(Mensagens.RecuperarSenha.SenhaEnviadaComSucesso);

                return true;
            }
            catch (ValidationException validationException)
            {
                // First() takes only the message of the first reported error; any further errors
                // are not shown.
                var mensagemDeErro = validationException.Erros.First().Mensagem;
                DeviceApp.ToastShow(mensagemDeErro);
            }
            catch (System.Exception)
            {
                // Offline or any other failure shows the generic error and keeps the screen.
                DeviceApp.ToastShow(Mensagens.ErroGenerico);
            }

            // Reached only after one of the catch blocks has shown its toast.
            return false;
        }
    }
}
