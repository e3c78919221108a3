/*
 * Gets professionals for an evaluation asynchronously, taking a request object and returning a
 * response object.
 */
using Telbedex.Tellato.Pessoas.DTO;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Pessoas.Services
{
    public interface IEstabelecimentoService
    {
        Task<ObterProfissionaisParaAvaliacaoResponse> ObterProfissionaisParaAvaliacao(ObterProfissionaisParaAvaliacaoRequest request);
    }
}
