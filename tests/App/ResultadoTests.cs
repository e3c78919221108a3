/*
 * Covers the results list reached from a home search: matching by text, the filter sheet with its
 * amenities, online payment and price range, the filter counter, paging on scroll, favouriting
 * from the list and opening an establishment page. Pesquisar signs in or not, fixes the location,
 * runs a search and asserts that the results screen opened. Nomes reads, in order, the names of
 * all result rows currently in the view tree.
 */
using System.Linq;
using Android.StandIn;
using Android.Support.V7.Widget;
using Telbedex.Tellato;
using Telbedex.Tellato.Droid.App.Agendamento;
using Telbedex.Tellato.Droid.App.HotSite;
using Telbedex.Tellato.Droid.App.ResultadoDaBuscaPorEstabelecimentos;
using Telbedex.Tellato.Enderecos;
using Tellato.Tests.Server;
using Xunit;

namespace Tellato.Tests.App
{
    public class ResultadoTests : IClassFixture<ServidorFixture>
    {
        /// <summary>
        /// A null email gives a visitor session; any other email uses the fixed password.
        /// </summary>
        private static void Pesquisar(string texto, string email = null)
        {
            Aparelho.IniciarNaHome(email, email == null ? null : "segredo1");
            Localizacao.Current.Selecionar(-23.5629, -46.6544, "Avenida Paulista", TipoLocalizacao.Atual);
            Dispositivo.Digitar("home_texto_pesquisa", texto);
            Dispositivo.Tocar("home_botao_pesquisar");
            Assert.IsType<ResultadoDaBuscaPorEstabalecimentosActivity>(Dispositivo.Atual);
        }

        /// <summary>
        /// Names are taken from every view whose id is the name field, so only rows that exist in
        /// the tree are counted.
        /// </summary>
        private static string[] Nomes() => Dispositivo.Raiz.Descendentes()
            .Where(v => v.Id == Telbedex.Tellato.Droid.Resource.Id.ResultadoBuscaPorEstabelecimentoNomeEstabelecimento)
            .Select(v => ((Android.Widget.TextView)v).Text).ToArray();

        [Fact]
        public void PorTexto_ListaOuAvisaQueNaoHa()
        {
            Pesquisar("manicure");
            Assert.Equal(new[] { "Salão Bela Vista", "Espaço Zen" }, Nomes());

            // Amenities swapped one for one, keeping one in common, still count as a change.
            Dispositivo.Tocar("filtroDaToolbar");
            Dispositivo.Tocar("flexboxLayoutFacilidades/Wi-Fi");
            Dispositivo.Tocar("flexboxLayoutFacilidades/Estacionamento");
            Dispositivo.Tocar("ButtonAplicarFiltro");
            // With Wi-Fi and parking selected, only the first establishment matches; swapping
            // parking for café leaves only the second.
            Assert.Equal(new[] { "Salão Bela Vista" }, Nomes());
            Dispositivo.Tocar("filtroDaToolbar");
            Dispositivo.Tocar("flexboxLayoutFacilidades/Estacionamento");
            Dispositivo.Tocar("flexboxLayoutFacilidades/Café");
            Dispositivo.Tocar("ButtonAplicarFiltro");
            Assert.Equal(new[] { "Espaço Zen" }, Nomes());

            // Searching by category with an unknown term shows a toast instead of an empty list.
            Dispositivo.Digitar("actionPesquisarCategoria", "inexistente");
            Assert.Equal("Nenhum estabelecimento ou serviço foi encontrado", Dispositivo.UltimoToast);
        }

        [Fact]
        public void Filtros_ContamEFiltram()
        {
            Pesquisar("corte feminino");
            Assert.Equal(2, Nomes().Length);
            Dispositivo.Tocar("filtroDaToolbar");
            Dispositivo.Tocar("SomenteComPagamentoOnLine");
            // The price range's default bounds appear as its display text.
            Assert.Equal("R$0 - R$200", Dispositivo.Encontrar("RangeDePreco").TextoParaExibir());
            // Typing "0-75" narrows the range, and combined with online payment only one of the
            // two results is left.
            Dispositivo.Digitar("RangeDePreco", "0-75");
            Dispositivo.Tocar("ButtonAplicarFiltro");

            Assert.Equal(new[] { "Studio Mineiro" }, Nomes());
            Assert.Equal("1", Aparelho.Texto("contadorDoFiltro"));

            Dispositivo.Tocar("filtroDaToolbar");
            Dispositivo.Tocar("flexboxLayoutFacilidades/Wi-Fi");
            Dispositivo.Tocar("ButtonAplicarFiltro");
            Assert.Empty(Nomes());
            Assert.Equal("2", Aparelho.Texto("contadorDoFiltro"));
        }

        [Fact]
        public void ProximaPagina_AoRolarAteOFim()
        {
            Aparelho.IniciarNaHome();
            // A city-level location gives the category listing more than one page: 10 results on
            // first load and one more after scrolling to the end.
            Localizacao.Current.Selecionar(-22.9099, -47.0626, "Campinas - SP", TipoLocalizacao.Cidade);
            Dispositivo.Tocar("home_categoria_nome#2");
            Assert.Equal(10, Nomes().Length);

            Dispositivo.Rolar("EstabelecimentosRecyclerView");
            Assert.Equal(11, Nomes().Length);
        }

        [Fact]
        public void Favorito_MarcaParaQuemEntrouEAvisaVisitante()
        {
            Pesquisar("barba");
            Dispositivo.Tocar("checkbox_favoritar_estabelecimento");
            Assert.Equal(Mensagens.EfetueLoginParaMarcarComoFavorito, Dispositivo.UltimoToast);

            Pesquisar("barba", "ana@exemplo.com.br");
            Dispositivo.Tocar("checkbox_favoritar_estabelecimento");
            // The favourite is read back through the API client rather than from the fixture data.
            Assert.Contains(2, new Telbedex.Tellato.Estabelecimentos.Api.EstabelecimentosApiClient().ObterEstabelecimentosFavoritos(new RequisicaoPaginada { Pagina = 1, QuantidadeDeRegistros = 10 }).Result.Select(e => e.Id));
        }

        [Fact]
        public void HotSite_AbreEVolta_EServicoLevaAoAgendamento()
        {
            Pesquisar("manicure");
            Dispositivo.Tocar("ResultadoBuscaPorEstabelecimentoNomeEstabelecimento#1");
            Assert.IsType<HotSiteActivity>(Dispositivo.Atual);
            Assert.Equal("Salão Bela Vista", Aparelho.Texto("toolbarTitle"));
            Assert.Equal("2 avaliações", Aparelho.Texto("hotsite_qtde_avaliacoes"));
            Assert.Equal("1 de 2", Aparelho.Texto("PosicaoDaFotoNoCarrousel"));
            Dispositivo.Tocar("hotsite_compartilhar");
            // Sharing sends an external intent whose text includes the establishment name.
            Assert.Contains("Salão Bela Vista", Dispositivo.IntentsExternas.Last().GetStringExtra(Android.Content.Intent.ExtraText));

            Dispositivo.Voltar();
            Assert.IsType<ResultadoDaBuscaPorEstabalecimentosActivity>(Dispositivo.Atual);
            // Back returns to the same results, where the service button on the first row opens
            // scheduling directly.
            Dispositivo.Tocar("item_botao_nome_do_servico#1");
            Assert.IsType<AgendamentoActivity>(Dispositivo.Atual);
        }
    }
}
