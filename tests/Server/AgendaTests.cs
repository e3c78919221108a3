/*
 * Drives booking, online payment, saved cards and loyalty points through the app's API clients.
 * Each test first logs in with the OAuth client and stores the token in the static session. xUnit
 * creates one ServidorFixture for the class and shares it with every test in it. Rejections
 * surface in two ways: most calls throw ValidationException, whose Erros or Message is compared,
 * while a failed payment comes back as a result carrying MensagemDeErro.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telbedex.Tellato;
using Telbedex.Tellato.Agendamentos;
using Telbedex.Tellato.Agendamentos.Api;
using Telbedex.Tellato.Agendamentos.DTO;
using Telbedex.Tellato.Agendamentos.Enums;
using Telbedex.Tellato.Agendamentos.Models;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.oAuth.Api;
using Telbedex.Tellato.PagamentoOnline.Api;
using Telbedex.Tellato.PagamentoOnline.DTO;
using Telbedex.Tellato.PagamentoOnline.Enums;
using Telbedex.Tellato.ProgramaDeFidelidade.Api;
using Telbedex.Tellato.ProgramaDeFidelidade.Extensions;
using Telbedex.Tellato.ProgramaDeFidelidade.Filtro;
using Telbedex.Tellato.Servicos.Api;
using Xunit;
using Sessao = Telbedex.Tellato.Usuario.Usuario;

namespace Tellato.Tests.Server
{
    public class AgendaTests : IClassFixture<ServidorFixture>
    {
        private static readonly RequisicaoPaginada Primeira = new RequisicaoPaginada { Pagina = 1, QuantidadeDeRegistros = 10 };
        /// <summary>
        /// Takes the days to the next Monday, 0 if today is one, and adds 14. From a Wednesday that
        /// is 5 + 14 = 19 days, so the date is always a Monday 14 to 20 days ahead. That is a
        /// different day from the Monday one week ahead read in CatalogoTests.
        /// </summary>
        private static readonly DateTime Segunda = DateTime.Today.AddDays(((int)DayOfWeek.Monday - (int)DateTime.Today.DayOfWeek + 7) % 7 + 14);

        /// <summary>
        /// Logs in the first test user and stores the token in the static session, which the later
        /// client calls use.
        /// </summary>
        private static async Task Entrar() => await Sessao.Login(await new oAuthClient().EfetuarLogin("ana@exemplo.com.br", "segredo1"));

        [Fact]
        public async Task Agendamento_MarcaRemarcaListaECancela()
        {
            await Entrar();
            var cliente = new AgendamentosApiClient();
            var estabelecimento = new DadosDoEstabelecimentoModel { Id = 1, Nome = "Salão Bela Vista" };
            var modelo = AgendamentoModel.CriarAgendamentoPorEstabelecimento(101, estabelecimento);
            modelo.DefinirDataDoAgendamento(Segunda);
            // Single asserts that exactly one professional is free that day for service 101.
            var livre = (await new ServicosApiClient().ObterProfissionaisEHorariosDisponiveis(101, Segunda, null)).Single();
            // Books the third slot, index 2, which leaves index 3 free for the reschedule below.
            modelo.DefinirIdProfissionalEHorario(livre.Id, livre.Horarios[2]);
            modelo.DefinirComentarios("Pontas apenas");

            var status = await cliente.SalvarNovoAgendamento(modelo, 0);
            Assert.Equal((int)AgendamentoStatusEnum.Confirmado, status.Id);
            Assert.True(status.InformacoesDePagamento.PermitePagarOnline);
            // Saving the same model again targets the slot just taken, so the server rejects it
            // with a message saying the slot is no longer available.
            var ocupado = await Assert.ThrowsAsync<ValidationException>(() => cliente.SalvarNovoAgendamento(modelo, 0));
            Assert.Contains("não está mais disponível", ocupado.Erros.Single().Mensagem);

            var remarcar = AgendamentoModel.CriarReagendamento(status.IdAgendamento, 101, estabelecimento, new DadosDoProfissionalModel { Id = livre.Id },
                new DadosDoReagendamentoModel { Hora = livre.Horarios[2], IdProfissional = livre.Id, Comentarios = "Pontas apenas" });
            remarcar.DefinirIdProfissionalEHorario(livre.Id, livre.Horarios[3]);
            await cliente.SalvarNovoAgendamento(remarcar, 0);

            var atuais = (await cliente.ObterAgendamentos(Primeira, false)).Registros.ToList();
            // The reschedule updates the existing booking rather than adding one. Its id appears
            // once, after ids 3 and 4, and the last record's date is the new slot.
            Assert.Equal(new[] { 3, 4, status.IdAgendamento }, atuais.Select(a => a.Id));
            Assert.Equal(livre.Horarios[3], atuais.Last().Data);
            Assert.Equal(new[] { 2, 1 }, (await cliente.ObterAgendamentos(Primeira, true)).Registros.Select(a => a.Id));
            Assert.Equal("Amanda", (await cliente.ObterAgendamentoPorId(status.IdAgendamento)).Registros.Single().Servicos.Single().Profissional.Nome);

            // Cancelling needs a reason, so an empty one is rejected. Giving a reason then yields
            // Cancelado, and cancelling again fails because the status no longer allows it.
            var semMotivo = await Assert.ThrowsAsync<ValidationException>(() => cliente.CancelarAgendamento(status.IdAgendamento, new AgendamentoCancelar()));
            Assert.Equal(Mensagens.Agendamentos.MotivoCancelamentoObrigatoria, semMotivo.Erros.Single().Mensagem);
            Assert.Equal((int)AgendamentoStatusEnum.Cancelado, (await cliente.CancelarAgendamento(status.IdAgendamento, new AgendamentoCancelar { Motivo = "Viagem" })).Id);
            var deNovo = await Assert.ThrowsAsync<ValidationException>(() => cliente.CancelarAgendamento(status.IdAgendamento, new AgendamentoCancelar { Motivo = "Viagem" }));
            Assert.Equal(Mensagens.Agendamentos.MensagemStatusIncorretoDuranteCancelamento, deNovo.Erros.Single().Mensagem);
        }

        [Fact]
        public async Task Pagamento_LeODevidoRecusaNoEnvelopeEPaga()
        {
            await Entrar();
            var filtro = new FiltroParaObterDadosDePagamentoDTO { IdAgendamento = 3 };
            var devido = await new AgendamentosApiClient().ObterDetalheServicosPorAgendamentos(filtro);
            Assert.True(devido.BeneficiosDisponiveis);
            // 31.5 is the total after discount, and 50 loyalty points are offered as a benefit.
            Assert.Equal(31.5m, devido.Valores.TotalComDesconto);
            Assert.Equal(50, devido.Beneficios.PontosNoProgramaDeFidelidade);

            var pagamento = new NovoPagamentoOnlineDTO { FiltroPagamento = filtro, IdCartao = 2, ValorTotal = 31.5m, AgendamentosSendoPago = new List<int> { 3 }, BeneficiosDisponiveis = true };
            // Card 2 is declined as expired. The failure comes back in the result, not as an
            // exception.
            var recusado = await new PagamentoOnlineApiClient().RealizarPagamentoOnline(pagamento);
            Assert.False(recusado.Resultado.PagamentoRealizado);
            Assert.Equal("Pagamento recusado: o cartão está vencido.", recusado.MensagemDeErro);
            pagamento.IdCartao = 1;
            pagamento.ValorTotal = 35;
            // Card 1 paying 35 instead of the 31.5 due is refused for the mismatch.
            Assert.Equal("O valor informado não confere com o valor devido.", (await new PagamentoOnlineApiClient().RealizarPagamentoOnline(pagamento)).MensagemDeErro);

            pagamento.ValorTotal = 31.5m;
            Assert.True((await new PagamentoOnlineApiClient().RealizarPagamentoOnline(pagamento)).Resultado.PagamentoRealizado);
            // Once paid, nothing remains due, so the same lookup now throws.
            var pago = await Assert.ThrowsAsync<ValidationException>(() => new AgendamentosApiClient().ObterDetalheServicosPorAgendamentos(filtro));
            Assert.Equal("Não há serviços a pagar.", pago.Message);
            // The balance of 200 equals the 150 read in the loyalty test plus the 50 points
            // offered above.
            Assert.Equal(200, (await new ProgramaDeFidelidadeApiClient().ObterEstabelecimentosComPontosGanhosDeFidelidade()).Single().SaldoDePontos);

            // Switches the static session to the second user, then asks what is due at
            // establishment 2 two days ahead. The request is refused because that establishment
            // takes no online payment.
            await Sessao.Login(await new oAuthClient().EfetuarLogin("bruno@exemplo.com.br", "segredo2"));
            var semPagamentoOnline = await Assert.ThrowsAsync<ValidationException>(() =>
                new AgendamentosApiClient().ObterDetalheServicosPorAgendamentos(new FiltroParaObterDadosDePagamentoDTO { IdEstabelecimento = 2, DataAgendamento = DateTime.Today.AddDays(2) }));
            Assert.Equal("Este estabelecimento não aceita pagamento online.", semPagamentoOnline.Message);
        }

        [Fact]
        public async Task Cartoes_CadastraListaRecusaInvalidoEExclui()
        {
            await Entrar();
            var cliente = new CartaoCreditoApiClient();
            // This number differs from the valid one below only in its last digit, and that fails
            // the card check.
            var invalido = await Assert.ThrowsAsync<ValidationException>(() => cliente.CadastrarCartaoDeCredito(new NovoCartaoDeCreditoDTO { Titular = "Ana", Numero = "5555 5555 5555 4445", Expiracao = "12/30", CVV = "123" }));
            Assert.Equal("O número do cartão não é válido.", invalido.Message);

            var cartao = await cliente.CadastrarCartaoDeCredito(new NovoCartaoDeCreditoDTO { Titular = "Ana Souza", Numero = "5555 5555 5555 4444", Expiracao = "12/30", CVV = "123" });
            Assert.Equal(BandeiraDoCartaoEnum.mastercard, cartao.Bandeira);
            Assert.Equal("4444", cartao.UltimosDigitos);
            // The new card is listed after the two existing ones, ids 1 and 2.
            Assert.Equal(new[] { 1, 2, cartao.IdCartao }, (await cliente.ObterCartoesDoUsuario()).Select(c => c.IdCartao));
            Assert.True(await cliente.ExcluirCartaoDeCredito(cartao.IdCartao));
            Assert.False(await cliente.ExcluirCartaoDeCredito(cartao.IdCartao));
        }

        [Fact]
        public async Task Fidelidade_SaldoHistoricoEItensParaResgate()
        {
            await Entrar();
            var cliente = new ProgramaDeFidelidadeApiClient();
            var estabelecimento = (await cliente.ObterEstabelecimentosComPontosGanhosDeFidelidade()).Single();
            // The balance is 150, and 80 of those points expire in 20 days.
            Assert.Equal(150, estabelecimento.SaldoDePontos);
            Assert.Equal(80, estabelecimento.PontosAExpirar.Pontos);
            Assert.Equal(20, estabelecimento.PontosAExpirar.Dias);
            Assert.Equal("Seg, Ter e Qua", estabelecimento.Disponibilidade.ObterTextoComDiasDaSemana());

            // The first call returns two history texts, and the call with 2 as its first argument
            // returns none.
            Assert.Equal(new[] { "Resgate: Shampoo 300 ml: 50 pontos", "Corte feminino: 80 pontos" }, (await cliente.ObterHistoricoDeMovimentacoesNoEstabelecimento(1, 1, 2)).Select(r => r.Texto));
            Assert.Empty(await cliente.ObterHistoricoDeMovimentacoesNoEstabelecimento(2, 1, 2));
            Assert.Equal(new[] { "Escova", "Hidratação" }, (await cliente.ListarServicosQuePossuemResgateHabilitadoNoEstabelecimento(new FiltroResgateDeItensNoEstabelecimento { IdEstabelecimento = 1 })).Registros.Select(i => i.Descricao));
            Assert.Equal(150, (await cliente.ListarProdutosQuePossuemResgateHabilitadoNoEstabelecimento(new FiltroResgateDeItensNoEstabelecimento { IdEstabelecimento = 1 })).Registros.Single().PontosParaResgate);
            Assert.Empty((await cliente.ListarProdutosQuePossuemResgateHabilitadoNoEstabelecimento(new FiltroResgateDeItensNoEstabelecimento { IdEstabelecimento = 2 })).Registros);
        }
    }
}
