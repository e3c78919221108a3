using System.Threading.Tasks;
using Telbedex.Tellato.Core;
using Telbedex.Tellato.oAuth;

namespace Telbedex.Tellato.Usuario
{
    /// <summary>
    /// The signed-in user's session: the token the API clients send, and the name and photo shown
    /// in the app. The token is kept in the app's settings, so a session survives a restart.
    /// </summary>
    public static class Usuario
    {
        private const string chaveToken = "TokenDoUsuario";
        private const string chaveNome = "NomeDoUsuario";
        private const string chaveUrlFoto = "UrlFotoDoUsuario";

        private static TokenResponse token;

        private static TokenResponse Token => token ?? (token = TellatoApp.SettingsStorage?.Get<TokenResponse>(chaveToken));

        internal static string AccessToken => Token?.AccessToken;

        public static bool Logado => !string.IsNullOrEmpty(AccessToken);

        public static string Nome => TellatoApp.SettingsStorage?.Get<string>(chaveNome);

        public static string UrlFoto => TellatoApp.SettingsStorage?.Get<string>(chaveUrlFoto);

        public static Task Login(TokenResponse tokenResponse)
        {
            token = tokenResponse;
            TellatoApp.SettingsStorage?.Save(chaveToken, tokenResponse);
            TellatoApp.BroadcastService?.DispararNotificacaoDeLoginOuLogout();
            return Task.CompletedTask;
        }

        public static void Logout()
        {
            token = null;
            TellatoApp.SettingsStorage?.Save<TokenResponse>(chaveToken, null);
            AtualizarNomeEhFotoDoUsuario(null, null);
            TellatoApp.BroadcastService?.DispararNotificacaoDeLoginOuLogout();
        }

        /// <summary>
        /// The user's information was loaded (or dropped): the app is told the user's data changed.
        /// </summary>
        public static void DefinirInformacoesDoUsuario(InformacoesDoUsuario informacoes)
        {
            TellatoApp.BroadcastService?.DispararNotificacaoDeAtualizacaoDosDadosDoUsuario();
        }

        public static void AtualizarNomeEhFotoDoUsuario(string nome, string urlFoto)
        {
            TellatoApp.SettingsStorage?.Save(chaveNome, nome);
            TellatoApp.SettingsStorage?.Save(chaveUrlFoto, urlFoto);
            TellatoApp.BroadcastService?.DispararNotificacaoDeAtualizacaoDosDadosDoUsuario();
        }
    }
}
