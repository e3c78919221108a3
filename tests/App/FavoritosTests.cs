/*
 * UI tests of the favorites screen's establishments and professionals tabs: paging, unfavoriting,
 * opening an establishment's page, repeating the last service, and favorites set elsewhere
 * appearing on return. Tests set favorites through the app's API clients while logged in, then
 * reopen the screen. Because all tests share one server fixture, several reset or undo their
 * favorites.
 */
using System.Linq;
using Android.StandIn;
using Android.Support.V7.Widget;
using Telbedex.Tellato;
using Telbedex.Tellato.Droid.App.Agendamento;
using Telbedex.Tellato.Droid.App.Home.Favoritos;
using Telbedex.Tellato.Droid.App.HotSite;
using Telbedex.Tellato.Estabelecimentos.Api;
using Tellato.Tests.Server;
using Xunit;

namespace Tellato.Tests.App
{
    public class FavoritosTests : IClassFixture<ServidorFixture>
    {
        private readonly ServidorFixture servidor;

        public FavoritosTests(ServidorFixture servidor) => this.servidor = servidor;

        /// <summary>
        /// Collects the texts of every establishment-name view now in the tree. It isn't cached, so
        /// each call reflects the latest action.
        /// </summary>
        private static string[] Nomes() => Dispositivo.Raiz.Descendentes()
            .Where(v => v.Id == Telbedex.Tellato.Droid.Resource.Id.favoritos_lugares_nome_estabelecimento)
            .Select(v => ((Android.Widget.TextView)v).Text).ToArray();

        /// <summary>
        /// Passes the same password whatever the email.
        /// </summary>
        private static void AbrirFavoritos(string email)
        {
            Aparelho.IniciarNaHome(email, "segredo1");
            Aparelho.Menu(Telbedex.Tellato.Droid.Resource.Id.menu_favoritos);
            Assert.IsType<FavoritosActivity>(Dispositivo.Atual);
        }

        [Fact]
        public void Lista_PaginaEDesmarca()
        {
            Aparelho.IniciarNaHome("ana@exemplo.com.br", "segredo1");
            // Enumerable.Range(6, 9) yields ids 6 to 14. Together with the account's existing
            // favorites, this makes 11, one more than the first page of 10.
            foreach (var id in Enumerable.Range(6, 9))
                new EstabelecimentosApiClient().MarcarOuDesmarcarComoFavorito(id, true).Wait();
            AbrirFavoritos("ana@exemplo.com.br");
            Assert.Equal(10, Nomes().Length);
            Assert.Equal("Salão Bela Vista", Nomes()[0]);

            // Scrolling loads the 11th row. Unfavoriting row 1 then removes it from the list at
            // once, leaving 10.
            Dispositivo.Rolar("favoritos_lugares_recycler_view");
            Assert.Equal(11, Nomes().Length);

            Dispositivo.Tocar("favoritos_lugares_favoritar_estabelecimento#1");
            Assert.Equal(10, Nomes().Length);
            Assert.DoesNotContain("Salão Bela Vista", Nomes());
        }

        [Fact]
        public void AbreAPaginaERepeteOUltimoServico()
        {
            Aparelho.IniciarNaHome("ana@exemplo.com.br", "segredo1");
            // Among ids 1 to 14, only 1 and 3 stay marked, which clears favorites left by other
            // tests.
            foreach (var id in Enumerable.Range(1, 14))
                new EstabelecimentosApiClient().MarcarOuDesmarcarComoFavorito(id, id == 1 || id == 3).Wait();
            AbrirFavoritos("ana@exemplo.com.br");
            // Row 2's button opens the establishment's page. Back on the list, row 1's repeat
            // button opens scheduling filled with that favorite's last professional and service.
            Dispositivo.Tocar("favoritos_lugares_botao_ver_servico#2");
            Assert.IsType<HotSiteActivity>(Dispositivo.Atual);
            Assert.Equal("Espaço Zen", Aparelho.Texto("toolbarTitle"));

            Dispositivo.Voltar();
            Dispositivo.Tocar("favoritos_lugares_repetir_agendamento#1");
            Assert.IsType<AgendamentoActivity>(Dispositivo.Atual);
            Assert.Equal("Agendando com Amanda", Aparelho.Texto("agendamento_titulo"));
            Assert.StartsWith("Corte feminino", Aparelho.Texto("agendamento_servico"));
        }

        [Fact]
        public void ProfissionalMarcadoNaPagina_ApareceAoVoltar()
        {
            Aparelho.IniciarNaHome("ana@exemplo.com.br", "segredo1");
            new EstabelecimentosApiClient().MarcarOuDesmarcarComoFavorito(3, true).Wait();
            AbrirFavoritos("ana@exemplo.com.br");
            // Finds the row by name. IndexOf counts from 0 while the #n suffix counts from 1, so
            // index 1 becomes #2.
            Dispositivo.Tocar($"favoritos_lugares_botao_ver_servico#{System.Array.IndexOf(Nomes(), "Espaço Zen") + 1}");
            Dispositivo.Digitar("hotsite_abas", "Profissionais");
            // Favorites the second professional on the page's professionals tab. The favorites
            // screen lists it on return without a restart.
            Dispositivo.Tocar("avaliacao_profissional_favorito#2");
            Dispositivo.Voltar();
            Dispositivo.Digitar("favoritos_abas", "Profissionais");
            Assert.Contains("Juliana", Dispositivo.Raiz.Descendentes().Where(v => v.Id == Telbedex.Tellato.Droid.Resource.Id.favoritos_profissional_nome)
                .Select(v => ((Android.Widget.TextView)v).Text));
            // Removes professional 5, the one just favorited, straight from the server data for
            // later tests.
            servidor.Dados.Usuarios[0].ProfissionaisFavoritos.Remove(5);
        }

        [Fact]
        public void Profissionais_DesmarcadoSaiDaListaOuTextoDeNenhum()
        {
            AbrirFavoritos("ana@exemplo.com.br");
            Dispositivo.Digitar("favoritos_abas", "Profissionais");
            // The account starts with one favorite professional, shown with its establishment.
            // Unchecking the box unfavorites it.
            Assert.Equal("Amanda", Aparelho.Texto("favoritos_profissional_nome"));
            Assert.Equal("Salão Bela Vista", Aparelho.Texto("favoritos_profissional_estabelecimento"));
            Dispositivo.Tocar("favoritos_profissional_favorito");
            Assert.False(Dispositivo.Encontrar<Android.Widget.CheckBox>("favoritos_profissional_favorito").Checked);

            // Reopening shows the empty-list text. The API call afterwards restores professional 1
            // under the still-logged-in session.
            AbrirFavoritos("ana@exemplo.com.br");
            Dispositivo.Digitar("favoritos_abas", "Profissionais");
            Assert.Null(Dispositivo.Encontrar("favoritos_profissional_nome"));
            Assert.Equal(Mensagens.Main.NenhumProfissionalFavoritoEncontrado, Aparelho.Texto("favoritos_profissionais_vazio"));
            new Telbedex.Tellato.Profissionais.Api.ProfissionaisApiClient().MarcarOuDesmarcarComoFavorito(1, true).Wait();
        }
    }
}
