/*
 * Obtains a TokenResponse three ways: with a username and password, with a refresh token, or with
 * an external provider's token.
 */
using System.Threading.Tasks;

namespace Telbedex.Tellato.oAuth.Api
{
    public interface IoAuthClient
    {
        Task<TokenResponse> EfetuarLogin(string username, string password);
        Task<TokenResponse> AtualizarToken(string refreshToken);
        Task<TokenResponse> EfetuarLoginComTokenExterno(string provider, string token);
    }
}
