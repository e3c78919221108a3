/*
 * Returns all services synchronously as an ObterTodosOsServicosResponse.
 */
using Telbedex.Tellato.Pessoas.DTO;

namespace Telbedex.Tellato.Pessoas.Services
{
    public interface IServicoService
    {
        ObterTodosOsServicosResponse ObterTodosOsServicos();
    }
}
