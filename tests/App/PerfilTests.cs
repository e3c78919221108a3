/*
 * Checks the profile screen: editing the name, keeping phones through save and reopen, changing
 * the photo from the gallery, from Facebook or through a cancelled camera, and changing the
 * password. Each test opens the profile through AbrirPerfil, which signs in and goes through the
 * side menu. Results are read both on screen and from the signed-in session, and Png supplies a
 * minimal image for the gallery picker.
 */
using System;
using System.Linq;
using Android.StandIn;
using Telbedex.Tellato;
using Telbedex.Tellato.Droid.App.Perfil;
using Telbedex.Tellato.Droid.App.Perfil.TrocaSenha;
using Tellato.Tests.Server;
using Xunit;
using Sessao = Telbedex.Tellato.Usuario.Usuario;

namespace Tellato.Tests.App
{
    public class PerfilTests : IClassFixture<ServidorFixture>
    {
        /// <summary>A PNG header of the given size, enough for the device to read the picture's size.</summary>
        private static byte[] Png(int largura, int altura)
        {
            // Only the first 24 bytes are written and the rest stay zero: the 16-byte prefix comes
            // first, then the width at offset 16 and the height at offset 20.
            var bytes = new byte[64];
            new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' }.CopyTo(bytes, 0);
            // BitConverter uses the host's byte order. Reversing it puts the most significant byte
            // first on a little-endian host, so a width of 1024 is written as 00 00 04 00.
            BitConverter.GetBytes(largura).Reverse().ToArray().CopyTo(bytes, 16);
            BitConverter.GetBytes(altura).Reverse().ToArray().CopyTo(bytes, 20);
            return bytes;
        }

        private static void AbrirPerfil()
        {
            Aparelho.IniciarNaHome("ana@exemplo.com.br", "segredo1");
            Aparelho.Menu(Telbedex.Tellato.Droid.Resource.Id.menu_perfil);
            Assert.IsType<PerfilActivity>(Dispositivo.Atual);
        }

        [Fact]
        public void Perfil_EditaESalva()
        {
            AbrirPerfil();
            Assert.Equal("Ana Souza", Aparelho.Texto("nome"));
            Dispositivo.Digitar("nome", "Ana Souza Lima");
            Dispositivo.Tocar("btnSalvar");

            Assert.Equal(Mensagens.Perfil.PerfilAtualizadoComSucesso, Dispositivo.UltimoToast);
            // The session holds the new name as soon as the save completes, without reopening the
            // screen.
            Assert.Equal("Ana Souza Lima", Sessao.Nome);
        }

        [Fact]
        public void Telefones_FicamAoSalvarIncluirERemover()
        {
            AbrirPerfil();
            // The first phone is kept so the test can show that later saves, additions and
            // removals leave it unchanged.
            var primeiro = Aparelho.Texto("PrimeiroTelefone");
            Dispositivo.Tocar("btnSalvar");
            AbrirPerfil();
            Assert.Equal(primeiro, Aparelho.Texto("PrimeiroTelefone"));

            Dispositivo.Tocar("btnTelefone");
            // A one-digit phone is refused with the invalid-phone toast, while the ten-digit
            // number typed next is accepted.
            Dispositivo.Digitar("telefone", "1");
            Dispositivo.Tocar("btnSalvar");
            Assert.Equal(Mensagens.Perfil.TelefoneInvalido, Dispositivo.UltimoToast);
            Dispositivo.Digitar("telefone", "1133224455");
            Dispositivo.Tocar("btnSalvar");
            AbrirPerfil();
            Assert.Equal(primeiro, Aparelho.Texto("PrimeiroTelefone"));
            // The field shows the number masked, so it is unmasked before being compared with the
            // digits typed.
            Assert.Equal("1133224455", Telbedex.Tellato.Droid.Util.Mascara.Unmask(Aparelho.Texto("telefone")));

            // After the added phone is removed and the profile saved, its field is gone when the
            // profile is reopened.
            Dispositivo.Tocar("btnRemoverTelefone");
            Dispositivo.Tocar("btnSalvar");
            AbrirPerfil();
            Assert.Equal(primeiro, Aparelho.Texto("PrimeiroTelefone"));
            Assert.Null(Dispositivo.Encontrar("telefone"));
        }

        [Fact]
        public void Foto_DaGaleriaDoFacebookOuCancelada()
        {
            AbrirPerfil();
            // The picker returns this image. It is reset to null right after the pick so no later
            // step in the test receives it.
            Dispositivo.FotoDaGaleria = Png(1024, 768);
            Dispositivo.Tocar("btnTrocarFoto");
            Dispositivo.Tocar("btnGaleriaFoto");
            Dispositivo.FotoDaGaleria = null;
            Assert.Null(Dispositivo.DialogoAberto);
            // After upload, the session photo points into the local test server's photo path.
            Assert.StartsWith("http://127.0.0.1:5080/fotos/", Sessao.UrlFoto);

            Dispositivo.Tocar("btnTrocarFoto");
            Dispositivo.Tocar("btnFotoFacebook");
            Assert.Contains("facebook-ana", Sessao.UrlFoto);

            Dispositivo.Tocar("btnTrocarFoto");
            Dispositivo.Tocar("btnCameraFoto");
            // The camera returns no photo here, so the dialog closes and the previous URL is kept.
            Assert.Null(Dispositivo.DialogoAberto);
            Assert.Contains("facebook-ana", Sessao.UrlFoto);
        }

        [Fact]
        public void TrocarSenha_ValidaEAltera()
        {
            AbrirPerfil();
            Dispositivo.Tocar("btnAlterarSenha");
            Assert.IsType<TrocarSenhaActivity>(Dispositivo.Atual);
            Dispositivo.Digitar("trocar_senha_atual", "segredo1");
            Dispositivo.Digitar("trocar_senha_nova", "novasenha");
            Dispositivo.Digitar("trocar_senha_confirmacao", "outrasenha");
            Dispositivo.Tocar("trocar_senha_confirmar");
            // A mismatched confirmation is caught before any change, and the password screen stays
            // open for another try.
            Assert.Equal(Mensagens.Perfil.NovaSenhaDeveSerIgualAConfirmacao, Dispositivo.UltimoToast);

            Dispositivo.Digitar("trocar_senha_confirmacao", "novasenha");
            Dispositivo.Tocar("trocar_senha_confirmar");
            Assert.Equal(Mensagens.Perfil.SenhaAtualizadaComSucesso, Dispositivo.UltimoToast);
            // On success the password screen closes back to the profile.
            Assert.IsType<PerfilActivity>(Dispositivo.Atual);
        }
    }
}
