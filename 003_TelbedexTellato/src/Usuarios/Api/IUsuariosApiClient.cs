/*
 * Contract for registering a new user account; UsuariosApiClient implements it.
 */
using System.Threading.Tasks;

namespace Telbedex.Tellato.Usuarios.Api
{
	public interface IUsuariosApiClient
	{
		Task CadastrarNovoUsuario(NovoUsuario novoUsuario);
	}
}
