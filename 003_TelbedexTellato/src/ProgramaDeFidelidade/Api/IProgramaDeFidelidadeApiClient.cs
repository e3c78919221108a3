/*
 * Declares asynchronous loyalty-programme queries: establishments with earned points, a paged
 * movement history for one establishment, and the services or products whose redemption is
 * enabled.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Telbedex.Tellato.ProgramaDeFidelidade.DTO;
using Telbedex.Tellato.ProgramaDeFidelidade.Filtro;

namespace Telbedex.Tellato.ProgramaDeFidelidade.Api
{
    public interface IProgramaDeFidelidadeApiClient
    {
        Task<IEnumerable<EstabelecimentoComPontosFidelidade>> ObterEstabelecimentosComPontosGanhosDeFidelidade();
        Task<IEnumerable<RegistroHistoricoDeMovimentacao>> ObterHistoricoDeMovimentacoesNoEstabelecimento(int idEstabelecimento, int pagina, int quantidadeDeRegistros);
        /// <summary>
        /// Services and products share one filter type and one result type, so callers handle both
        /// lists alike.
        /// </summary>
        Task<ItensDoProgramaDeFidelidadeNoEstabelecimentoDTO> ListarServicosQuePossuemResgateHabilitadoNoEstabelecimento(FiltroResgateDeItensNoEstabelecimento filtro);
        Task<ItensDoProgramaDeFidelidadeNoEstabelecimentoDTO> ListarProdutosQuePossuemResgateHabilitadoNoEstabelecimento(FiltroResgateDeItensNoEstabelecimento filtro);
    }
}
