/*
 * Boots the app on the device straight to Home, optionally logged in, and reads a view's text for
 * the test classes. Each test in these classes starts through IniciarNaHome, which first resets
 * the session and the device's permission state.
 */
using System.Threading.Tasks;
using Android.StandIn;
using Telbedex.Tellato.Droid.App;
using Telbedex.Tellato.Droid.Code.Core.Repositories;
using Telbedex.Tellato.oAuth.Api;
using Sessao = Telbedex.Tellato.Usuario.Usuario;

namespace Tellato.Tests.App
{
    /// <summary>The app started on the device stand-in, past its first-run tour.</summary>
    public static class Aparelho
    {
        /// <summary>
        /// The device starts twice. The first start follows the session and permission reset, and
        /// the tutorial flag and any login are written after it. The second start passes
        /// manterDados so the app launches with them kept. A null email skips login, and senha is
        /// then ignored. Wait blocks until both the token call and Login finish.
        /// </summary>
        public static void IniciarNaHome(string email = null, string senha = null)
        {
            Sessao.Logout();
            Dispositivo.PermissoesNegadas.Clear();
            Dispositivo.ConcederPermissoesPedidas = true;
            Dispositivo.Iniciar(typeof(MainApplication).Assembly);
            new SettingsStorage().Save(AppDefaults.TutorialConcluido, true);
            if (email != null)
                Task.Run(async () => await Sessao.Login(await new oAuthClient().EfetuarLogin(email, senha))).Wait();
            Dispositivo.Iniciar(typeof(MainApplication).Assembly, manterDados: true);
        }

        /// <summary>Picks an option of the current screen's menu.</summary>
        public static void Menu(int idDoMenu) => Dispositivo.EscolherOpcaoDoMenu(idDoMenu);

        /// <summary>
        /// Throws if the view isn't found, because the null cast leaves .Text to throw, and also
        /// throws if the view isn't a TextView. To check that a view is absent, use
        /// Dispositivo.Encontrar directly.
        /// </summary>
        public static string Texto(string idNome) => ((Android.Widget.TextView)Dispositivo.Encontrar(idNome)).Text;
    }
}
