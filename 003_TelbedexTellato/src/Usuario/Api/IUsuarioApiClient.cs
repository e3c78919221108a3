using System.Threading.Tasks;

namespace Telbedex.Tellato.Usuario.Api
{
    /// <summary>
    /// Calls against the "usuario" resource for the signed-in user.
    /// </summary>
    public partial interface IUsuarioApiClient
	{
    }
}
