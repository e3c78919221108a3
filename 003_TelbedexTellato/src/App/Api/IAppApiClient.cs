/*
 * Contract for fetching the app's data; AppApiClient implements it over HTTP.
 */
using System.Threading.Tasks;
namespace Telbedex.Tellato.App.Api
{
    public interface IAppApiClient
    {
        Task<DadosDoApp> ObterDadosDoApp();
    }
}
