/*
 * Runs the sign-up screen: it validates a registration form, builds a NovoUsuario from it and
 * hands it to CadastroPresenter, which calls back into the ICadastroActivity members here to show
 * toasts, show or hide the loading dialog, log in and navigate to Home. When IdFranquia is 0,
 * Facebook login is also offered: a successful login stores the LoginResult, a Graph "me" request
 * fetches the profile, and OnCompleted prefills and locks the name, e-mail and birthday fields and
 * hides the password fields. The stored loginResult then decides whether the new user carries a
 * "fb" external provider token, and the logout handler undoes the prefill. Validation runs per
 * field on focus loss and in full through Valid() before submitting.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Runtime;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Telbedex.Tellato.Droid.App.Home;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Droid.Util.Validation;
using Telbedex.Tellato.Usuarios;
using Xamarin.Facebook;
using Xamarin.Facebook.Login;
using Xamarin.Facebook.Login.Widget;
using static Telbedex.Tellato.Mensagens.Main;
using static Telbedex.Tellato.Mensagens.Perfil;

namespace Telbedex.Tellato.Droid.App.Login.Cadastro
{
    /// <summary>
    /// SingleTask launch mode keeps a single instance of this screen in its task; the portrait lock
    /// keeps the form from being rebuilt on rotation.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Label = "", LaunchMode = LaunchMode.SingleTask)]
    public class CadastroActivity : ViewWithValidationHelper,
                                    IFacebookCallback,
                                    GraphRequest.IGraphJSONObjectCallback,
                                    ICadastroActivity
    {
        public LinearLayout FormRegistration { get; set; }
        TextInputLayout labelName;
        EditText textFieldName;
        TextInputLayout labelLastName;
        EditText textFieldLastName;
        TextInputLayout labelEmail;
        EditText textFieldEmail;
        TextInputLayout labelBirthDay;
        EditText textFieldBirthDay;
        TextInputLayout labelPhone;
        EditText textFieldPhone;
        TextInputLayout labelGenre;
        RadioGroup radioGroupGenre;
        RadioButton radioButtonFemale;
        RadioButton radioButtonMale;
        TextInputLayout labelPassword;
        EditText textFieldPassword;
        EditText textFieldConfirmPassword;
        TextInputLayout labelConfirmPassword;
        CheckBox checkBoxNewsletter;
        Button buttonRegister;
        LoginButton buttonLoginFacebook;
        Button buttonLogin;
        ProgressDialog progressDialog;
        CadastroPresenter cadastroPresenter;
        FacebookLogoutTracker logoutTracker;

        /// <summary>
        /// Set by OnSuccess and cleared on Facebook logout; ViewToModel reads it to decide whether
        /// the new user gets an external provider token.
        /// </summary>
        LoginResult loginResult;
        ICallbackManager callbackManagerCadastro;
        string token;
        /// <summary>
        /// Holds the user built at submit time so that UsuarioFoiCadastrado, called back by the
        /// presenter, can log in with that same data.
        /// </summary>
        NovoUsuario user;

        /// <summary>
        /// Starts as an empty object rather than null, so VerificarSeOhFacebookRetornouDados
        /// depends mainly on the Facebook access token until OnCompleted replaces it.
        /// </summary>
        FacebookResult facebookResult = new FacebookResult();
        private Mascara mascaraDataNascimento;
        #region Redefinidores de layout/metodos basicos

        protected override int LayoutResource => Resource.Layout.Cadastro;

        /// <summary>
        /// The dialog and presenter are created before the views are mapped, because
        /// MappingActivityActions passes textFieldPhone to the presenter and the Facebook setup
        /// below needs the mapped button.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            progressDialog = new ProgressDialog(this);
            cadastroPresenter = new CadastroPresenter(this);
            CreateToolbar();
            MappingActivityElements();
            MappingActivityActions();

            // With IdFranquia 0, any leftover Facebook session is ended first, then the login
            // button callback and the logout tracker are wired; otherwise the Facebook button and
            // its "or" separator are hidden and the password fields are made visible.
            if (MainApplication.AppTheme.IdFranquia == 0)
            {
                DesconectarFacebook();
                CapturarBotaoFacebookEhInserirComportamento();
                LogOutTracker();
            }
            else
            {
                ResetNomeEhPhone();
                buttonLoginFacebook.Visibility = ViewStates.Gone;
                FindViewById<TextView>(Resource.Id.cadastro_texto_ou).Visibility = ViewStates.Gone;
            }
        }

        private void CreateToolbar()
        {
            toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.cadastro_toolbar);
            toolbarTitle = toolbar.FindViewById<TextView>(Resource.Id.toolbar_title);
            toolbarTitle.SetText(Resource.String.signup);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);
        }

        private void LogOutTracker()
        {
            logoutTracker = new FacebookLogoutTracker();
            logoutTracker.OnLoggedOut += LogoutTracker_OnLoggedOut;
            logoutTracker.StartTracking();
        }

        /// <summary>
        /// Registered on the tracker's logout event in LogOutTracker.
        /// </summary>
        private void LogoutTracker_OnLoggedOut(object sender, EventArgs e)
        {
            // Logging out of Facebook clears the token and its login result, re-enables the
            // prefilled fields and shows the password fields again.
            token = "";
            loginResult = null;
            HabilitarCamposDoFormulario();
            ResetNomeEhPhone();
        }

        /// <summary>
        /// Any menu item, including the Up arrow, ends the Facebook session before closing the
        /// screen, so a later visit starts from an empty form.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            DesconectarFacebook();

            Finish();
            return true;
        }
        #endregion

        #region Elementos Visuais
        private void MappingActivityElements()
        {
            FormRegistration = FindViewById<LinearLayout>(Resource.Id.cadastro_formulario);
            labelName = FindViewById<TextInputLayout>(Resource.Id.textInputLayoutNome);
            textFieldName = FindViewById<EditText>(Resource.Id.textFieldNome);
            labelLastName = FindViewById<TextInputLayout>(Resource.Id.textInputLayoutSobrenome);
            textFieldLastName = FindViewById<EditText>(Resource.Id.textFieldSobrenome);
            labelEmail = FindViewById<TextInputLayout>(Resource.Id.textInputLayoutEmail);
            textFieldEmail = FindViewById<EditText>(Resource.Id.textFieldEmail);
            labelBirthDay = FindViewById<TextInputLayout>(Resource.Id.textInputLayoutNascimento);
            textFieldBirthDay = FindViewById<EditText>(Resource.Id.textFieldNascimento);
            labelPhone = FindViewById<TextInputLayout>(Resource.Id.textInputLayoutTelefone);
            textFieldPhone = FindViewById<EditText>(Resource.Id.textFieldTelefone);
            labelGenre = FindViewById<TextInputLayout>(Resource.Id.textInputLayoutGenero);
            radioGroupGenre = FindViewById<RadioGroup>(Resource.Id.radioGroupGenero);
            radioButtonFemale = FindViewById<RadioButton>(Resource.Id.radioButtonFeminino);
            radioButtonMale = FindViewById<RadioButton>(Resource.Id.radioButtonMasculino);
            labelPassword = FindViewById<TextInputLayout>(Resource.Id.textInputLayoutSenha);
            textFieldPassword = FindViewById<EditText>(Resource.Id.textFieldSenha);
            labelConfirmPassword = FindViewById<TextInputLayout>(Resource.Id.textInputLayoutConfirmarSenha);
            textFieldConfirmPassword = FindViewById<EditText>(Resource.Id.textFieldConfirmarSenha);
            checkBoxNewsletter = FindViewById<CheckBox>(Resource.Id.checkBoxNewsletter);
            buttonLoginFacebook = FindViewById<LoginButton>(Resource.Id.buttonLoginFacebook);
            buttonRegister = FindViewById<Button>(Resource.Id.buttonCadastrar);
            buttonLogin = FindViewById<Button>(Resource.Id.buttonLogin);
        }

        /// <summary>
        /// Rules must be created before they are attached to focus events, and the masks are
        /// installed here so that the phone and birthday text is already formatted when the rules
        /// read it.
        /// </summary>
        private void MappingActivityActions()
        {
            CreateValidationRules();
            ApplyValidationRules();

            cadastroPresenter.IncluirMascaraTelefone(textFieldPhone);
            mascaraDataNascimento = new Mascara(textFieldBirthDay, Mascaras.Data);
            textFieldBirthDay.AplicarMascara(mascaraDataNascimento);

            // Valid() checks every rule at once, since focus-loss validation only covers fields
            // the user has left. The Facebook session is ended after the presenter finishes, and
            // the presenter reaches UsuarioFoiCadastrado through the user field set just before
            // the await.
            buttonRegister.Click += async (c, e) =>
            {
                if (Valid())
                {
                    user = ViewToModel();
                    await cadastroPresenter.CadastrarNovoUsuario(user);
                    DeviceApp.HideKeyboard(this);
                    LoginManager.Instance.LogOut();
                }
            };

            // Clears any Facebook session and unlocks prefilled fields before switching to the
            // login screen.
            buttonLogin.Click += (c, e) =>
            {
                DesconectarFacebook();
                HabilitarCamposDoFormulario();
                this.ActivityToActivity<BaseActivity, LoginActivity>(new LoginActivity());
            };
        }

        /// <summary>
        /// A user built while a Facebook token was present logs in through the external token;
        /// otherwise the presenter logs in with the e-mail and password from the form.
        /// </summary>
        public void UsuarioFoiCadastrado(bool cadastrouUsuario)
        {
            if (cadastrouUsuario)
            {
                if (user.ProvedorExterno != null && !string.IsNullOrEmpty(user.ProvedorExterno.Token))
                    cadastroPresenter.EfetuarLoginComTokenExterno(user.ProvedorExterno);
                else
                    cadastroPresenter.RealizarLogin(user);
            }
        }

        public void NavegarParaHome()
        {
            this.ActivityToActivity<CadastroActivity, HomeActivity>(new HomeActivity());
        }

        public void ExibirMensagemCadastroUsuarioSucess()
        {
            DeviceApp.ToastShow(UsuarioCadastradoComSucesso, ToastLength.Short);
        }

        public void ExibirMensagemLoginSucess()
        {
            DeviceApp.ToastShow(LoginRealizadoComSucesso, ToastLength.Long);
        }

        public void ExibirAlertaDaApi(string mensagem)
        {
            DeviceApp.ToastShow(mensagem, ToastLength.Short);
        }
        #endregion

        #region Loading
        public void AbrirPopupCarregando()
        {
            DeviceApp.ConfigStartLoading(progressDialog);
        }

        public void FecharPopupCarregando()
        {
            progressDialog.Dismiss();
        }
        #endregion

        #region Validations
        /// <summary>
        /// FocusChange fires both when a field gains focus and when it loses it; ValidateField only
        /// acts on loss, so errors appear after the user leaves a field.
        /// </summary>
        private void ApplyValidationRules()
        {
            textFieldName.FocusChange += (c, e) => { ValidateField(textFieldName); };
            textFieldLastName.FocusChange += (c, e) => { ValidateField(textFieldLastName); };
            textFieldEmail.FocusChange += (c, e) => { ValidateField(textFieldEmail); };
            textFieldBirthDay.FocusChange += (c, e) => { ValidateField(textFieldBirthDay); };
            textFieldPhone.FocusChange += (c, e) => { ValidateField(textFieldPhone); };
            radioGroupGenre.CheckedChange += (c, e) => { ValidateGenreGroup(); };
            textFieldConfirmPassword.FocusChange += (c, e) => { ValidateField(textFieldConfirmPassword); };
            textFieldPassword.FocusChange += (c, e) =>
            {
                if (textFieldPassword.HasFocus)
                    ValidateGenreGroup(); //Essa validação estava ficando por ultimo, então fiz aqui para validar o campo sexo.
                ValidateField(textFieldPassword);
            };
        }

        /// <summary>
        /// The gender group is checked by hand here rather than through ValidationRules;
        /// CheckedRadioButtonId is -1 while neither button is selected.
        /// </summary>
        private void ValidateGenreGroup()
        {
            if (radioGroupGenre.CheckedRadioButtonId == -1)
            {
                labelGenre.ErrorEnabled = true;
                labelGenre.Error = "O campo \"masculino ou feminino\" é obrigatório!";
            }
            else
            {
                labelGenre.ErrorEnabled = false;
                labelGenre.Error = string.Empty;
            }
        }

        /// <summary>
        /// Skips the field while it still has focus, so a half-typed value is not flagged on entry.
        /// </summary>
        private void ValidateField(EditText textField)
        {
            if (!textField.HasFocus)
            {
                ValidationRules.ValidateView(textField);
            }
        }
        #endregion

        #region ViewToModel
        /// <summary>
        /// The full name is title-cased with the current culture, so "maria" and "silva" become
        /// "Maria Silva". Sexo is "M" only when the male button is checked, otherwise "F".
        /// </summary>
        private NovoUsuario ViewToModel()
        {
            var textInfo = Thread.CurrentThread.CurrentCulture.TextInfo;
            var user = new NovoUsuario()
            {
                Nome = textInfo.ToTitleCase($"{textFieldName.Text} {textFieldLastName.Text}"),
                Email = textFieldEmail.Text,
                DataNascimento = GetBirthDay(),
                Newsletter = checkBoxNewsletter.Checked,
                Sexo = radioButtonMale.Checked ? "M" : "F",
                Senha = textFieldPassword.Text,
                Telefones = new List<NovoTelefone>()
                {
                    new NovoTelefone{
                        // The first two characters of the unmasked phone become the area code
                        // (Ddd) and the rest become the number; validation asks for both.
                        Ddd = !string.IsNullOrEmpty(textFieldPhone.Text) ? Mascara.Unmask(textFieldPhone.Text).Substring(0,2) : string.Empty,
                        Numero = !string.IsNullOrEmpty(textFieldPhone.Text) ? Mascara.Unmask(textFieldPhone.Text).Substring(2) : string.Empty
                    }
                }
            };

            // Only a stored Facebook login with a non-empty token adds the "fb" provider;
            // UsuarioFoiCadastrado later uses it to choose the login path.
            if (loginResult != null && !string.IsNullOrEmpty(loginResult.AccessToken.Token))
            {
                //Se existir um token externo sou colocado na classe novoUsuario
                user.ProvedorExterno = new ProvedorExterno
                {
                    Codigo = "fb",
                    Token = loginResult.AccessToken.Token
                };
            }

            return user;
        }
        #endregion

        /// <summary>
        /// Each field gets a presence rule followed by a format rule on the same label. Birthday
        /// may be left empty, but a non-empty value must parse as dd/MM/yyyy exactly. The phone
        /// rule requires at least 10 unmasked characters, which lets ViewToModel take two for Ddd
        /// and keep at least eight for Numero. All three password rules pass as soon as
        /// VerificarSeOhFacebookRetornouDados is true. In the last rule, &amp;&amp; binds tighter
        /// than ||, so it reads Facebook || (length check &amp; passwords equal), and the single
        /// &amp; evaluates both sides.
        /// </summary>
        private void CreateValidationRules()
        {
            ValidationRules.Add(new ValidationRule<EditText>(textFieldName, labelName, view => !string.IsNullOrEmpty(textFieldName.Text), "Nome", TipoCampo.Masculino));
            ValidationRules.Add(new ValidationRule<EditText>(textFieldName, labelName, view => textFieldName.Text.Length >= 3, NomeDeveTerNoMinimo3Caracteres));
            ValidationRules.Add(new ValidationRule<EditText>(textFieldLastName, labelLastName, view => !string.IsNullOrEmpty(textFieldLastName.Text), "Sobrenome", TipoCampo.Masculino));
            ValidationRules.Add(new ValidationRule<EditText>(textFieldLastName, labelLastName, view => textFieldLastName.Text.Length >= 3, SobrenomeDeveTerNoMinimo3Caracteres));
            ValidationRules.Add(new ValidationRule<EditText>(textFieldEmail, labelEmail, view => !string.IsNullOrEmpty(textFieldEmail.Text), "E-mail", TipoCampo.Masculino));
            ValidationRules.Add(new ValidationRule<EditText>(textFieldEmail, labelEmail, view => textFieldEmail.Text.IsValidEmail(), EmailInvalido));
            ValidationRules.Add(new ValidationRule<EditText>(textFieldBirthDay, labelBirthDay, view => string.IsNullOrEmpty(textFieldBirthDay.Text) || DateTime.TryParseExact(textFieldBirthDay.Text, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out _), AniversarioInvalido));
            ValidationRules.Add(new ValidationRule<EditText>(textFieldPhone, labelPhone, view => !string.IsNullOrEmpty(textFieldPhone.Text), "Telefone", TipoCampo.Masculino));
            ValidationRules.Add(new ValidationRule<EditText>(textFieldPhone, labelPhone, view => Mascara.Unmask(textFieldPhone.Text).Length >= 10, TelefoneInvalido));
            ValidationRules.Add(new ValidationRule<EditText>(textFieldPassword, labelPassword, view => VerificarSeOhFacebookRetornouDados() || !string.IsNullOrEmpty(textFieldPassword.Text) || textFieldPassword.Visibility.Equals(false), "Senha", TipoCampo.Feminino));
            ValidationRules.Add(new ValidationRule<EditText>(textFieldPassword, labelPassword, view => VerificarSeOhFacebookRetornouDados() || VerificarSeSenhaEstaVaziaEhPossuiMaisDeSeisDigitos(), SenhaDeveTerNoMinimo6Caracteres));
            ValidationRules.Add(new ValidationRule<EditText>(textFieldConfirmPassword, labelConfirmPassword, view => VerificarSeOhFacebookRetornouDados() || VerificarSeSenhaEstaVaziaEhPossuiMaisDeSeisDigitos() & textFieldPassword.Text.Equals(textFieldConfirmPassword.Text), "O campo \"Confirmação de senha\" não confere."));

        }

        /// <summary>
        /// A password of six or more characters returns true at once; shorter or empty ones fall
        /// through to the visibility comparison.
        /// </summary>
        private bool VerificarSeSenhaEstaVaziaEhPossuiMaisDeSeisDigitos()
        {
            if (string.IsNullOrEmpty(textFieldPassword.Text) || textFieldPassword.Text.Length < 6)
            {
                return textFieldPassword.Visibility.Equals(false);
            }

            return true;
        }

        private void CapturarBotaoFacebookEhInserirComportamento()
        {
            ConfiguracaoDePermissaoEhCallBackFacebook();
        }

        /// <summary>
        /// Used on entry, on Up, on the login button and after a failed profile fill, so each of
        /// these leaves the password fields visible and focus on the name field.
        /// </summary>
        private void DesconectarFacebook()
        {
            LoginManager.Instance.LogOut();
            ResetNomeEhPhone();
        }

        private void ResetNomeEhPhone()
        {
            textFieldName.RequestFocus();

            labelPhone.ErrorEnabled = false;
            labelPhone.Error = string.Empty;

            VisibilityPassWordField(ViewStates.Visible);
        }

        private void VisibilityPassWordField(ViewStates state)
        {
            textFieldPassword.Visibility = state;
            textFieldConfirmPassword.Visibility = state;
            labelPassword.Visibility = state;
            labelConfirmPassword.Visibility = state;
        }

        #region Facebook - MappingActivityPermission - CallBack - onSuccess
        /// <summary>
        /// Read permissions come from the permissionsFacebook string array resource, and the
        /// callback manager created here is the one OnActivityResult forwards to.
        /// </summary>
        private void ConfiguracaoDePermissaoEhCallBackFacebook()
        {
            buttonLoginFacebook.SetReadPermissions(Resources.GetStringArray(Resource.Array.permissionsFacebook));
            callbackManagerCadastro = CallbackManagerFactory.Create();
            buttonLoginFacebook.RegisterCallback(callbackManagerCadastro, this);
        }

        /// <summary>
        /// The Facebook login UI returns through this activity result; forwarding it to the
        /// callback manager is what leads to OnSuccess, OnError or OnCancel being called.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            callbackManagerCadastro.OnActivityResult(requestCode, (int)resultCode, data);
        }

        /// <summary>
        /// The toast joins the exception message and its cause with a space.
        /// </summary>
        public void OnError(FacebookException error)
        {
            DeviceApp.ToastShow(string.Format("{0} {1}", error.Message, error.Cause), ToastLength.Long);
        }

        /// <summary>
        /// A result that is not a LoginResult leaves loginResult null, so the user is not treated
        /// as a Facebook sign-up and is asked to try again.
        /// </summary>
        public void OnSuccess(Java.Lang.Object result)
        {
            loginResult = result as LoginResult;

            if (loginResult != null)
            {
                token = loginResult.AccessToken.Token;
                ObterDadosDoUsuarioLogadoNoFacebook();
            }
            else
            {
                DeviceApp.ToastShow("Inconveniente para trazer seus dados. Tente novamente.", ToastLength.Short);
            }
        }

        public void OnCancel()
        {

        }
        #endregion

        #region Dados Facebook
        /// <summary>
        /// The Graph "me" request uses the SDK's current access token and asks only for the listed
        /// fields, so no phone number comes back. Its response arrives in OnCompleted on this
        /// object, which closes the loading dialog opened here.
        /// </summary>
        private void ObterDadosDoUsuarioLogadoNoFacebook()
        {
            var request = GraphRequest.NewMeRequest(AccessToken.CurrentAccessToken, this);
            var parameters = new Bundle();
            parameters.PutString("fields", "id,first_name,last_name,name,age_range,email,birthday");
            request.Parameters = parameters;
            request.ExecuteAsync();

            AbrirPopupCarregando();
        }

        /// <summary>
        /// The loading dialog is closed whether or not a JSON object came back; without one, the
        /// form is left as it was.
        /// </summary>
        public void OnCompleted(Org.Json.JSONObject dadosDoUsuarioJson, GraphResponse response)
        {
            if (dadosDoUsuarioJson != null)
            {
                facebookResult = JsonConvert.DeserializeObject<FacebookResult>(dadosDoUsuarioJson.ToString());
                PopularDadosNoCadastroDoUsuarioLogadoPeloFacebook();
            }
            FecharPopupCarregando();
        }

        /// <summary>
        /// True whenever a Facebook access token exists and facebookResult is set; the password
        /// rules and the profile fill both rely on this check.
        /// </summary>
        private bool VerificarSeOhFacebookRetornouDados() => AccessToken.CurrentAccessToken != null && facebookResult != null;

        /// <summary>
        /// Each non-empty profile value is written to its field and the field is disabled, so a
        /// Facebook sign-up keeps those values; HabilitarCamposDoFormulario unlocks them again.
        /// </summary>
        private void PopularDadosNoCadastroDoUsuarioLogadoPeloFacebook()
        {
            if (VerificarSeOhFacebookRetornouDados())
            {
                if (!string.IsNullOrEmpty(facebookResult.first_name))
                {
                    textFieldName.Text = facebookResult.first_name;
                    textFieldName.Enabled = false;
                }

                if (!string.IsNullOrEmpty(facebookResult.last_name))
                {
                    textFieldLastName.Text = facebookResult.last_name;
                    textFieldLastName.Enabled = false; ;
                }

                if (!string.IsNullOrEmpty(facebookResult.email))
                {
                    textFieldEmail.Text = facebookResult.email;
                    textFieldEmail.Enabled = false;
                }

                // Whatever the variable names, the three parts are written back in the order
                // second, first, third, so "12/31/1990" becomes "31/12/1990", the dd/MM/yyyy shape
                // that GetBirthDay and the birthday rule parse. Values that do not split into
                // exactly three parts leave the field unchanged.
                if (!string.IsNullOrEmpty(facebookResult.birthday))
                {
                    var dataComplementada = facebookResult.birthday.Split('/');
                    if (dataComplementada.Count() == 3)
                    {
                        var ano = dataComplementada[0];
                        var mes = dataComplementada[1];
                        var dia = dataComplementada[2];
                        textFieldBirthDay.Text = string.Empty;
                        textFieldBirthDay.Text = mes + "/" + ano + "/" + dia;
                        textFieldBirthDay.Enabled = false;
                    }
                }

                // The phone stays editable and gets focus, since it is the one required field
                // Facebook does not supply; the password fields are hidden because the Facebook
                // token stands in for a password.
                textFieldPhone.Enabled = true;
                textFieldPhone.RequestFocus();

                VisibilityPassWordField(ViewStates.Gone);
            }
            else
            {
                DesconectarFacebook();
                DeviceApp.ToastShow("Inconveniente para trazer seus dados. Tente novamente.", ToastLength.Short);
            }
        }

        #region GetBirthDay
        /// <summary>
        /// Returns null for empty or malformed text, so an empty optional birthday is sent as no
        /// date rather than failing.
        /// </summary>
        private DateTime? GetBirthDay()
        {
            if (DateTime.TryParseExact(textFieldBirthDay.Text, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var birthDat))
            {
                return birthDat;
            }

            return null;
        }
        #endregion
        #endregion

        /// <summary>
        /// Re-enables the fields that the Facebook prefill can lock; phone is not listed because
        /// the prefill leaves it enabled.
        /// </summary>
        private void HabilitarCamposDoFormulario()
        {
            textFieldName.Enabled = true;
            textFieldLastName.Enabled = true;
            textFieldEmail.Enabled = true;
            textFieldBirthDay.Enabled = true;
            radioButtonMale.Enabled = true;
            radioButtonFemale.Enabled = true;
        }

        /// <summary>
        /// Starts RegistrationIntentService for this context and then closes the sign-up screen.
        /// </summary>
        public void RegistrationIntentService()
        {
            Intent intent = new Intent(this, typeof(RegistrationIntentService));
            StartService(intent);
            this.Finish();
        }
    }
}
