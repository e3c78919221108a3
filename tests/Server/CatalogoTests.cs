/*
 * Reads the public catalogue from the test server and changes a user's favourites and reviews. The
 * catalogue covers establishment search by text, category, place and filters with paging,
 * establishment details, services and free slots, states, cities and geocoding. Searches rely on
 * the current place held in the static Localizacao singleton. The favourite and review tests log
 * in first through the static session. xUnit shares one ServidorFixture among the class's tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telbedex.Tellato;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.Api.Exceptions;
using Telbedex.Tellato.Enderecos;
using Telbedex.Tellato.Estabelecimentos;
using Telbedex.Tellato.Estabelecimentos.Api;
using Telbedex.Tellato.External.Api;
using Telbedex.Tellato.oAuth.Api;
using Telbedex.Tellato.Pessoas.DTO;
using Telbedex.Tellato.Pessoas.Services;
using Telbedex.Tellato.Profissionais.Api;
using Telbedex.Tellato.Servicos.Api;
using Telbedex.Tellato.Ufs.Api;
using Xunit;
using Sessao = Telbedex.Tellato.Usuario.Usuario;

namespace Tellato.Tests.Server
{
    public class CatalogoTests : IClassFixture<ServidorFixture>
    {
        private static readonly RequisicaoPaginada Primeira = new RequisicaoPaginada { Pagina = 1, QuantidadeDeRegistros = 10 };

        /// <summary>
        /// Returns only the ids of the first page unless another page is given, so assertions
        /// compare plain id lists in server order.
        /// </summary>
        private static async Task<List<int>> Pesquisar(FiltroPesquisaEstabelecimento filtro, RequisicaoPaginada paginacao = null) =>
            (await new EstabelecimentosApiClient().PesquisarEstabelecimentos(paginacao ?? Primeira, filtro)).Registros.Select(e => e.Id).ToList();

        private static async Task Entrar() => await Sessao.Login(await new oAuthClient().EfetuarLogin("ana@exemplo.com.br", "segredo1"));

        [Fact]
        public async Task Pesquisa_PorTextoCategoriaELocalComFiltrosEPaginas()
        {
            // Sets the current place that the place-based filters below search around. As a
            // current-position place it offers the radius keys 1 to 5 and 0.
            Localizacao.Current.Selecionar(-23.5629, -46.6544, "Avenida Paulista", TipoLocalizacao.Atual);

            Assert.Equal(new[] { 1, 3 }, await Pesquisar(FiltroPesquisaEstabelecimento.CriarFiltroPorTexto("manicure")));
            Assert.Equal(new[] { 2 }, await Pesquisar(FiltroPesquisaEstabelecimento.CriarFiltroPorTexto("barbearia central")));
            Assert.Equal(new[] { 2 }, await Pesquisar(FiltroPesquisaEstabelecimento.CriarFiltroPorCategoria(8)));

            var filtro = FiltroPesquisaEstabelecimento.CriarFiltroPorLocalSelecionado();
            // Radius key 2 finds establishments 1 and 2, and adding the online-payment filter
            // leaves only 1.
            filtro.AreaDeBusca = 2;
            Assert.Equal(new[] { 1, 2 }, await Pesquisar(filtro));
            filtro.SomenteComPagamentoOnline = true;
            Assert.Equal(new[] { 1 }, await Pesquisar(filtro));

            filtro = FiltroPesquisaEstabelecimento.CriarFiltroPorLocalSelecionado();
            filtro.SomenteComDesconto = true;
            filtro.PrecoFinal = 160;
            // With a discount filter and a top price of 160, three establishments match. Page 2
            // with a page size of 1 returns the second of them, id 3.
            var pagina = await new EstabelecimentosApiClient().PesquisarEstabelecimentos(new RequisicaoPaginada { Pagina = 2, QuantidadeDeRegistros = 1 }, filtro);
            Assert.Equal(3, pagina.TotalRegistros);
            Assert.Equal(3, pagina.Registros.Single().Id);
            // The record lists a single service.
            Assert.Equal(new[] { "Massagem relaxante" }, pagina.Registros.Single().Servicos.Select(s => s.Nome));

            filtro = FiltroPesquisaEstabelecimento.CriarFiltroPorLocalSelecionado();
            filtro.Facilidades.AddRange(new[] { 1, 3 });
            Assert.Equal(new[] { 1, 3 }, await Pesquisar(filtro));
        }

        [Fact]
        public async Task Estabelecimento_DetalhesEAusente()
        {
            var cliente = new EstabelecimentosApiClient();
            var estabelecimento = await cliente.ObterDadosDeEstabelecimento(1);
            Assert.Equal("Salão Bela Vista", estabelecimento.Nome);
            // An unknown id, 99, throws NotFoundException for both the details lookup and the
            // professionals lookup.
            await Assert.ThrowsAsync<NotFoundException>(() => cliente.ObterDadosDeEstabelecimento(99));
            await Assert.ThrowsAsync<NotFoundException>(() => cliente.ObterProfissionaisDeEstabelecimento(99));

            Assert.Equal(new[] { "Amanda", "Carol" }, (await cliente.ObterProfissionaisDeEstabelecimento(1)).Select(p => p.Nome));
            Assert.Equal(2, (await cliente.ObterFotosDeEstabelecimento(1, 300)).Count());
            Assert.Equal("Dia da noiva", (await cliente.ObterPacotesDeServicoDeEstabelecimento(1)).Single().Nome);
            Assert.Equal(new[] { "Cabelos", "Unhas" }, (await cliente.ObterServicosDeEstabelecimentoPorCategoria(1)).Select(c => c.Descricao));
            var informacoes = await cliente.ObterInformacoesAdicionaisDeEstabelecimento(1);
            Assert.Equal(new[] { "Wi-Fi", "Estacionamento", "Acessibilidade" }, informacoes.Facilidades);
            // The server's opening hours group into three rows: Sunday, Monday to Friday, and
            // Saturday.
            Assert.Equal(new[] { "Dom", "Seg a Sex", "Sáb" }, informacoes.ObterHorarioDeFuncionamentoPorDia().Select(h => h.TextoDias));
            Assert.Equal(4, (await cliente.ObterFacilidadesDeEstabelecimentos()).Count());
            Assert.Equal(2, (await cliente.ObterPromocoesDeEstabelecimentos()).Count());
            // Services of establishment 1 in category 3 total three records.
            var servicos = await cliente.PesquisarServicosDeEstabelecimento(1, Primeira, FiltroPesquisaEstabelecimento.CriarFiltroPorCategoria(3));
            Assert.Equal(3, servicos.TotalRegistros);

            // Goes through EstabelecimentoService rather than an API client to get the
            // professionals open for review at establishment 3.
            var paraAvaliacao = await new EstabelecimentoService().ObterProfissionaisParaAvaliacao(new ObterProfissionaisParaAvaliacaoRequest { IdEstabelecimento = 3 });
            Assert.Equal("Espaço Zen", paraAvaliacao.NomeEstabelecimento);
            Assert.Equal(new[] { 4, 5 }, paraAvaliacao.Profissionais.Select(p => p.Id));
        }

        [Fact]
        public async Task Favoritos_MarcaListaEDesmarca()
        {
            await Entrar();
            var cliente = new EstabelecimentosApiClient();
            // Marking 2 adds it after the existing favourites 1 and 3.
            await cliente.MarcarOuDesmarcarComoFavorito(2, true);
            var favoritos = (await cliente.ObterEstabelecimentosFavoritos(Primeira)).ToList();
            Assert.Equal(new[] { 1, 3, 2 }, favoritos.Select(f => f.Id));
            // Each favourite carries the last service done there.
            Assert.Equal("Corte feminino", favoritos[0].UltimoServicoRealizado.Nome);
            // Unmarking 1 removes it from the list and clears the Favorito flag on its details.
            await cliente.MarcarOuDesmarcarComoFavorito(1, false);
            Assert.Equal(new[] { 3, 2 }, (await cliente.ObterEstabelecimentosFavoritos(Primeira)).Select(f => f.Id));
            Assert.False((await cliente.ObterDadosDeEstabelecimento(1)).Favorito);

            var profissionais = new ProfissionaisApiClient();
            await profissionais.MarcarOuDesmarcarComoFavorito(6, true);
            // Favourite professionals are compared by idProfissionalEstabelecimento, and marking 6
            // adds it after 1.
            Assert.Equal(new[] { 1, 6 }, (await profissionais.ObterProfissionalFavorito(Primeira)).Select(p => p.idProfissionalEstabelecimento));
            Assert.Equal(new[] { "Cabelos", "Maquiagem", "Sobrancelhas" }, (await profissionais.ObterServicosDeProfissionalPorCategoria(6)).Select(c => c.Descricao));
        }

        [Fact]
        public async Task Avaliacoes_ListaSalvaERecusaInvalida()
        {
            await Entrar();
            var cliente = new EstabelecimentosApiClient();
            var pagina = await cliente.ObterAvaliacoesDeClientesDoEstabelecimento(1, Primeira);
            Assert.Equal(2, pagina.TotalRegistros);
            // Avaliado is false while this user has no review here, which agrees with the null
            // returned for their own review.
            Assert.False(pagina.Avaliado);
            Assert.Null(await cliente.ObterAvaliacaoDoClienteParaEstabelecimento(1));

            // A rating of 0 is rejected, and so is a rating of 4 for establishment 5.
            await Assert.ThrowsAsync<ValidationException>(() => cliente.SalvarAvaliacaoParaEstabelecimento(1, new NovaAvaliacaoDeEstabelecimento { Avaliacao = 0 }));
            await Assert.ThrowsAsync<ValidationException>(() => cliente.SalvarAvaliacaoParaEstabelecimento(5, new NovaAvaliacaoDeEstabelecimento { Avaliacao = 4 }));
            await cliente.SalvarAvaliacaoParaEstabelecimento(1, new NovaAvaliacaoDeEstabelecimento { Avaliacao = 3, TextoAvaliacao = "Demorou" });

            pagina = await cliente.ObterAvaliacoesDeClientesDoEstabelecimento(1, Primeira);
            // After saving, Avaliado turns true and the new text is the first record.
            Assert.True(pagina.Avaliado);
            Assert.Equal("Demorou", pagina.Registros.First().TextoAvaliacao);
            Assert.Equal(3, (await cliente.ObterAvaliacaoDoClienteParaEstabelecimento(1)).Avaliacao);
            // The star total for establishment 1 reads 4 once the rating of 3 is saved.
            Assert.Equal(4, (await cliente.ObterDadosDeEstabelecimento(1)).TotalEstrelas);

            // A list holding 2 yields one professional for establishment 3, while a list holding 1
            // is rejected.
            var paraAvaliar = await cliente.ObterInformacoesParaAvaliacao(3, new List<int> { 2 });
            Assert.Equal("Fernanda", paraAvaliar.ListaProfissionalEstabelecimento.Single().Nome);
            await Assert.ThrowsAsync<ValidationException>(() => cliente.ObterInformacoesParaAvaliacao(3, new List<int> { 1 }));
        }

        [Fact]
        public async Task Servicos_CategoriasDetalhesEHorariosLivres()
        {
            var cliente = new ServicosApiClient();
            Assert.Equal(8, (await cliente.ObterCategoriasParaBusca()).Count);

            // Service 102 with 2 as the second argument shows a 20 percent discount, and with 3 it
            // is rejected.
            var detalhe = await cliente.ObterDetalhesDeUmServicoEstabelecimento(102, 2);
            Assert.Equal(20, detalhe.PercentualDesconto);
            await Assert.ThrowsAsync<ValidationException>(() => cliente.ObterDetalhesDeUmServicoEstabelecimento(102, 3));

            // Next Monday, 7 to 13 days ahead: the days to the next Monday, 0 when today is
            // Monday, plus 7. From a Friday that is 3 + 7 = 10 days.
            var segunda = DateTime.Today.AddDays(((int)DayOfWeek.Monday - (int)DateTime.Today.DayOfWeek + 7) % 7 + 7);
            var profissionais = (await cliente.ObterProfissionaisEHorariosDisponiveis(101, segunda, null)).Single();
            Assert.Equal("Amanda", profissionais.Nome);
            // Slots run from 9:00 to 18:00 that day for the single free professional.
            Assert.Equal(segunda.AddHours(9), profissionais.Horarios.First());
            Assert.Equal(segunda.AddHours(18), profissionais.Horarios.Last());
            // The Sunday before that Monday throws NotFoundException.
            await Assert.ThrowsAsync<NotFoundException>(() => cliente.ObterProfissionaisEHorariosDisponiveis(101, segunda.AddDays(-1), null));
        }

        [Fact]
        public async Task Lugares_UfsCidadesGeocodificacaoCepETexto()
        {
            var ufs = new UfsApiClient();
            // States come back in alphabetical order.
            Assert.Equal(new[] { "MG", "RJ", "SP" }, (await ufs.ObterUfs()).Select(u => u.Sigla));
            Assert.Equal(new[] { "Campinas", "São Paulo" }, (await ufs.ObterCidades(35)).Registros.Select(c => c.Nome));

            var localizacao = new LocalizacaoApiClient();
            Assert.Equal(-19.9167, (await localizacao.BuscarLocalizacao("Belo Horizonte, MG")).First().Latitude);
            var cep = await localizacao.BuscarLocalizacaoPorCEP("01310100");
            Assert.StartsWith("Avenida Paulista, 1000", cep.Nome);
            // An unknown postal code returns null rather than throwing.
            Assert.Null(await localizacao.BuscarLocalizacaoPorCEP("99999999"));
            Assert.Equal(-23.5540, (await localizacao.BuscarPorTexto("rua augusta")).Single().Latitude);
            Assert.StartsWith("Rua Vergueiro", (await localizacao.BuscarPorCoordenadas(-23.588, -46.638)).Nome);
        }
    }
}
