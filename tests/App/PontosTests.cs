/*
 * Tests the loyalty points screens using data placed directly in the shared server store. It
 * covers the balance per establishment with points close to expiry, the empty state, redeeming a
 * service only when the balance covers it, the products tab and the paged history.
 * DarPontosParaAna appends bonus movements for user 1 at establishment 1. Each test that adds
 * movements removes them at the end, matching either on the user or on the "Bônus" text, so other
 * tests in the class see the seeded balance.
 */
using System;
using System.Linq;
using Android.StandIn;
using Android.Support.V7.Widget;
using Telbedex.Tellato.Droid.App.Agendamento;
using Telbedex.Tellato.Droid.App.Home;
using Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos;
using Tellato.Server;
using Tellato.Tests.Server;
using Xunit;

namespace Tellato.Tests.App
{
    public class PontosTests : IClassFixture<ServidorFixture>
    {
        private readonly ServidorFixture servidor;

        public PontosTests(ServidorFixture servidor) => this.servidor = servidor;

        private static void AbrirPontos(string email, string senha)
        {
            Aparelho.IniciarNaHome(email, senha);
            Aparelho.Menu(Telbedex.Tellato.Droid.Resource.Id.menu_pontos);
        }

        private void DarPontosParaAna(int pontos, int vezes = 1)
        {
            // Movements are dated one minute apart going back from now, so "Bônus 0" is always the
            // newest. All of them expire one year from today.
            lock (servidor.Dados)
                for (var i = 0; i < vezes; i++)
                    servidor.Dados.MovimentosDePontos.Add(new MovimentoDePontosDados { IdUsuario = 1, IdEstabelecimento = 1, Data = DateTime.Now.AddMinutes(-i),
                        Pontos = pontos, Tipo = 3, Texto = "Bônus " + i, Validade = DateTime.Today.AddYears(1) });
        }

        private static void AbrirTrocaDaAna()
        {
            AbrirPontos("ana@exemplo.com.br", "segredo1");
            Dispositivo.Tocar("textView_nome_estabelecimento");
            Assert.IsType<TrocarPontosActivity>(Dispositivo.Atual);
        }

        [Fact]
        public void Estabelecimentos_ComSaldoEAVencer_OuVazioLevaAHome()
        {
            AbrirPontos("ana@exemplo.com.br", "segredo1");
            Assert.Equal("Salão Bela Vista", Aparelho.Texto("textView_nome_estabelecimento"));
            Assert.Equal("150 pontos", Aparelho.Texto("textview_Pontuacao"));
            // Only part of the balance is close to expiry, and the label gives both the amount and
            // the deadline.
            Assert.StartsWith("80 pontos vencem em até 20 dias", Aparelho.Texto("textview_pontos_a_vencer"));

            AbrirPontos("bruno@exemplo.com.br", "segredo2");
            // With no points, the screen offers a button that leads back to the home screen.
            Dispositivo.Tocar("button_navegar_para_agendamento");
            Assert.IsType<HomeActivity>(Dispositivo.Atual);

            lock (servidor.Dados)
                servidor.Dados.MovimentosDePontos.Add(new MovimentoDePontosDados { IdUsuario = 2, IdEstabelecimento = 1, Data = DateTime.Now,
                    Pontos = 50, Tipo = 3, Texto = "Pagamento pelo app", Validade = DateTime.Today.AddMonths(6) });
            AbrirPontos("bruno@exemplo.com.br", "segredo2");
            Assert.Equal("50 pontos", Aparelho.Texto("textview_Pontuacao"));
            // A single movement valid for six months produces no near-expiry label.
            Assert.Null(Dispositivo.Encontrar("textview_pontos_a_vencer"));
            lock (servidor.Dados)
                servidor.Dados.MovimentosDePontos.RemoveAll(m => m.IdUsuario == 2);
        }

        [Fact]
        public void Servicos_SoOsQueOSaldoPagaLevamAoAgendamento()
        {
            AbrirTrocaDaAna();
            Assert.Equal("Troca disponível: Seg, Ter e Qua", Aparelho.Texto("textview_troca_disponivel"));
            // The first service needs 50 points more than the balance holds, so tapping it stays
            // on the exchange screen.
            Assert.Equal("faltam 50 pontos", Aparelho.Texto("txtview_recycler_item_quantidade_de_pontos_label#1"));
            Dispositivo.Tocar("txtview_recycler_item_descricao#1");
            Assert.IsType<TrocarPontosActivity>(Dispositivo.Atual);

            // A bonus of 100 covers the gap, and the same tap now opens scheduling for that
            // service at the same establishment.
            DarPontosParaAna(100);
            AbrirTrocaDaAna();
            Dispositivo.Tocar("txtview_recycler_item_descricao#1");
            Assert.IsType<AgendamentoActivity>(Dispositivo.Atual);
            Assert.Equal("Salão Bela Vista", Aparelho.Texto("agendamento_estabelecimento"));
            Assert.Contains("Escova", Aparelho.Texto("agendamento_servico"));
            lock (servidor.Dados)
                servidor.Dados.MovimentosDePontos.RemoveAll(m => m.Texto.StartsWith("Bônus"));
        }

        [Fact]
        public void Produtos()
        {
            AbrirTrocaDaAna();
            Dispositivo.Digitar("tabLayout", "Produtos");
            Assert.Contains("Shampoo 300 ml", Dispositivo.Raiz.Descendentes().OfType<Android.Widget.TextView>().Select(t => t.Text));
        }

        [Fact]
        public void Historico_PaginaEOTrocarVoltaAosServicos()
        {
            // Twelve bonuses of 10, plus one reversal dated five years back, make more history
            // rows than the first page shows.
            DarPontosParaAna(10, 12);
            lock (servidor.Dados)
                servidor.Dados.MovimentosDePontos.Add(new MovimentoDePontosDados { IdUsuario = 1, IdEstabelecimento = 1, Data = DateTime.Now.AddYears(-5),
                    Pontos = -10, Tipo = 6, Texto = "Bônus estornado", Validade = DateTime.Today });
            AbrirTrocaDaAna();
            Dispositivo.Digitar("tabLayout", "Histórico");
            // Counts the main-message rows currently visible in the view tree.
            int Linhas() => Dispositivo.Raiz.Descendentes().Count(v => v.Id == Telbedex.Tellato.Droid.Resource.Id.tv_msg_principal && v.EstaVisivel);
            Assert.Equal(10, Linhas());
            var principal = Dispositivo.Encontrar<Android.Widget.TextView>("tv_msg_principal#1");
            Assert.Equal("Bônus 0: 10 pontos", principal.Text);
            // Only the points part of "Bônus 0: 10 pontos" is styled. Its single span runs from
            // index 9 to 18, which covers "10 pontos".
            Assert.Equal((9, 18), ((Android.Text.SpannableString)principal.TextFormatted).Spans.Select(t => (t.Inicio, t.Fim)).Single());
            Dispositivo.Rolar("rcView_historico");
            // Scrolling to the end loads another page, reaching 17 rows.
            Assert.Equal(17, Linhas());
            // A reversed gain takes points away: the sad balloon.
            Assert.Equal(Telbedex.Tellato.Droid.Resource.Drawable.img_balao_triste_verde, Dispositivo.Encontrar<Android.Widget.ImageView>("img_vw_tipo_evento#17").ImagemDoRecurso);

            // The exchange button on a history row switches back to the services tab, where the
            // service list is shown again.
            Dispositivo.Tocar("container_trocar#1");
            Assert.Equal("Serviços", ((Android.Support.Design.Widget.TabLayout)Dispositivo.Encontrar("tabLayout")).GetTabAt(0).Text);
            Assert.NotNull(Dispositivo.Encontrar("txtview_recycler_item_descricao"));
            lock (servidor.Dados)
                servidor.Dados.MovimentosDePontos.RemoveAll(m => m.Texto.StartsWith("Bônus"));
        }
    }
}
