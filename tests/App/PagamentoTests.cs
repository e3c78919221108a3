/*
 * Exercises card management and online payment through the app's screens against the shared test
 * server. It covers listing and deleting cards in the wallet, registering a card with number and
 * expiry validation, and paying an appointment first with an expired card and then with a valid
 * one. AbrirPeloMenu signs in and opens a side-menu entry. AbrirPagamentoDaAna builds on it to
 * open payment for the first listed appointment, and PreencherCartao fills the card form. Effects
 * on the server side are checked directly on servidor.Dados.
 */
using System.Linq;
using Android.StandIn;
using Telbedex.Tellato.Droid.App.FormasDePagamento;
using Telbedex.Tellato.Droid.App.PagamentoOnline;
using Telbedex.Tellato.Droid.App.PagamentoOnline.Cadastrar;
using Telbedex.Tellato.Droid.App.PagamentoOnline.ResultadoDoPagamento;
using Tellato.Tests.Server;
using Xunit;

namespace Tellato.Tests.App
{
    public class PagamentoTests : IClassFixture<ServidorFixture>
    {
        private readonly ServidorFixture servidor;

        public PagamentoTests(ServidorFixture servidor) => this.servidor = servidor;

        private static void AbrirPeloMenu(string email, string senha, int idDoMenu)
        {
            Aparelho.IniciarNaHome(email, senha);
            Aparelho.Menu(idDoMenu);
        }

        private static void AbrirPagamentoDaAna()
        {
            // Opens the seeded user's appointments and taps the first pay button; the check fails
            // fast if that does not reach the payment screen.
            AbrirPeloMenu("ana@exemplo.com.br", "segredo1", Telbedex.Tellato.Droid.Resource.Id.menu_compromissos);
            Dispositivo.Tocar("compromisso_pagar#1");
            Assert.IsType<PagamentoOnlineActivity>(Dispositivo.Atual);
        }

        /// <summary>Fills the card form page by page, as typed.</summary>
        private static void PreencherCartao(string numero, string validade)
        {
            Assert.IsType<CadastroCartaoActivity>(Dispositivo.Atual);
            // Each field is typed and then the next button is pressed, in this order, because the
            // form shows one field per page. The holder name and CVV are always the same; callers
            // assert where the form ends up after the last press.
            foreach (var (campo, texto) in new[] { ("cadastro_cartao_numero", numero), ("cadastro_cartao_validade", validade), ("cadastro_cartao_titular", "BRUNO LIMA"), ("cadastro_cartao_cvv", "123") })
            {
                Dispositivo.Digitar(campo, texto);
                Dispositivo.Tocar("cadastro_cartao_proximo");
            }
        }

        [Fact]
        public void Carteira_ListaEExcluiDepoisDeConfirmar()
        {
            AbrirPeloMenu("ana@exemplo.com.br", "segredo1", Telbedex.Tellato.Droid.Resource.Id.menu_carteira);
            Assert.IsType<FormasDePagamentoActivity>(Dispositivo.Atual);
            // This view shows the last four digits of the second card.
            Assert.Equal("4444", Aparelho.Texto("textview_data_validaode_cartao#2"));
            Dispositivo.Tocar("btn_exluir#2");
            // Nothing is deleted until the dialog is confirmed. Afterwards one card remains, both
            // on screen and in the server data for user 1.
            Dispositivo.PressionarBotaoDoDialogo("Confirmar");
            Assert.Equal("1111", Aparelho.Texto("textview_data_validaode_cartao"));
            Assert.Null(Dispositivo.Encontrar("textview_data_validaode_cartao#2"));
            Assert.Single(servidor.Dados.Usuarios.Single(u => u.Id == 1).Cartoes);
        }

        [Fact]
        public void CadastroDeCartao_RecusaNumeroEValidade_EApareceNaCarteira()
        {
            AbrirPeloMenu("bruno@exemplo.com.br", "segredo2", Telbedex.Tellato.Droid.Resource.Id.menu_carteira);
            Assert.NotNull(Dispositivo.Encontrar("view_sem_formas_de_pagamento"));
            Dispositivo.Tocar("btn_cadastrar_nova_forma_de_pagamento");

            // This number differs from the accepted one only in its last digit and is rejected
            // with the invalid-number toast.
            Dispositivo.Digitar("cadastro_cartao_numero", "4111 1111 1111 1112");
            Dispositivo.Tocar("cadastro_cartao_proximo");
            Assert.Equal("O número do cartão não é válido.", Dispositivo.UltimoToast);
            Dispositivo.Digitar("cadastro_cartao_numero", "4111 1111 1111 1111");
            Dispositivo.Tocar("cadastro_cartao_proximo");
            // Month 13 is rejected with the format message even though the text has the MM/AA
            // shape.
            Dispositivo.Digitar("cadastro_cartao_validade", "13/30");
            Dispositivo.Tocar("cadastro_cartao_proximo");
            Assert.Equal("Informe a validade no formato MM/AA.", Dispositivo.UltimoToast);

            // Finishing the form activity drops the half-filled attempt, so the next registration
            // starts empty on the number page.
            Dispositivo.Executar(() => Dispositivo.Atual.Finish());
            Dispositivo.Tocar("btn_cadastrar_nova_forma_de_pagamento");
            PreencherCartao("4111 1111 1111 1111", "12/30");
            Assert.IsType<FormasDePagamentoActivity>(Dispositivo.Atual);
            Assert.Equal("1111", Aparelho.Texto("textview_data_validaode_cartao"));
        }

        [Fact]
        public void Pagamento_CartaoVencidoRecusado_OutroCartaoPaga()
        {
            AbrirPagamentoDaAna();
            // The percentage discount is shown next to a pay button that carries the amount to
            // charge.
            Assert.Equal("10.0% OFF", Aparelho.Texto("tv_pagamento_item_desconto_percentual"));
            Assert.Equal("Pagar R$ 31,50", Aparelho.Texto("bt_pagar"));

            Dispositivo.Tocar("ll_alterar_cartao");
            // Tapping the entry "2" in the card picker selects the card ending in 4444.
            Dispositivo.Tocar("2");
            Assert.Equal("4444", Aparelho.Texto("tv_cartao"));
            Dispositivo.Tocar("bt_pagar");
            Assert.Equal("Pagamento recusado: o cartão está vencido.", Dispositivo.UltimoToast);
            // A declined payment leaves the payment screen, so the test reopens it, and the first
            // card is shown again.
            Assert.IsNotType<PagamentoOnlineActivity>(Dispositivo.Atual);

            AbrirPagamentoDaAna();
            Assert.Equal("1111", Aparelho.Texto("tv_cartao"));
            Dispositivo.Tocar("bt_pagar");
            Assert.IsType<ResultadoPagamentoOnlineActivity>(Dispositivo.Atual);
            Assert.Equal("visa **** 1111", Aparelho.Texto("resultado_pagamento_cartao"));
            // A successful payment also marks appointment 3 as paid in the server data.
            Assert.True(servidor.Dados.Agendamentos.Single(a => a.Id == 3).Pago);
        }

        [Fact]
        public void Pagamento_SemCartao_CadastraEVolta()
        {
            // The cards are cleared under a lock on the data object, the same lock used by the
            // other direct edits of this data.
            lock (servidor.Dados)
                servidor.Dados.Usuarios.Single(u => u.Id == 1).Cartoes.Clear();
            AbrirPagamentoDaAna();
            Dispositivo.Tocar("rl_sem_cartao");
            PreencherCartao("5555 5555 5555 4444", "10/31");
            // From the no-card state the form returns to payment, not to the wallet, with the new
            // card selected.
            Assert.IsType<PagamentoOnlineActivity>(Dispositivo.Atual);
            Assert.Equal("4444", Aparelho.Texto("tv_cartao"));
        }
    }
}
