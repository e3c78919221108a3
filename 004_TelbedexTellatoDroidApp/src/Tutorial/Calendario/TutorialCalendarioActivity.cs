/*
 * Shows the calendar step, the closing screen of the tutorial. Back reopens the favorites step
 * with a left-indent fade, which marks a move backward. Continue records that the tutorial is
 * finished and hands over to the home screen. The system back key is ignored, so those two buttons
 * are the only ways out.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Telbedex.Tellato.Droid.App.Home;
using Telbedex.Tellato.Droid.App.Tutorial.Favoritos;
using Telbedex.Tellato.Droid.Code.Core.Repositories;
using Telbedex.Tellato.Droid.Util;

namespace Telbedex.Tellato.Droid.App.Tutorial.Calendario {
    [Activity(Label = "Studio Aurora", MainLauncher = false, Icon = "@drawable/ic_tellato", LaunchMode = Android.Content.PM.LaunchMode.SingleTop, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class TutorialCalendarioActivity : BaseActivity {

        protected override int LayoutResource => Resource.Layout.fragment_tutorial_calendario;

        public override void OnBackPressed() {
            // Não permite voltar ao pressionar voltar nativo.
        }

        protected override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);
            Window.AddFlags(WindowManagerFlags.Fullscreen);
            Window.AddFlags(WindowManagerFlags.KeepScreenOn);

            var layoutTutorial = FindViewById<View>(Resource.Id.layout_tutorial_calendario);
            var buttonCalendarioContinuar = FindViewById<View>(Resource.Id.button_tutorial_calendario_continuar);
            var buttonCalendarioVoltar = FindViewById<View>(Resource.Id.button_tutorial_voltar);

            buttonCalendarioVoltar.Click -= (send, e) => { NavegarTutorialFavoritos(); };
            buttonCalendarioVoltar.Click += (send, e) => { NavegarTutorialFavoritos(); };
            buttonCalendarioContinuar.Click -= (send, e) => { NavegarHome(); };
            buttonCalendarioContinuar.Click += (send, e) => { NavegarHome(); };

            SetContentView(layoutTutorial);
        }

        private void NavegarTutorialFavoritos() {
            StartActivity(typeof(TutorialFavoritosActivity));
            OverridePendingTransition(Resource.Animation.quick_fade_in_with_left_ident, Resource.Animation.quick_fade_out);
        }

        private void NavegarHome() {
            var settingsStorage = new SettingsStorage();
            // Stores true under AppDefaults.TutorialConcluido before leaving, so the completion
            // mark is written before the home screen starts.
            settingsStorage.Save(AppDefaults.TutorialConcluido, true);
            // Raises the static MainApplication.FromTutorial flag just before navigating, so it is
            // already true when the home screen is created.
            MainApplication.FromTutorial = true;
            // Passes this activity and a fresh HomeActivity instance to the navigation helper; the
            // generic arguments name the source and target types.
            NavigateApp.ActivityToActivity<TutorialCalendarioActivity, HomeActivity>(this, new HomeActivity());
        }
    }
}
