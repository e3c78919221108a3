/*
 * Runs a profile edit screen: it binds the form fields, masks, validation rules and click
 * handlers, then, when a user is logged in, asks the presenter for the profile and fills the form.
 * The first phone sits in a fixed row, and any further phones are inflated as rows inside the same
 * container. Saving checks every rule, rebuilds the profile from the screen (phones are read back
 * from the container's rows) and passes it to the presenter. Photo changes go through a bottom
 * sheet; camera and gallery results are scaled, encoded as PNG, checked for size and sent to the
 * presenter. The loaded profile in _perfilModel is shared by loading, saving and photo updates,
 * and the form lookups must run before anything that touches the fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using DE.Hdodenhof.Circleimageview;
using Telbedex.Tellato.Core;
using Telbedex.Tellato.Droid.App.Perfil.TrocaSenha;
using Telbedex.Tellato.Droid.Extensions;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Droid.Util.Validation;
using Telbedex.Tellato.Usuario;
using Telbedex.Tellato.Usuario.Api;
using Android.Support.V7.Widget;
using Java.IO;
using Xamarin.Facebook.Login;

namespace Telbedex.Tellato.Droid.App.Perfil
{
    /// <summary>
    /// SingleTask reuses a running instance instead of stacking a new one, the screen is locked to
    /// portrait, and AdjustPan moves the content instead of resizing it when the keyboard opens.
    /// </summary>
    [Activity(Label = "", LaunchMode = LaunchMode.SingleTask, WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = ScreenOrientation.Portrait)]
    public class PerfilActivity : ViewWithValidationHelper, IPerfilActivity
    {
        /// <summary>
        /// Shared by AbrirLoad and FecharLoad; it is created in OnCreate before the profile load
        /// can show it.
        /// </summary>
        private ProgressDialog progressDialog;

        /// <summary>
        /// Built with this activity as its view; the screen calls it to load, save, upload a photo
        /// or fetch a provider photo.
        /// </summary>
        public IPerfilPresenter iPerfilPresenter;

        /// <summary>
        /// Request code for the gallery pick; the camera uses 0, and OnActivityResult tells the two
        /// apart by these codes.
        /// </summary>
        public static readonly int PickImageId = 1000;

        #region Elementos de Tela

        /// <summary>
        /// A new sheet is built on every open; this holds the latest one so it can be dismissed
        /// after a result or a new photo.
        /// </summary>
        private Android.Support.Design.Widget.BottomSheetDialog BottomSheetDeTrocaDeFoto { get; set; }
        private LinearLayout FormularioDoPerfil { get; set; }
        /// <summary>
        /// Holds the fixed first-phone row plus the extra rows inserted right after it; on save its
        /// children are read back as the phone list.
        /// </summary>
        public LinearLayout ContainerTefonesDoPerfil { get; set; }
        private CircleImageView Foto { get; set; }
        private TextInputLayout LabelNome { get; set; }
        private EditText Nome { get; set; }
        private RadioButton Feminino { get; set; }
        private RadioButton Masculino { get; set; }
        private TextInputLayout LabelEmail { get; set; }
        private EditText Email { get; set; }
        private EditText Cpf { get; set; }
        private TextInputLayout LabelAniversario { get; set; }
        private EditText Aniversario { get; set; }
        /// <summary>
        /// Its view Id is overwritten with the server id of the first phone, so saving can send
        /// that id back.
        /// </summary>
        private LinearLayout ViewPrimeiroTelefone { get; set; }
        private TextInputLayout LabelPrimeiroTelefone { get; set; }
        private EditText PrimeiroTelefone { get; set; }
        private CheckBox QueroReceberNoticias { get; set; }
        private Button BtnSalvar { get; set; }
        private TextView BtnTrocarFoto { get; set; }
        private ImageView BtnIncluirNumeroTelefone { get; set; }
        private TextView BtnAlterarSenha { get; set; }

        #endregion Elementos de Tela

        /// <summary>
        /// Null until the profile loads. ViewToModel reuses it, so values not on the form, such as
        /// UrlFoto, keep their loaded values on save.
        /// </summary>
        private Telbedex.Tellato.Usuario.Perfil _perfilModel;
        private IUsuarioApiClient _usuarioClient;

        protected override int LayoutResource => Resource.Layout.activity_perfil_simples;

        /// <summary>
        /// The lifecycle override cannot return a Task, so it is async void; PreencheCamposDoPerfil
        /// catches its own failures.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            progressDialog = new ProgressDialog(this);

            iPerfilPresenter = new PerfilPresenter(this);

            CriarToolbar();

            // Must come before the rules and handlers below, which all use these fields.
            InicializarElementosDoFormulario();

            //Criar Regras de validação
            CriarRegrasDeValidacao();
            // Runs after CriarRegrasDeValidacao so the focus handlers find the rules already in
            // the list.
            AplicarRegrasDeValidacao();

            InserindoComportamentoNoBotaoTrocarFoto();

            InserirComportamentoDeInclusaoAoCampoTelefone();

            InserirComportamentoDeNavegacaoParaTrocaDeSenha();

            inserirComportamentoSalvarPerfil();

            // When nobody is logged in, the form stays empty and a save builds a new profile
            // object.
            if (Usuario.Usuario.Logado)
                await PreencheCamposDoPerfil();
        }

        /// <summary>
        /// Loads the profile through the presenter, copies it into the fields and rebuilds the
        /// extra phone rows; on any failure the screen closes.
        /// </summary>
        private async Task PreencheCamposDoPerfil()
        {
            // Opened before the await and closed in the finally block, whether loading succeeds or
            // not.
            this.AbrirLoad();

            try
            {
                _perfilModel = await iPerfilPresenter.ObterPerfil();

                DefineImagemVindaDaUrl();

                Nome.Text = _perfilModel.Nome;
                Email.Text = _perfilModel.Email;
                Cpf.Text = string.Empty;

                Cpf.Enabled = false;

                if (!string.IsNullOrEmpty(_perfilModel.Cpf))
                {
                    Cpf.Text = _perfilModel.Cpf;
                }
                else
                {
                    Cpf.Enabled = true; //Quando temos um cpf no campo deve permanecer disable
                }

                QueroReceberNoticias.Checked = _perfilModel.Newsletter;

                // Any value other than "M", null included, selects Feminino.
                if ("M".Equals(_perfilModel.Sexo))
                {
                    Masculino.Checked = true;
                }
                else
                {
                    Feminino.Checked = true;
                }

                Aniversario.Text = string.Empty;
                // Written as dd/MM/yyyy, the format that the birthday rule and GetBirthDay parse,
                // so an unchanged date passes and saves as loaded.
                Aniversario.Text = _perfilModel.DataNascimento.HasValue ? _perfilModel.DataNascimento.Value.ToString("dd/MM/yyyy") : string.Empty;

                // The first phone fills the fixed row; every other phone gets an inflated row of
                // its own.
                if (_perfilModel.Telefones.Any())
                {
                    Telefone primeiroTelefone = _perfilModel.Telefones.FirstOrDefault();

                    ViewPrimeiroTelefone.Id = primeiroTelefone.Id.Value;
                    PrimeiroTelefone.Text = string.Empty;
                    // DDD and Numero are joined, e.g. "11" and "987654321" give "11987654321",
                    // which the field's mask then formats.
                    PrimeiroTelefone.Text = string.Concat(primeiroTelefone.DDD, primeiroTelefone.Numero);

                    // Drops the first phone from the loaded list so the loop only inflates the
                    // rest; ViewToModel replaces the whole list from the screen on save.
                    _perfilModel.Telefones.RemoveAt(0);
                    foreach (var telefone in _perfilModel.Telefones)
                    {
                        var layoutTelefone = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);
                        // Inflated without a parent; AdicionarViewDinamicaParaNovoTelefone
                        // attaches it.
                        var viewTelefone = layoutTelefone.Inflate(Resource.Layout.campos_do_formulario_perfil, null);

                        var campoTelefone = viewTelefone.FindViewById<EditText>(Resource.Id.telefone);

                        IncluirMascaraTelefone(campoTelefone);

                        // The server id rides on the row's view Id and is read back on save.
                        viewTelefone.Id = telefone.Id.Value;

                        campoTelefone.Text = string.Empty;
                        campoTelefone.Text = string.Concat(telefone.DDD, telefone.Numero);

                        InserirComportamentoDeExclusaoAoCampoTelefone(viewTelefone);

                        // Each row goes in just after the first-phone row, so extras show in
                        // reverse list order: phones B then C appear as C, B.
                        AdicionarViewDinamicaParaNovoTelefone(viewTelefone);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error while loading or filling the form logs, shows a generic toast and
                // closes the screen.
                Log.Error("Error ao preencher campos do perfil", ex.Message);
                DeviceApp.ToastShow(Mensagens.ErroGenerico, ToastLength.Short);
                Finish();
            }
            finally
            {
                this.FecharLoad();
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
        private void DefineImagemVindaDaUrl()
        {
            ImageViewExtensions.CarregarImagemDeUrl(Foto, Usuario.Usuario.UrlFoto, this, Resource.Drawable.add_foto);
        }

        /// <summary>
        /// FocusChange fires both when a field gains focus and when it loses it; ValidateField acts
        /// only on the loss.
        /// </summary>
        private void AplicarRegrasDeValidacao()
        {
            Nome.FocusChange += (c, e) => { ValidateField(Nome); };
            Email.FocusChange += (c, e) => { ValidateField(Email); };
            Aniversario.FocusChange += (c, e) => { ValidateField(Aniversario); };
            PrimeiroTelefone.FocusChange += (c, e) => { ValidateField(PrimeiroTelefone); };
        }

        /// <summary>
        /// The button and the photo itself open the same sheet.
        /// </summary>
        private void InserindoComportamentoNoBotaoTrocarFoto()
        {
            BtnTrocarFoto.Click += delegate (object s, EventArgs arg)
            {
                CriaDialogDeTrocaDeFoto();
            };

            Foto.Click += delegate (object s, EventArgs arg)
            {
                CriaDialogDeTrocaDeFoto();
            };
        }

        /// <summary>
        /// Returns true only if a sheet was showing and got dismissed.
        /// </summary>
        private bool DestroiDialogDeTrocaDeFoto()
        {
            if (BottomSheetDeTrocaDeFoto != null && BottomSheetDeTrocaDeFoto.IsShowing)
            {
                BottomSheetDeTrocaDeFoto.Dismiss();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each call inflates fresh content and a new sheet, so the handlers below are attached
        /// once per sheet and never pile up.
        /// </summary>
        void CriaDialogDeTrocaDeFoto()
        {
            var layout = (LayoutInflater)Android.App.Application.Context.GetSystemService(Context.LayoutInflaterService);
            var content = layout.Inflate(Resource.Layout.fragment_photo_options, null);
            BottomSheetDeTrocaDeFoto = new Android.Support.Design.Widget.BottomSheetDialog(this);
            BottomSheetDeTrocaDeFoto.SetContentView(content);
            BottomSheetDeTrocaDeFoto.Show();

            var btnCameraFoto = content.FindViewById<LinearLayout>(Resource.Id.btnCameraFoto);
            btnCameraFoto.Click += delegate (object c, EventArgs e)
            {
                btnTirarFoto();
            };

            var btnGaleriaFoto = content.FindViewById<LinearLayout>(Resource.Id.btnGaleriaFoto);
            btnGaleriaFoto.Click += delegate (object c, EventArgs e)
            {
                btnGaleriaDeImagens();
            };

            var btnFotoDoFacebook = content.FindViewById<LinearLayout>(Resource.Id.btnFotoFacebook);

            // The social-account option is only offered when the loaded profile is linked to
            // Facebook; otherwise, or before the profile has loaded, it is hidden.
            if (_perfilModel?.FacebookAssociado == true)
                btnFotoDoFacebook.Click += delegate (object c, EventArgs e)
                {
                    btnFotoFacebook();
                };
            else
                btnFotoDoFacebook.Visibility = ViewStates.Gone;
        }

        private void btnTirarFoto()
        {
            // With no output location given, the camera returns only a small thumbnail bitmap in
            // the result's extras.
            Intent intent = new Intent(MediaStore.ActionImageCapture);
            this.StartActivityForResult(intent, 0);
        }

        private void btnGaleriaDeImagens()
        {
            // Any image MIME type is accepted; the chooser lets the user pick the app, and the
            // result comes back under PickImageId.
            Intent = new Intent();
            Intent.SetType("image/*");
            Intent.SetAction(Intent.ActionGetContent);
            StartActivityForResult(Intent.CreateChooser(Intent, "Escolha uma foto"), PickImageId);
        }

        private void btnFotoFacebook()
        {
            //obter url do facebook e enviar ao service de atualização de foto no servidor
            iPerfilPresenter.ObterFotoDeProvedorExterno();
        }

        /// <summary>
        /// Callback for the presenter: stores the new URL in the model so a later save sends it,
        /// closes the sheet and shows the image.
        /// </summary>
        public void NovaFoto(string urlFoto)
        {
            _perfilModel.UrlFoto = urlFoto;

            if (BottomSheetDeTrocaDeFoto.IsShowing)
                BottomSheetDeTrocaDeFoto.Dismiss();

            ImageViewExtensions.CarregarImagemDeUrl(Foto, urlFoto, this, Resource.Drawable.add_foto);
        }

        /// <summary>
        /// A removed row drops out of the save list; its validation rule stays in the list but
        /// passes, since the row is no longer a child of the container.
        /// </summary>
        private void RemoverTelefomeDaLista(View telefoneSelecionado)
        {
            ContainerTefonesDoPerfil.RemoveView(telefoneSelecionado);
        }

        /// <summary>
        /// A new row is added only while the first phone holds text and its label shows no error.
        /// </summary>
        private void InserirComportamentoDeInclusaoAoCampoTelefone()
        {
            BtnIncluirNumeroTelefone.Click += delegate (object c, EventArgs e)
            {
                if (VerificaTelefoneEhAlerta(PrimeiroTelefone.Text))
                {
                    InserirTelefoneNaLista();
                }
            };
        }

        /// <summary>
        /// Returns true only when the text is not blank and the label shows no error; otherwise it
        /// shows the required-field error. While an earlier error is shown, it keeps returning
        /// false.
        /// </summary>
        bool VerificaTelefoneEhAlerta(string telefone)
        {
            if (!string.IsNullOrWhiteSpace(telefone) && LabelPrimeiroTelefone.ErrorEnabled == false)
            {
                LabelPrimeiroTelefone.ErrorEnabled = false;
                LabelPrimeiroTelefone.Error = string.Empty;
                return true;
            }

            LabelPrimeiroTelefone.ErrorEnabled = true;
            LabelPrimeiroTelefone.Error = "O campo \"telefone\" é obrigatório!";
            return false;
        }

        private void InserirTelefoneNaLista()
        {
            var layoutTelefone = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);
            var viewTelefone = layoutTelefone.Inflate(Resource.Layout.campos_do_formulario_perfil, null);

            // Id 0 marks a phone not yet saved; AdicionaNovoTelefone turns it into a null id.
            viewTelefone.Id = 0;

            var campoTelefone = viewTelefone.FindViewById<EditText>(Resource.Id.telefone);

            IncluirMascaraTelefone(campoTelefone);

            InserirComportamentoDeExclusaoAoCampoTelefone(viewTelefone);

            AdicionarViewDinamicaParaNovoTelefone(viewTelefone);
        }

        /// <summary>
        /// The handler captures its own row, so each remove button removes only the row it belongs
        /// to.
        /// </summary>
        private void InserirComportamentoDeExclusaoAoCampoTelefone(View elementoTelefone)
        {
            var btnRemoverTelefone = elementoTelefone.FindViewById<ImageView>(Resource.Id.btnRemoverTelefone);
            btnRemoverTelefone.Click += delegate (object c, EventArgs e)
            {
                RemoverTelefomeDaLista(elementoTelefone);
            };
        }

        private void AdicionarViewDinamicaParaNovoTelefone(View view)
        {

            // Inserting after the first-phone row keeps it first, whatever its position in the
            // container.
            int indexTelefonePadrao = ContainerTefonesDoPerfil.IndexOfChild(ViewPrimeiroTelefone) + 1;
            ContainerTefonesDoPerfil.AddView(view, indexTelefonePadrao);

            // A filled row needs the DDD and the number while it is on the screen.
            ValidationRules.Add(new ValidationRule<EditText>(view.FindViewById<EditText>(Resource.Id.telefone), null, campo => ContainerTefonesDoPerfil.IndexOfChild(view) < 0 || string.IsNullOrWhiteSpace(campo.Text) || Mascara.Unmask(campo.Text).Length >= 10, Mensagens.Perfil.TelefoneInvalido));
        }

        private void inserirComportamentoSalvarPerfil()
        {
            // Removing before adding keeps one subscription if this runs more than once, so a tap
            // saves once.
            BtnSalvar.Click -= SalvarAlteracoesNoPerfil;
            BtnSalvar.Click += SalvarAlteracoesNoPerfil;
        }

        /// <summary>
        /// Nothing is sent while any rule fails; the keyboard is hidden only after a valid save
        /// request.
        /// </summary>
        private void SalvarAlteracoesNoPerfil(object obj, EventArgs e)
        {
            if (Valid())
            {
                var model = ViewToModel();
                iPerfilPresenter.AlterarPerfil(model);

                DeviceApp.HideKeyboard(this);
            }
        }

        /// <summary>
        /// Copies the form into the loaded profile, or into a new one if none loaded, and replaces
        /// its phone list with the rows on screen.
        /// </summary>
        private Telbedex.Tellato.Usuario.Perfil ViewToModel()
        {
            _perfilModel = _perfilModel ?? new Telbedex.Tellato.Usuario.Perfil();
            _perfilModel.DataNascimento = GetBirthDay();
            _perfilModel.Email = Email.Text;
            _perfilModel.Newsletter = QueroReceberNoticias.Checked;
            // Title case follows the current culture, e.g. "maria souza" becomes "Maria Souza"; an
            // all-caps word such as "ANA" stays as it is.
            _perfilModel.Nome = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(Nome.Text);
            _perfilModel.Sexo = Masculino.Checked ? "M" : "F";
            _perfilModel.Cpf = Cpf.Text;
            _perfilModel.Telefones = IdentificaTodosTelefonesDaTelaEhRetornaUmaLista(ContainerTefonesDoPerfil);
            return _perfilModel;
        }

        /// <summary>
        /// Walks the container in screen order and builds one Telefone per non-blank phone field.
        /// </summary>
        private List<Telefone> IdentificaTodosTelefonesDaTelaEhRetornaUmaLista(LinearLayout containerLinearLayout)
        {
            var listTelefones = new List<Telefone>();

            for (int i = 0; i < containerLinearLayout.ChildCount; i++)
            {
                var childContainerLinearLayout = containerLinearLayout.GetChildAt(i);
                // Uses an exact type match, so only plain LinearLayout children are read as phone
                // rows, the first phone's fixed row among them. Blank fields are dropped from the list.
                if (childContainerLinearLayout.GetType() == typeof(LinearLayout))
                {
                    // Inflated rows use the telefone id and the fixed row uses PrimeiroTelefone,
                    // so both lookups are tried; the row's view Id carries the server id.
                    var campoTelefone = childContainerLinearLayout.FindViewById<EditText>(Resource.Id.telefone) ?? childContainerLinearLayout.FindViewById<EditText>(Resource.Id.PrimeiroTelefone);
                    if (!string.IsNullOrWhiteSpace(campoTelefone.Text))
                    {
                        listTelefones.Add(AdicionaNovoTelefone(campoTelefone.Text, childContainerLinearLayout.Id));
                    }
                }
            }

            return listTelefones;
        }

        private Telefone AdicionaNovoTelefone(string telefone, int? id)
        {
            // An Id of 0 means a new phone and is sent as null; any other id passes through.
            var novoTelefone = new Telefone
            {
                Id = id == 0 ? null : id
            };

            // After removing the mask, the first two digits are the DDD and the rest is the
            // number. For example, "(11) 98765-4321" unmasks to "11987654321", giving DDD "11" and
            // Numero "987654321". Validation asks for at least ten digits.
            novoTelefone.DDD = Mascara.Unmask(telefone).Substring(0, 2);
            novoTelefone.Numero = Mascara.Unmask(telefone).Substring(2);

            return novoTelefone;
        }

        private void InserirComportamentoDeNavegacaoParaTrocaDeSenha()
        {
            BtnAlterarSenha.Click += delegate (object c, EventArgs e)
            {
                NavegarParaPaginaTrocaSenha();
            };
        }

        private void NavegarParaPaginaTrocaSenha()
        {
            // Opens the password-change screen from this activity.
            NavigateApp.ActivityToActivity<BaseActivity, TrocarSenhaActivity>(this, new TrocarSenhaActivity());
        }

        private void IncluirMascaraTelefone(EditText telefone)
        {
            telefone.AplicarMascara(Util.Mascaras.Telefone);
        }

        private void IncluirMascaraCpf()
        {
            Cpf.AplicarMascara(Util.Mascaras.CPF);
        }

        private void IncluirMascaraData()
        {
            Aniversario.AplicarMascara(Util.Mascaras.Data);
        }

        /// <summary>
        /// Each masked field gets its mask right after its lookup, before any text is set.
        /// </summary>
        private void InicializarElementosDoFormulario()
        {
            Foto = FindViewById<CircleImageView>(Resource.Id.foto);

            LabelNome = FindViewById<TextInputLayout>(Resource.Id.labelNome);
            Nome = FindViewById<EditText>(Resource.Id.nome);
            Feminino = FindViewById<RadioButton>(Resource.Id.femininoOpcao);
            Masculino = FindViewById<RadioButton>(Resource.Id.masculinoOpcao);

            LabelEmail = FindViewById<TextInputLayout>(Resource.Id.labelEmail);
            Email = FindViewById<EditText>(Resource.Id.email);

            Cpf = FindViewById<EditText>(Resource.Id.cpf);
            IncluirMascaraCpf();

            LabelAniversario = FindViewById<TextInputLayout>(Resource.Id.labelAniversario);
            Aniversario = FindViewById<EditText>(Resource.Id.aniversario);
            IncluirMascaraData();

            ViewPrimeiroTelefone = FindViewById<LinearLayout>(Resource.Id.viewTelefone);
            LabelPrimeiroTelefone = FindViewById<TextInputLayout>(Resource.Id.labelPrimeiroTelefone);
            PrimeiroTelefone = FindViewById<EditText>(Resource.Id.PrimeiroTelefone);
            IncluirMascaraTelefone(PrimeiroTelefone);

            QueroReceberNoticias = FindViewById<CheckBox>(Resource.Id.queroReceberNoticias);

            BtnTrocarFoto = FindViewById<TextView>(Resource.Id.btnTrocarFoto);
            BtnIncluirNumeroTelefone = FindViewById<ImageView>(Resource.Id.btnTelefone);
            BtnAlterarSenha = FindViewById<TextView>(Resource.Id.btnAlterarSenha);

            FormularioDoPerfil = FindViewById<LinearLayout>(Resource.Id.formularioPerfil);
            BtnSalvar = FindViewById<Button>(Resource.Id.btnSalvar);

            ContainerTefonesDoPerfil = FindViewById<LinearLayout>(Resource.Id.containerTelefones);
        }

        /// <summary>
        /// Every menu item, the toolbar's up arrow included, just closes the screen.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            Finish();
            return true;
        }

        /// <summary>
        /// Handles camera and gallery results; a cancelled or unknown result skips both branches,
        /// and the sheet is still dismissed below.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // A camera capture (request 0) brings its thumbnail bitmap under the "data" extra; a
            // gallery pick goes to the branch below, whatever extras it carries.
            if (requestCode == 0 && resultCode == Result.Ok && data.Extras != null)
            {
                Bitmap thumbnail = (Bitmap)data.Extras.Get("data");
                // A failed encode gives null, which shows a generic error instead of uploading.
                var bitmap = ConvertBitmapToByteArray(thumbnail);

                if (bitmap != null)
                    ValidacaoTamanhoFoto(bitmap);
                else
                    MensagemDeRetornoDaAtualizacaoDoPerfil(Mensagens.ErroGenerico);
            }
            else if (requestCode == PickImageId && resultCode == Result.Ok && data != null)
            {
                Android.Net.Uri uri = data.Data;
                using Stream stream = ContentResolver.OpenInputStream(data.Data);
                // The full image is decoded and then scaled down before encoding, which keeps the
                // upload small.
                Bitmap imagemReal = BitmapFactory.DecodeStream(stream);

                var imagemDiminuidaTamanho = AjutarTamanhoDaImagem(uri, stream, imagemReal);

                var imagemBytes = ConvertBitmapToByteArray(imagemDiminuidaTamanho);

                if (imagemBytes != null)
                    ValidacaoTamanhoFoto(imagemBytes);
                else
                    MensagemDeRetornoDaAtualizacaoDoPerfil(Mensagens.ErroGenerico);
            }

            // Runs after every result, cancelled ones too, so the sheet never stays open over the
            // returned screen.
            DestroiDialogDeTrocaDeFoto();
        }

        /// <summary>
        /// Scales the image to fit a square of the configured side while keeping its aspect ratio.
        /// With a side of 500, a 2000x1000 image gets factor min(0.25, 0.5) = 0.25, giving 500x250;
        /// smaller images are scaled up.
        /// </summary>
        private Bitmap AjutarTamanhoDaImagem(Android.Net.Uri imagepath, Stream stream, Bitmap imagemReal)
        {
            var scaleFactor = Math.Min((float)Configuracoes.DimensaoDaFotoDePerfilDousuario / imagemReal.Width, (float)Configuracoes.DimensaoDaFotoDePerfilDousuario / imagemReal.Height);

            var resizedWidth = Math.Round(scaleFactor * imagemReal.Width);
            var resizedHeight = Math.Round(scaleFactor * imagemReal.Height);

            return Bitmap.CreateScaledBitmap(imagemReal, (int)resizedWidth, (int)resizedHeight, true);
        }

        private void ValidacaoTamanhoFoto(byte[] fotoBytes)
        {
            // The limit is in megabytes turned into bytes, e.g. 2 gives 2 * 1024 * 1024 =
            // 2,097,152; empty arrays are rejected too.
            if (fotoBytes.Length == 0 || fotoBytes.Length > Configuracoes.TamanhoMaximoDoUploadEmMegabytes * 1024 * 1024)
            {
                ValidationHelper.Validate(false, Mensagens.Perfil.TamanhoDaFotoInvalido);
            }
            else
            {
                iPerfilPresenter.AtualizarFotoDoPerfil(fotoBytes);
            }
        }

        /// <summary>
        /// Returns null on any failure, which callers turn into a generic error message.
        /// </summary>
        public byte[] ConvertBitmapToByteArray(Bitmap bitmap)
        {
            try
            {
                return MemoryStreamToArray(bitmap);
            }
            catch (Exception ex)
            {
                Log.Error("PerfilActivity", "Erro ao procesar bitmap foto", ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Decodes the full image from the URI without scaling and encodes it like the other paths,
        /// returning null on failure.
        /// </summary>
        public byte[] ConvertUriToByteArray(Android.Net.Uri uri)
        {
            try
            {
                using Stream stream = ContentResolver.OpenInputStream(uri);
                using ByteArrayOutputStream output = new ByteArrayOutputStream();
                var bitmap = BitmapFactory.DecodeStream(stream);
                return MemoryStreamToArray(bitmap);

            }
            catch (Exception ex)
            {
                Log.Error("PerfilActivity", "Erro ao procesar uri foto", ex.StackTrace);
                return null;
            }
        }

        private byte[] MemoryStreamToArray(Bitmap bitmap)
        {
            byte[] bitmapData;

            using (MemoryStream stream = new MemoryStream())
            {
                // PNG is lossless, so the quality argument 0 is ignored and the output keeps every
                // pixel.
                bitmap.Compress(Bitmap.CompressFormat.Png, 0, stream);
                bitmapData = stream.ToArray();
            }

            return bitmapData;
        }

        /// <summary>
        /// Sets the toolbar as the action bar and shows the up arrow, which OnOptionsItemSelected
        /// handles by closing the screen.
        /// </summary>
        void CriarToolbar()
        {
            toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            toolbarTitle = toolbar.FindViewById<TextView>(Resource.Id.toolbarTitulo);

            toolbarTitle.SetText(Resource.String.nav_chave_todos_beneficios);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);
        }

        /// <summary>
        /// Each required field has a presence rule followed by a format rule; the birthday is
        /// optional but must parse when filled in.
        /// </summary>
        private void CriarRegrasDeValidacao()
        {
            ValidationRules.Add(new ValidationRule<EditText>(Nome, LabelNome, view => !string.IsNullOrEmpty(Nome.Text), "Nome", TipoCampo.Masculino));
            // Requires at least three characters, e.g. "Ana" passes and "Al" fails.
            ValidationRules.Add(new ValidationRule<EditText>(Nome, LabelNome, view => Nome.Text.Length >= 3, Mensagens.Perfil.NomeDeveTerNoMinimo3Caracteres));

            ValidationRules.Add(new ValidationRule<EditText>(Email, LabelEmail, view => !string.IsNullOrEmpty(Email.Text), "E-mail", TipoCampo.Masculino));
            ValidationRules.Add(new ValidationRule<EditText>(Email, LabelEmail, view => Email.Text.IsValidEmail(), Mensagens.Perfil.EmailInvalido));

            ValidationRules.Add(new ValidationRule<EditText>(Aniversario, LabelAniversario, view =>
            {
                if (string.IsNullOrEmpty(Aniversario.Text))
                    return true; //Caso não esteja preenchido, é valido aqui, caso esteja prossegue com a validação

                // Strict parsing rejects dates that don't exist, such as "31/02/2020", even when
                // the mask accepts the digits.
                return DateTime.TryParseExact(Aniversario.Text ?? "", "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime data);
            }, Mensagens.Perfil.AniversarioInvalido));

            ValidationRules.Add(new ValidationRule<EditText>(PrimeiroTelefone, LabelPrimeiroTelefone, view => !string.IsNullOrEmpty(PrimeiroTelefone.Text), "Telefone", TipoCampo.Masculino));
            // Needs at least ten digits after removing the mask, e.g. "(11) 3456-7890" gives
            // "1134567890" and passes.
            ValidationRules.Add(new ValidationRule<EditText>(PrimeiroTelefone, LabelPrimeiroTelefone, view => Mascara.Unmask(PrimeiroTelefone.Text).Length >= 10, Mensagens.Perfil.TelefoneInvalido));
        }

        /// <summary>
        /// Validates only when the field no longer has focus, so errors don't show while the user
        /// is still typing.
        /// </summary>
        private void ValidateField(EditText textField)
        {
            if (!textField.HasFocus)
                ValidationRulesExtensions.ValidateView(ValidationRules, textField);
        }

        /// <summary>
        /// Gives null for a blank or unparseable birthday, so the profile is saved without a date.
        /// </summary>
        private DateTime? GetBirthDay()
        {
            if (DateTime.TryParseExact(Aniversario.Text, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime data))
                return data;

            return null;
        }

        #region Implementação de Interface IPerfilActivity

        /// <summary>
        /// Used by the presenter and by photo handling to show results as a short toast.
        /// </summary>
        public void MensagemDeRetornoDaAtualizacaoDoPerfil(string mensagem)
        {
            DeviceApp.ToastShow(mensagem, ToastLength.Short);
        }

        public void AbrirLoad()
        {
            DeviceApp.ConfigStartLoading(progressDialog);
        }

        public void FecharLoad()
        {
            progressDialog.Dismiss();
        }

        #endregion
    }
}
