/*
 * Exposes the access and refresh tokens, both set from a TokenResponse.
 */
namespace Telbedex.Tellato.oAuth.Api
{
	public interface ITokenProvider
	{
		string ObterToken();
		string ObterRefreshToken();
		void DefinirToken(TokenResponse tokenResponse);
	}
}
