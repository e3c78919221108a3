using System.Threading.Tasks;

namespace Telbedex.Tellato.Usuarios.Api
{
	public interface IUsuariosApiClient
	{
		Task CadastrarNovoUsuario(NovoUsuario novoUsuario);
	}
}
