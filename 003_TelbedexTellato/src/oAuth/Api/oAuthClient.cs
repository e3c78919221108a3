/*
 * Requests OAuth tokens with form-encoded POSTs that carry the app's client id and secret.
 * Password login and token refresh both go to the token endpoint, which is passed as the base
 * address with an empty resource name. External login posts to "externalLogin" under the default
 * API address instead. Each reply is read as a TokenResponse through Executar.
 */
using Flurl.Http;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.Core;
using Telbedex.Tellato.Properties;
using System;
using System.Threading.Tasks;

namespace Telbedex.Tellato.oAuth.Api
{
    /// <summary>
    /// Usado para passar parâmetros para api (/Token);
    /// </summary>
    public class oAuthClient : BaseApiClient, IoAuthClient
    {
        public oAuthClient() : base(Resources.TokenEndpoint)
        {
        }

        protected override string ResourceName
        {
            get { return string.Empty; }
        }


        /// <summary>
        /// Retorna o Token de Acesso
        /// </summary>
        public async Task<TokenResponse> AtualizarToken(string refreshToken)
        {
            // Flurl turns the property names of the anonymous object into form fields exactly as
            // written, which is why they are in snake_case.
            return await Executar(ResourceUrl.PostUrlEncodedAsync(new
            {
                grant_type = "refresh_token",
                client_id = Resources.oAuthClientId,
                client_secret = Resources.oAuthSecret,
                refresh_token = refreshToken
            }).ReceiveJson<TokenResponse>());
        }


        /// <summary>
        /// Retorna o Token de Acesso
        /// </summary>
        public async Task<TokenResponse> EfetuarLogin(string username, string password)
        {
            return await Executar(ResourceUrl.PostUrlEncodedAsync(new
            {
                grant_type = "password",
                client_id = Resources.oAuthClientId,
                client_secret = Resources.oAuthSecret,
                username = username,
                password = password
            }).ReceiveJson<TokenResponse>());
        }


        /// <summary>
        /// Retorna o Token de Acesso
        /// </summary>
        public async Task<TokenResponse> EfetuarLoginComTokenExterno(string provider, string token)
        {
            var baseUrl = new Flurl.Url(Resources.DefaultBaseAddress);

            // Unlike the other two requests, this one is built from DefaultBaseAddress rather than
            // ResourceUrl and sends no grant_type.
            return await Executar(baseUrl.AppendPathSegment("externalLogin").PostUrlEncodedAsync(new
            {
                client_id = Resources.oAuthClientId,
                client_secret = Resources.oAuthSecret,
                provider = provider,
                token = token
            }).ReceiveJson<TokenResponse>());
        }
    }
}
