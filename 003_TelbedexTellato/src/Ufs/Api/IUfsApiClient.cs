/*
 * Declares asynchronous lookups of Ufs and of one Uf's cities.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Ufs.Api
{
    public interface IUfsApiClient
    {
        Task<IEnumerable<Uf>> ObterUfs();

        Task<PaginaDeCidades> ObterCidades(int idUf);
    }
}
