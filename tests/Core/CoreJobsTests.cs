/*
 * Checks client-side logic with no live server: card numbers, search filter counting and radius
 * options, opening-hour and weekday texts, the recent-places list, ride links, text helpers and
 * the query string of an establishment search. Most tests call static helpers or extension methods
 * directly. The recent-places and search tests set static singletons, and that state outlives each
 * test. The last test captures the outgoing request with Flurl's HttpTest instead of reaching a
 * server.
 */
using System.Collections.Generic;
using System.Linq;
using Flurl.Http.Testing;
using Telbedex.Tellato;
using Telbedex.Tellato.Core;
using Telbedex.Tellato.Core.Interfaces;
using Telbedex.Tellato.Enderecos;
using Telbedex.Tellato.Estabelecimentos;
using Telbedex.Tellato.Estabelecimentos.Api;
using Telbedex.Tellato.External.Services;
using Telbedex.Tellato.PagamentoOnline.Enums;
using Telbedex.Tellato.PagamentoOnline.Helpers;
using Telbedex.Tellato.ProgramaDeFidelidade.DTO;
using Telbedex.Tellato.ProgramaDeFidelidade.Extensions;
using Xunit;

namespace Tellato.Tests.Core
{
    public class CoreJobsTests
    {
        /// <summary>
        /// Stub for the app-wide dimension service that always returns 300, so the value the search
        /// code reads is fixed.
        /// </summary>
        public class DimensaoFixa : IDimensaoBaseService
        {
            public int ObterValor() => 300;
        }

        [Fact]
        public void NumeroDoCartao_ValidaEIdentificaBandeira()
        {
            var numero = ValidarNumeroCartao.NormalizeCardNumber("4111 1111-1111 1111");

            Assert.Equal("4111111111111111", numero);
            Assert.True(ValidarNumeroCartao.IsCardNumberValid(numero));
            // This number differs from the valid one only in its last digit, and the expected
            // results agree with the Luhn check digit.
            Assert.False(ValidarNumeroCartao.IsCardNumberValid("4111111111111112"));
            Assert.Equal(BandeiraDoCartaoEnum.visa, ValidarNumeroCartao.GetCardType(numero));
            Assert.Equal(BandeiraDoCartaoEnum.mastercard, ValidarNumeroCartao.GetCardType("5555555555554444"));
        }

        [Fact]
        public void Filtro_ContaFiltrosAplicadosEOfereceRaioPorTipoDeLocal()
        {
            var filtro = FiltroPesquisaEstabelecimento.CriarFiltroPorCategoria(2);
            Assert.Equal(0, filtro.NumeroDeFiltrosAplicados);

            filtro.Facilidades.AddRange(new[] { 1, 3 });
            filtro.SomenteComDesconto = true;
            filtro.PrecoInicial = 20;
            filtro.PrecoFinal = FiltroPesquisaEstabelecimento.ValorMaximoFaixaPreco;
            filtro.SomenteComPagamentoOnline = true;
            // Five properties are set but the count is four, so these settings do not each add
            // one. The category behind the filter adds nothing, as the zero above shows.
            Assert.Equal(4, filtro.NumeroDeFiltrosAplicados);

            // The keys differ by location type and each list ends in 0. A place found by postal
            // code offers 0 alone.
            Assert.Equal(new[] { 5, 10, 20, 30, 0 }, OpcoesDeAreaDeBusca.ParaTipoLocalizacao(TipoLocalizacao.Cidade).Select(x => x.Key));
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 0 }, OpcoesDeAreaDeBusca.ParaTipoLocalizacao(TipoLocalizacao.Atual).Select(x => x.Key));
            Assert.Equal(new[] { 0 }, OpcoesDeAreaDeBusca.ParaTipoLocalizacao(TipoLocalizacao.CEP).Select(x => x.Key));
        }

        [Fact]
        public void HorarioDeFuncionamento_AgrupaDiasVizinhosComMesmoHorario()
        {
            var informacoes = new InformacoesAdicionaisDeEstabelecimento();
            informacoes.HorariosDeFuncionamento.AddRange(new[]
            {
                new HorarioDeFuncionamento { DiaDaSemana = 2, HoraAbertura = "09:00:00", HoraFechamento = "18:00:00" },
                new HorarioDeFuncionamento { DiaDaSemana = 3, HoraAbertura = "09:00:00", HoraFechamento = "18:00:00" },
                new HorarioDeFuncionamento { DiaDaSemana = 4, HoraAbertura = "09:00:00", HoraFechamento = "18:00:00" },
                new HorarioDeFuncionamento { DiaDaSemana = 1 },
            });

            var porDia = informacoes.ObterHorarioDeFuncionamentoPorDia();

            // Days 2 to 4 share hours and merge into one row, and the hourless day 1 becomes a
            // separate closed Sunday row, giving two rows. The times lose their seconds and gain
            // an h.
            Assert.Equal(2, porDia.Count);
            Assert.Equal("Seg a Qua", porDia[0].TextoDias);
            Assert.Equal("09:00h às 18:00h", porDia[0].TextoHorario);
            Assert.Equal("Dom", porDia[1].TextoDias);
            Assert.Equal("Fechado", porDia[1].TextoHorario);
        }

        [Fact]
        public void DisponibilidadeDoProgramaDeFidelidade_NomeiaOsDias()
        {
            var disponibilidade = new DisponibilidadeDTO { SegundaFeira = true, QuartaFeira = true, Sabado = true };

            Assert.Equal("Seg, Qua e Sáb", disponibilidade.ObterTextoComDiasDaSemana());
        }

        [Fact]
        public void LocaisRecentes_MantemOsUltimosSemRepetirENoLimite()
        {
            // Gives the shared singleton a new, empty in-memory store before anything is added.
            LocaisRecentes.Current.SetRepository(new MemorySettingsStorage());
            foreach (var nome in new[] { "A", "B", "C", "D", "E", "F" })
                LocaisRecentes.Current.Adicionar(new LocalPesquisado(1, 2, nome, TipoLocalizacao.Cidade));
            LocaisRecentes.Current.Adicionar(new LocalPesquisado(1, 2, "c", TipoLocalizacao.Cidade));

            // The list is newest first and capped at five. After A to F it is F, E, D, C, B.
            // Adding c drops C, so names match regardless of case, and puts c in front.
            Assert.Equal(new[] { "c", "F", "E", "D", "B" }, LocaisRecentes.Current.Pesquisar().Select(x => x.TextoParaExibicao));

            // The index is zero-based, so 3 picks D, and the next line shows that the pick also
            // becomes the last searched place.
            Assert.Equal("D", LocaisRecentes.Current.Selecionar(3).TextoParaExibicao);
            Assert.Equal("D", LocaisRecentes.Current.UltimoLocalPesquisado().TextoParaExibicao);
        }

        [Fact]
        public void LinkDoUber_LevaAoDestino()
        {
            // The display name does not appear in the app link. Only the coordinates do, as
            // dropoff latitude and longitude.
            var link = new UberService().GerarLinkParaAplicativo("Salão", -23.5, -46.6);

            Assert.Equal("uber://?action=setPickup&client_id=uber-cliente-local&pickup=my_location&dropoff[latitude]=-23.5&dropoff[longitude]=-46.6", link);
            // With no coordinates and the final flag true, a web link is returned instead of the
            // app scheme.
            Assert.StartsWith("https://m.uber.com/ul/?action=setPickup", new UberService().GerarLinkParaAplicativo("Salão", null, null, true));
        }

        [Fact]
        public void TextosAuxiliares()
        {
            Assert.Equal("a, b e c", new[] { "a", "b", "c" }.TransformarEmStringUnica());
            // Duplicates and order are kept, and only the last separator becomes e.
            Assert.Equal("x, a, b e a", new[] { "x", "a", "b", "a" }.TransformarEmStringUnica());
            Assert.Equal("Maria", "maria".PrimeiraLetraMaiuscula());
            Assert.True("cliente@exemplo.com.br".IsValidEmail());
            Assert.False("cliente@".IsValidEmail());
        }

        [Fact]
        public async System.Threading.Tasks.Task PesquisaDeEstabelecimentos_EnviaTodasAsFacilidades()
        {
            TellatoApp.DimensaoBaseService = new DimensaoFixa();
            Localizacao.Current.Selecionar(-23.5, -46.6, "São Paulo", TipoLocalizacao.Cidade);
            var filtro = FiltroPesquisaEstabelecimento.CriarFiltroPorTexto("corte");
            filtro.Facilidades.AddRange(new[] { 3, 7, 9 });

            // HttpTest intercepts the Flurl call in this block and answers with an empty page, so
            // no server is contacted.
            using (var http = new HttpTest())
            {
                http.RespondWithJson(new PaginaDeEstabelecimentos { TotalRegistros = 0 });
                await new EstabelecimentosApiClient().PesquisarEstabelecimentos(new RequisicaoPaginada { Pagina = 1, QuantidadeDeRegistros = 10 }, filtro);

                var url = http.CallLog.Single().Request.RequestUri.ToString();
                // Each facility goes out as its own repeated query key, in list order.
                Assert.Contains("facilidades=3&facilidades=7&facilidades=9", url);
                Assert.StartsWith("http://127.0.0.1:5080/api/estabelecimentos?", url);
            }
        }
    }
}
