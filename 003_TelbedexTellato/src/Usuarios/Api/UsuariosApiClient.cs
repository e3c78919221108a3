/*
 * Registers a user with one JSON POST of NovoUsuario to the "usuarios" resource through the base
 * Executar wrapper. A 400 whose body holds a non-empty ErroDeValidacao list becomes a
 * ValidationException. Any other failure, including a 400 without such a list, falls through to
 * the single rethrow at the end of the catch, with its stack intact.
 */
using System.Threading.Tasks;
using Flurl.Http;
using Telbedex.Tellato.Api;
using System.Linq;

namespace Telbedex.Tellato.Usuarios.Api
{
    public class UsuariosApiClient : BaseApiClient, IUsuariosApiClient
	{
		public UsuariosApiClient() : base(null)
		{
		}

		protected override string ResourceName { get { return "usuarios"; } }

		public async Task CadastrarNovoUsuario(NovoUsuario novousuario)
		{
			try
			{
				await Executar (
					ResourceUrl.PostJsonAsync(novousuario)
					);
			}
			catch (Flurl.Http.FlurlHttpException ex)
			{
				if (ex.Call.HttpStatus != null)
				{
					if (ex.Call.HttpStatus.Value == System.Net.HttpStatusCode.BadRequest)
					{
						var errosDeValidacao = ex.GetResponseJson<System.Collections.Generic.List<ErroDeValidacao>>();

						if (errosDeValidacao != null && errosDeValidacao.Any())
						{
							throw new ValidationException(errosDeValidacao);
						}
					}
				}

				throw;
			}
		}
	}
}
