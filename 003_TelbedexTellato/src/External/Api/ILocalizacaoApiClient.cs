/*
 * Location lookups by CEP, free text or coordinates; the CEP and coordinate calls return one
 * result, and the two text calls return lists.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Telbedex.Tellato.External.Api
{
    public interface ILocalizacaoApiClient
    {
        Task<ResultadoBuscaLocalizacao> BuscarLocalizacaoPorCEP(string cep);

        Task<List<ResultadoBuscaLocalizacao>> BuscarLocalizacao(string texto);

        Task<ResultadoBuscaLocalizacao> BuscarPorCoordenadas(double latitude, double longitude);

        Task<List<ResultadoBuscaLocalizacao>> BuscarPorTexto(string texto);

        }
    }
