/*
 * Declares asynchronous operations on professionals: listing a professional's services grouped by
 * category, setting or clearing a favourite, and fetching favourites page by page.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Telbedex.Tellato.Estabelecimentos;

namespace Telbedex.Tellato.Profissionais.Api
{
    public interface IProfissionaisApiClient
    {
        Task<IEnumerable<CategoriaServicoEstabelecimento>> ObterServicosDeProfissionalPorCategoria(int idProfissional);
        /// <summary>
        /// favorito chooses between marking and unmarking.
        /// </summary>
        Task MarcarOuDesmarcarComoFavorito(int idProfissionalEstabelecimento, bool favorito);
        Task<IEnumerable<ProfissionalEstabelecimentoEDadosDoEstabelecimento>> ObterProfissionalFavorito(RequisicaoPaginada paginacao);
    }
}
