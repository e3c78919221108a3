/*
 * Drives the app from a home search into an establishment's page and checks what that page shows
 * and where it leads: the photo carousel, the favourite toggle, services grouped by category with
 * their price labels, packages, professionals, opening information and the map tab. Every test
 * calls Abrir, which puts the app on the home screen, optionally signed in, fixes the location and
 * opens the first search result, so each Abrir starts from a fresh page. Favourite taps write to
 * the fixture's shared data, and the tests that make them remove the added ids so later tests see
 * the seeded state.
 */
using System.Linq;
using Android.StandIn;
using Telbedex.Tellato;
using Telbedex.Tellato.Droid.App.Agendamento;
using Telbedex.Tellato.Droid.App.HotSite;
using Telbedex.Tellato.Enderecos;
using Tellato.Tests.Server;
using Xunit;

namespace Tellato.Tests.App
{
    /// <summary>The establishment's page opened from the results: its carousel and its tabs.</summary>
    public class HotSiteTests : IClassFixture<ServidorFixture>
    {
        /// <summary>
        /// xUnit shares one fixture instance across all tests in this class, so edits to
        /// servidor.Dados outlive the test that made them.
        /// </summary>
        private readonly ServidorFixture servidor;

        public HotSiteTests(ServidorFixture servidor) => this.servidor = servidor;

        /// <summary>
        /// The email alone decides whether to sign in: a null email starts a visitor session with
        /// no password, and any other email is paired with the same fixed password. The location is
        /// set before searching so the search always runs from the same point. The final assertion
        /// fails fast if the tap did not reach the establishment page.
        /// </summary>
        private static void Abrir(string texto, string email = null)
        {
            Aparelho.IniciarNaHome(email, email == null ? null : "segredo1");
            Localizacao.Current.Selecionar(-23.5629, -46.6544, "Avenida Paulista", TipoLocalizacao.Atual);
            Dispositivo.Digitar("home_texto_pesquisa", texto);
            Dispositivo.Tocar("home_botao_pesquisar");
            Dispositivo.Tocar("ResultadoBuscaPorEstabelecimentoNomeEstabelecimento#1");
            Assert.IsType<HotSiteActivity>(Dispositivo.Atual);
        }

        /// <summary>
        /// Reads the checked state of a checkbox found by id, which tells whether a favourite tap
        /// took effect.
        /// </summary>
        private static bool Marcado(string idNome) => Dispositivo.Encontrar<Android.Widget.CheckBox>(idNome).Checked;

        [Fact]
        public void Carrossel_SegundaFotoEFavoritoParaQuemEntrou()
        {
            Abrir("hidratação");
            // Scrolling the carousel once moves from the first of two photos to the second, so the
            // counter reads "2 de 2".
            Dispositivo.Rolar("hotsite_fotos");
            Assert.Equal("2 de 2", Aparelho.Texto("PosicaoDaFotoNoCarrousel"));
            // A visitor's tap only raises the sign-in toast and leaves the box unchecked.
            Dispositivo.Tocar("hotsite_favorito");
            Assert.Equal(Mensagens.EfetueLoginParaMarcarComoFavorito, Dispositivo.UltimoToast);
            Assert.False(Marcado("hotsite_favorito"));

            // Once signed in, the tap reaches the server and adds establishment 2 to the first
            // user's favourites. The next lines remove it again so other tests in the shared
            // fixture start without it.
            Abrir("barba", "ana@exemplo.com.br");
            Dispositivo.Tocar("hotsite_favorito");
            Assert.Contains(2, servidor.Dados.Usuarios[0].EstabelecimentosFavoritos);
            servidor.Dados.Usuarios[0].EstabelecimentosFavoritos.Remove(2);

            Abrir("massagem");
            // A single review uses the singular label.
            Assert.Equal("1 avaliação", Aparelho.Texto("hotsite_qtde_avaliacoes"));
        }

        [Fact]
        public void Servicos_PorCategoria_LevamAoAgendamento()
        {
            Abrir("hidratação");
            // The #n suffix picks among repeated views that share one id; here it selects the
            // first category header and the second service row.
            Assert.Equal("Cabelos", Aparelho.Texto("hotsite_categoria_descricao#1"));
            Assert.StartsWith("Escova", Aparelho.Texto("hotsite_servico_nome#2"));
            // Tapping a service row opens scheduling with that service already chosen, which the
            // last assertion reads back.
            Dispositivo.Tocar("hotsite_servico_nome#2");
            Assert.IsType<AgendamentoActivity>(Dispositivo.Atual);
            Assert.StartsWith("Escova", Aparelho.Texto("agendamento_servico"));
        }

        [Fact]
        public void Servicos_PrecoGratuitoOuAPartirDe()
        {
            Abrir("savassi");
            // A zero price shows as "Gratuito", and the duration follows after another dash.
            Assert.Equal("Avaliação para laser - Gratuito - 30min", Aparelho.Texto("hotsite_servico_nome#2"));
            Abrir("espaço zen");
            // A variable price gets the "a partir de" prefix and is formatted in reais with a
            // comma as the decimal separator.
            Assert.StartsWith("Limpeza de pele - a partir de R$ 120,00", Aparelho.Texto("hotsite_servico_nome"));
        }

        [Fact]
        public void Configuracoes_SemPacotesSemPrecoSemAgendamento()
        {
            // Each establishment here is configured differently: the first hides the packages tab,
            // the second hides prices, and the third does not accept scheduling, so tapping a
            // service leaves the page open.
            Abrir("espaço zen");
            Assert.DoesNotContain("Pacotes", Dispositivo.Encontrar("hotsite_abas").TextoParaExibir());
            Abrir("mineiro");
            Assert.StartsWith("Corte feminino - Preço sob consulta", Aparelho.Texto("hotsite_servico_nome"));
            Abrir("cambuí");
            Dispositivo.Tocar("hotsite_servico_nome");
            Assert.IsType<HotSiteActivity>(Dispositivo.Atual);
        }

        [Fact]
        public void Pacotes_ComSeusItensOuOTextoDeNenhum()
        {
            Abrir("hidratação");
            Dispositivo.Digitar("hotsite_abas", "Pacotes");
            Assert.Equal("Dia da noiva", Aparelho.Texto("hotsite_pacote_nome"));
            // Packages start collapsed. The item list exists only after a tap on the name, and a
            // second tap removes it again.
            Assert.Null(Dispositivo.Encontrar("hotsite_pacote_itens"));
            Dispositivo.Tocar("hotsite_pacote_nome");
            // Each item is one line holding the quantity, the service and the unit price, with
            // lines joined by a newline.
            Assert.Equal("1x Escova - R$ 50,00\n2x Manicure - R$ 35,00", Aparelho.Texto("hotsite_pacote_itens"));
            Dispositivo.Tocar("hotsite_pacote_nome");
            Assert.Null(Dispositivo.Encontrar("hotsite_pacote_itens"));
            Abrir("barba");
            Dispositivo.Digitar("hotsite_abas", "Pacotes");
            // An establishment with no packages shows the empty-state text instead of a list.
            Assert.Equal(Mensagens.Hotsite.NenhumPacoteEncontrado, Aparelho.Texto("hotsite_pacotes_vazio"));
        }

        [Fact]
        public void Profissionais_RecomendacoesOndePodemSerAvaliados()
        {
            Abrir("hidratação");
            Dispositivo.Digitar("hotsite_abas", "Profissionais");
            // The recommendation count is shown at the first establishment, but at the second the
            // view is absent altogether.
            Assert.Equal("42 recomendações", Aparelho.Texto("avaliacao_profissional_recomendacoes"));
            Abrir("barba");
            Dispositivo.Digitar("hotsite_abas", "Profissionais");
            Assert.Null(Dispositivo.Encontrar("avaliacao_profissional_recomendacoes"));
        }

        [Fact]
        public void Profissionais_FavoritoFicaAoReabrir()
        {
            Abrir("barba", "ana@exemplo.com.br");
            Dispositivo.Digitar("hotsite_abas", "Profissionais");
            Assert.Equal("Diego", Aparelho.Texto("avaliacao_profissional_nome"));
            // The page is reopened after the tap so the checked state has to come back from the
            // server rather than from the screen just used. The removal at the end restores the
            // shared fixture data.
            Dispositivo.Tocar("avaliacao_profissional_favorito");
            Abrir("barba", "ana@exemplo.com.br");
            Dispositivo.Digitar("hotsite_abas", "Profissionais");
            Assert.True(Marcado("avaliacao_profissional_favorito"));
            servidor.Dados.Usuarios[0].ProfissionaisFavoritos.Remove(3);
        }

        [Fact]
        public void Informacoes_HorariosTelefonesEFormasDePagamento()
        {
            Abrir("hidratação");
            Dispositivo.Digitar("hotsite_abas", "Informações");
            // Days with the same hours are merged into a range, and a closed day reads "Fechado".
            Assert.Equal("Dom: Fechado\nSeg a Sex: 09:00h às 19:00h\nSáb: 09:00h às 14:00h", Aparelho.Texto("hotsite_info_horarios"));
            Assert.Equal("Telefones: (11) 3251-1000", Aparelho.Texto("hotsite_info_telefones"));
            Assert.StartsWith("Formas de pagamento: Dinheiro", Aparelho.Texto("hotsite_info_formas_pagamento"));
            // The website row is left out when the establishment has none.
            Assert.Null(Dispositivo.Encontrar("hotsite_info_site"));
        }

        [Fact]
        public void Localizacao_MapaNoEstabelecimentoELinkDaCorrida()
        {
            Abrir("hidratação");
            Dispositivo.Digitar("hotsite_abas", "Localização");
            // The map and its single marker are centred on the establishment's coordinates, not on
            // the searched location set in Abrir.
            Assert.Equal("map at -23.5614,-46.6559, marker Salão Bela Vista at -23.5614,-46.6559", Dispositivo.Encontrar("hotsite_mapa").TextoParaExibir());
            Dispositivo.Tocar("hotsite_como_chegar_uber");
            // The ride button hands off to an external app through an intent; only the prefix of
            // its data link is checked.
            Assert.StartsWith("https://m.uber.com/ul/", Dispositivo.IntentsExternas.Last().Data.ToString());
        }
    }
}
