using System.Threading.Tasks;

namespace Telbedex.Tellato.App.Api
{
    /// <summary>
    /// Fetches app-wide data from the server.
    /// </summary>
    public partial interface IAppApiClient
    {
    }
}
