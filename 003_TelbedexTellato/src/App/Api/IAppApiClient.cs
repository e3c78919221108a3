using System.Threading.Tasks;
namespace Telbedex.Tellato.App.Api
{
    public partial interface IAppApiClient
    {
        /// <summary>
        /// Returns the app-level data, including any announcement.
        /// </summary>
        Task<DadosDoApp> ObterDadosDoApp();
    }
}
