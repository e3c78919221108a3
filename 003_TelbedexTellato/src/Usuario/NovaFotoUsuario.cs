/*
 * Reply to a photo change, holding only the new photo URL.
 */
namespace Telbedex.Tellato.Usuario
{
	public class NovaFotoUsuario
	{
		public string UrlFoto { get; set; }
	}
}
