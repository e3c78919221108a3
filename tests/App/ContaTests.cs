/*
 * UI tests of the account flows: password login and its field checks, Facebook login, sign-up and
 * password recovery. Each test restarts the app logged out through Aparelho.IniciarNaHome, then
 * reaches the login screen by an explicit intent or from a screen that needs a session. Assertions
 * combine the current activity, toasts, the Sessao state and the shared server fixture's data.
 */
using System.Linq;
using Android.StandIn;
using Android.Support.Design.Widget;
using Telbedex.Tellato;
using Telbedex.Tellato.Droid.App.Home;
using Telbedex.Tellato.Droid.App.Home.Favoritos;
using Telbedex.Tellato.Droid.App.Login;
using Telbedex.Tellato.Droid.App.Login.Cadastro;
using Telbedex.Tellato.Droid.App.Login.RecuperaSenha;
using Tellato.Tests.Server;
using Xamarin.Facebook;
using Xunit;
using Sessao = Telbedex.Tellato.Usuario.Usuario;

namespace Tellato.Tests.App
{
    public class ContaTests : IClassFixture<ServidorFixture>
    {
        private readonly ServidorFixture servidor;

        public ContaTests(ServidorFixture servidor) => this.servidor = servidor;

        /// <summary>
        /// Starts logged out at Home, then pushes the login screen with an explicit intent built
        /// from the application context.
        /// </summary>
        private static void AbrirLogin()
        {
            Aparelho.IniciarNaHome();
            Dispositivo.Abrir(new Android.Content.Intent(Android.App.Application.Context, typeof(LoginActivity)));
        }

        private static void Entrar(string email, string senha)
        {
            Dispositivo.Digitar("textfield_login_email", email);
            Dispositivo.Digitar("textfield_login_senha", senha);
            Dispositivo.Tocar("btn_entrar");
        }

        [Fact]
        public void Login_ComSenhaLevaAosFavoritosQuemOsEscolheuNaHome()
        {
            Aparelho.IniciarNaHome();
            // Favorites needs a session, so the menu sends an anonymous user to login. After
            // logging in, the app continues to favorites, not Home.
            Aparelho.Menu(Telbedex.Tellato.Droid.Resource.Id.menu_favoritos);
            Assert.IsType<LoginActivity>(Dispositivo.Atual);
            Entrar("ana@exemplo.com.br", "segredo1");

            Assert.True(Sessao.Logado);
            Assert.Contains(Mensagens.Main.LoginRealizadoComSucesso, Dispositivo.Toasts);
            Assert.IsType<FavoritosActivity>(Dispositivo.Atual);
            Assert.NotEmpty(Dispositivo.Raiz.Descendentes().Where(v => v.Id == Telbedex.Tellato.Droid.Resource.Id.favoritos_lugares_nome_estabelecimento));
            // The device's id must appear in one of user 0's registered device tokens, and no
            // background service may have failed.
            Assert.Contains(servidor.Dados.Usuarios[0].Dispositivos, d => d.Token.Contains(Dispositivo.IdDoAparelho));
            Assert.Empty(Dispositivo.FalhasDeServicos);
        }

        [Fact]
        public void Login_SenhaErradaECamposInvalidos()
        {
            AbrirLogin();
            Entrar("ana@exemplo.com.br", "errada");
            Assert.Equal("E-mail ou senha incorretos.", Dispositivo.UltimoToast);
            Assert.False(Sessao.Logado);

            // Clearing the fields sets the required-email error on its layout without any tap on
            // the button.
            Dispositivo.Digitar("textfield_login_email", "");
            Dispositivo.Digitar("textfield_login_senha", "");
            Assert.Equal(Mensagens.Perfil.EmailObrigatorio, Dispositivo.Encontrar<TextInputLayout>("label_login_email").Error);
            // An incomplete address passes the empty check, but tapping the button fails the
            // format check with a toast and no navigation.
            Dispositivo.Digitar("textfield_login_email", "ana@");
            Dispositivo.Tocar("btn_entrar");
            Assert.Equal(Mensagens.RecuperarSenha.EmailInvalido, Dispositivo.UltimoToast);
            Assert.IsType<LoginActivity>(Dispositivo.Atual);
        }

        [Fact]
        public void Login_ComFacebookVinculadoOuDesconhecido()
        {
            // ContaDoFacebook supplies the profile and token the Facebook button uses. The unknown
            // token is refused with a toast, and the user stays logged out on the login screen.
            ContaDoFacebook.Perfil = new Profile { FirstName = "Ana", LastName = "Souza" };
            ContaDoFacebook.Token = "fb-token-desconhecido";
            AbrirLogin();
            Dispositivo.Tocar("bt_login_facebook");
            Assert.False(Sessao.Logado);
            Assert.IsType<LoginActivity>(Dispositivo.Atual);
            Assert.Equal("Nenhuma conta está associada a este login do Facebook.", Dispositivo.UltimoToast);

            ContaDoFacebook.Token = "fb-token-ana";
            Dispositivo.Tocar("bt_login_facebook");
            // Cleared right after the tap and before the asserts, so a failing assert can't leave
            // the static Facebook account set for later tests.
            ContaDoFacebook.Token = null;
            ContaDoFacebook.Perfil = null;

            Assert.True(Sessao.Logado);
            Assert.Contains(Mensagens.Main.LoginRealizadoComSucesso, Dispositivo.Toasts);
            Assert.IsType<HomeActivity>(Dispositivo.Atual);
            Assert.Empty(Dispositivo.FalhasDeServicos);
        }

        [Fact]
        public void Cadastro_ValidaOsCamposEDepoisEntra()
        {
            AbrirLogin();
            Dispositivo.Tocar("btn_cadastre_se");
            Assert.IsType<CadastroActivity>(Dispositivo.Atual);
            // A two-letter name fails the three-letter minimum, and the error is shown on the name
            // field's layout.
            Dispositivo.Digitar("textFieldNome", "Jo");
            Dispositivo.Digitar("textFieldSobrenome", "Prado");
            Dispositivo.Tocar("buttonCadastrar");
            Assert.Equal(Mensagens.Perfil.NomeDeveTerNoMinimo3Caracteres, Dispositivo.Encontrar<TextInputLayout>("textInputLayoutNome").Error);

            // Once the name is fixed, the one-digit phone is the field that fails, giving the
            // invalid-phone toast.
            Dispositivo.Digitar("textFieldNome", "joana");
            Dispositivo.Digitar("textFieldEmail", "joana@exemplo.com.br");
            Dispositivo.Digitar("textFieldTelefone", "1");
            Dispositivo.Tocar("radioButtonFeminino");
            Dispositivo.Digitar("textFieldSenha", "segredo9");
            Dispositivo.Digitar("textFieldConfirmarSenha", "segredo9");
            Dispositivo.Tocar("buttonCadastrar");
            Assert.Equal(Mensagens.Perfil.TelefoneInvalido, Dispositivo.UltimoToast);

            // With a valid phone, sign-up logs the new user in and lands on Home.
            Dispositivo.Digitar("textFieldTelefone", "11977776666");
            Dispositivo.Tocar("buttonCadastrar");

            Assert.True(Sessao.Logado);
            Assert.IsType<HomeActivity>(Dispositivo.Atual);
            // No service done yet: nothing to repeat on Home's carousel.
            Assert.Null(Dispositivo.Encontrar("carouseil_first_item_button"));
            // The profile read back through the app's own client shows the lowercase first name
            // capitalized.
            Assert.Equal("Joana Prado", new Telbedex.Tellato.Usuario.Api.UsuarioApiClient().ObterPerfilDoUsuario().Result.Nome);
        }

        [Fact]
        public void RecuperarSenha_EnviaOuAvisaEmailDesconhecido()
        {
            AbrirLogin();
            // The email typed on login carries over to the recovery screen. Sending right away
            // asks about this unknown address and gets the not-found toast.
            Dispositivo.Digitar("textfield_login_email", "ninguem@exemplo.com.br");
            Dispositivo.Tocar("btn_esqueceu_senha");
            Assert.IsType<RecuperarSenhaActivity>(Dispositivo.Atual);
            Dispositivo.Tocar("btn_esqueceu_minha_senha");
            Assert.Equal("Não encontramos uma conta com este e-mail.", Dispositivo.UltimoToast);

            // A known address sends the password and returns to the login screen.
            Dispositivo.Digitar("field_email_recuperar_senha", "bruno@exemplo.com.br");
            Dispositivo.Tocar("btn_esqueceu_minha_senha");
            Assert.Equal(Mensagens.RecuperarSenha.SenhaEnviadaComSucesso, Dispositivo.UltimoToast);
            Assert.IsType<LoginActivity>(Dispositivo.Atual);
        }
    }
}
