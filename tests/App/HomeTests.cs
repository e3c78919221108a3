/*
 * UI tests of Home: server-fed categories, text search, near-me search, the menu as it changes
 * with the session, and notifications. Result screens are checked through the intent extras Home
 * passes. The notification test writes and reads the unread count of the shared fixture's first
 * user.
 */
using System.Linq;
using Android.StandIn;
using Telbedex.Tellato;
using Telbedex.Tellato.Droid.App.Home;
using Telbedex.Tellato.Droid.App.Login;
using Telbedex.Tellato.Droid.App.MeusCompromisso;
using Telbedex.Tellato.Droid.App.ResultadoDaBuscaPorEstabelecimentos;
using Telbedex.Tellato.Droid.Util;
using Tellato.Tests.Server;
using Xunit;

namespace Tellato.Tests.App
{
    public class HomeTests : IClassFixture<ServidorFixture>
    {
        private readonly ServidorFixture servidor;

        public HomeTests(ServidorFixture servidor) => this.servidor = servidor;

        [Fact]
        public void Categorias_VemDoServidorELevamAoResultado()
        {
            Aparelho.IniciarNaHome();
            Assert.IsType<HomeActivity>(Dispositivo.Atual);
            // Categories render in server order. Tapping the 7th row opens results for category id
            // 8, passed as a string extra, so row position and id differ.
            Assert.Equal("Unhas", Aparelho.Texto("home_categoria_nome#1"));
            Assert.Equal("Massagem", Aparelho.Texto("home_categoria_nome#8"));

            Dispositivo.Tocar("home_categoria_nome#7");
            var resultado = Assert.IsType<ResultadoDaBuscaPorEstabalecimentosActivity>(Dispositivo.Atual);
            Assert.Equal("8", resultado.Intent.GetExtra<string>("CategoriaDeServicoFragment.IdCategoriaDeServicoSelecionada"));
            Assert.Equal("Barbearia Central", Aparelho.Texto("ResultadoBuscaPorEstabelecimentoNomeEstabelecimento"));
        }

        [Fact]
        public void Pesquisa_PorTextoCurtoAvisaEPorTextoLevaAoResultado()
        {
            Aparelho.IniciarNaHome();
            // A two-letter query is refused with a toast and no navigation, while "manicure" goes
            // through as the TextoPesquisado extra.
            Dispositivo.Digitar("home_texto_pesquisa", "co");
            Dispositivo.Tocar("home_botao_pesquisar");
            Assert.Equal(Mensagens.HomeTab.NenhumTextoDigitadoNaBusca, Dispositivo.UltimoToast);
            Assert.IsType<HomeActivity>(Dispositivo.Atual);

            Dispositivo.Digitar("home_texto_pesquisa", "manicure");
            Dispositivo.Tocar("home_botao_pesquisar");
            var resultado = Assert.IsType<ResultadoDaBuscaPorEstabalecimentosActivity>(Dispositivo.Atual);
            Assert.Equal("manicure", resultado.Intent.GetExtra<string>("HomeActivity.TextoPesquisado"));
        }

        [Fact]
        public void PertoDeMim_SelecionaALocalizacaoDoAparelho()
        {
            Aparelho.IniciarNaHome();
            // Near-me sets the current location to the device's own, labelled for display, and the
            // results list is built around it.
            Dispositivo.Tocar("home_botao_perto_de_mim");
            Assert.IsType<ResultadoDaBuscaPorEstabalecimentosActivity>(Dispositivo.Atual);
            Assert.Equal("Minha localização", Telbedex.Tellato.Enderecos.Localizacao.Current.TextoParaExibicao);
            Assert.Equal("Salão Bela Vista", Aparelho.Texto("ResultadoBuscaPorEstabelecimentoNomeEstabelecimento#1"));
        }

        [Fact]
        public void Menu_MudaComASessaoELevaAsTelas()
        {
            Aparelho.IniciarNaHome();
            // Logged out, the menu offers login. After a logged-in restart it offers appointments
            // and logout, and logout shows a toast and ends the session.
            Aparelho.Menu(Telbedex.Tellato.Droid.Resource.Id.menu_entrar);
            Assert.IsType<LoginActivity>(Dispositivo.Atual);

            Aparelho.IniciarNaHome("ana@exemplo.com.br", "segredo1");
            Aparelho.Menu(Telbedex.Tellato.Droid.Resource.Id.menu_compromissos);
            Assert.IsType<MeusCompromissosActivity>(Dispositivo.Atual);
            Dispositivo.Voltar();
            Aparelho.Menu(Telbedex.Tellato.Droid.Resource.Id.menu_sair);
            Assert.Equal(Mensagens.Main.LogoutRealizadoComSucesso, Dispositivo.UltimoToast);
            Assert.False(Telbedex.Tellato.Usuario.Usuario.Logado);
        }

        [Fact]
        public void Notificacoes_ZeramAsNaoLidasPaginamEAbremODetalheDoAgendamento()
        {
            Aparelho.IniciarNaHome("ana@exemplo.com.br", "segredo1");
            // Setting 3 unread on the server lets the test see that opening notifications resets
            // the count there to 0.
            servidor.Dados.Usuarios[0].QtdNotificacoesNaoLidas = 3;
            Aparelho.Menu(Telbedex.Tellato.Droid.Resource.Id.menu_notificacoes);
            Assert.Equal(0, servidor.Dados.Usuarios[0].QtdNotificacoesNaoLidas);
            // Counts notification rows in the tree each time it is called: 10 for the first page
            // and 11 after scrolling.
            int Linhas() => Dispositivo.Raiz.Descendentes().Count(v => v.Id == Telbedex.Tellato.Droid.Resource.Id.notificacao_titulo);
            Assert.Equal(10, Linhas());
            Dispositivo.Rolar("notificacoes_lista");
            Assert.Equal(11, Linhas());

            // Row 2 is a notification tied to an appointment, so tapping it opens that
            // appointment's details.
            Dispositivo.Tocar("notificacao_titulo#2");
            Assert.IsType<Telbedex.Tellato.Droid.App.MeusCompromisso.Detalhe.MeusCompromissosDetalhesActivity>(Dispositivo.Atual);
            Assert.Equal("Manicure", Aparelho.Texto("meus_compromissos_compromisso_nome_servico_txt"));
        }
    }
}
