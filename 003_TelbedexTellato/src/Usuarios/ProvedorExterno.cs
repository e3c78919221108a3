/*
 * External account data attached to a sign-up: Codigo, IdExterno and Token.
 */
namespace Telbedex.Tellato.Usuarios
{
	public class ProvedorExterno
	{
		public string Codigo { get; set; }
		public string IdExterno { get; set; }
		public string Token { get; set; }
	}
}
