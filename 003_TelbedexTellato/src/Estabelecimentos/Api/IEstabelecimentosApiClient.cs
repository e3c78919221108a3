/*
 * Contract for establishment calls: searching establishments and their services, favourites,
 * details, photos, professionals, packages, promotions and reviews. Paged calls take a
 * RequisicaoPaginada, most others are keyed by the establishment id, and the favourite and
 * review-saving calls return no result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Estabelecimentos.Api
{
    public interface IEstabelecimentosApiClient
    {
        Task<PaginaDeEstabelecimentos> PesquisarEstabelecimentos(RequisicaoPaginada paginacao, FiltroPesquisaEstabelecimento filtro);

        /// <summary>
        /// Takes the establishment id together with the same filter type that the establishment
        /// search uses.
        /// </summary>
        Task<PaginaDeServicos> PesquisarServicosDeEstabelecimento(int idEstabelecimento, RequisicaoPaginada paginacao, FiltroPesquisaEstabelecimento filtro);

        Task<IEnumerable<Facilidade>> ObterFacilidadesDeEstabelecimentos();

        /// <summary>
        /// The boolean marcar chooses between marking and unmarking in a single call.
        /// </summary>
        Task MarcarOuDesmarcarComoFavorito(int idEstabelecimento, bool marcar);

        Task<Estabelecimento> ObterDadosDeEstabelecimento(int idEstabelecimento);

        Task<IEnumerable<CategoriaServicoEstabelecimento>> ObterServicosDeEstabelecimentoPorCategoria(int idEstabelecimento);

        /// <summary>
        /// Takes an integer dimensaoBase in addition to the establishment id.
        /// </summary>
        Task<IEnumerable<FotoEstabelecimento>> ObterFotosDeEstabelecimento(int idEstabelecimento, int dimensaoBase);

        Task<IEnumerable<ProfissionalEstabelecimento>> ObterProfissionaisDeEstabelecimento(int idEstabelecimento);

        Task<IEnumerable<PacoteServicoEstabelecimento>> ObterPacotesDeServicoDeEstabelecimento(int idEstabelecimento);

        Task<InformacoesAdicionaisDeEstabelecimento> ObterInformacoesAdicionaisDeEstabelecimento(int idEstabelecimento);

        Task<IEnumerable<PromocaoEstabelecimento>> ObterPromocoesDeEstabelecimentos();

        /// <summary>
        /// Takes paging input but returns a plain enumerable rather than a page type.
        /// </summary>
        Task<IEnumerable<EstabelecimentoFavorito>> ObterEstabelecimentosFavoritos(RequisicaoPaginada paginacao);

        Task<PaginaDeAvaliacoesDeEstabelecimento> ObterAvaliacoesDeClientesDoEstabelecimento(int idEstabelecimento, RequisicaoPaginada paginacao);

        Task SalvarAvaliacaoParaEstabelecimento(int idEstabelecimento, NovaAvaliacaoDeEstabelecimento avaliacao);

        Task<AvaliacaoDoClienteParaEstabelecimento> ObterAvaliacaoDoClienteParaEstabelecimento(int idEstabelecimento);

        /// <summary>
        /// Takes a list of horario ids together with the establishment id.
        /// </summary>
        Task<DadosEstabelecimentoParaAvaliacaoPorAgendamento> ObterInformacoesParaAvaliacao(int idEstabelecimento, List<int> idsHorario);
    }
}
