using System;
using Android.App;
using Android.Runtime;
using Telbedex.Tellato.Core;
using Telbedex.Tellato.Droid.Code.Core;
using Telbedex.Tellato.Droid.Code.Core.Repositories;
using Telbedex.Tellato.Droid.Code.Temas;
using Telbedex.Tellato.Enderecos;

namespace Telbedex.Tellato.Droid.App
{
    /// <summary>
    /// The app's process: it holds this build's theme and hands the core library the platform's
    /// settings storage, photo dimension and broadcasts at start.
    /// </summary>
    [Application(Label = "Estudio Exemplo", Icon = "@drawable/ic_tellato")]
    public class MainApplication : Application
    {
        public static ITema AppTheme { get; } = new TemaEstudioExemplo();

        /// <summary>
        /// Set when the first-run tour has just finished.
        /// </summary>
        public static bool FromTutorial { get; set; }

        public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            var settingsStorage = new SettingsStorage();
            TellatoApp.SettingsStorage = settingsStorage;
            TellatoApp.DimensaoBaseService = new DimensaoBaseService();
            TellatoApp.BroadcastService = new BroadcastService();
            LocaisRecentes.Current.SetRepository(settingsStorage);
        }
    }
}
