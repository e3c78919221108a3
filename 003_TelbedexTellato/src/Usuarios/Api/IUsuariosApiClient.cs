using System.Threading.Tasks;

namespace Telbedex.Tellato.Usuarios.Api
{
	public partial interface IUsuariosApiClient
	{
	}
}
