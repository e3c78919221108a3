/*
 * Shows the scheduling step of the tutorial as a full-screen portrait screen that keeps the
 * display on. Its only exit is the next button, which opens the favorites step with a fade. The
 * back button is hidden and the system back key is ignored.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Telbedex.Tellato.Droid.App.Tutorial.Favoritos;

namespace Telbedex.Tellato.Droid.App.Tutorial.Agendamento {
    [Activity(Label = "Studio Aurora", MainLauncher = false, Icon = "@drawable/ic_tellato", LaunchMode = Android.Content.PM.LaunchMode.SingleTop, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class TutorialAgendamentoActivity : BaseActivity {

        protected override int LayoutResource => Resource.Layout.fragment_tutorial_agendamento;

        public override void OnBackPressed() {
            // Não permite voltar ao pressionar voltar nativo.
        }

        protected override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);
            Window.AddFlags(WindowManagerFlags.Fullscreen);
            Window.AddFlags(WindowManagerFlags.KeepScreenOn);

            var layoutTutorial = FindViewById<View>(Resource.Id.layout_tutorial_agendamento);
            var buttonAgendamentoContinuar = FindViewById<View>(Resource.Id.button_tutorial_proximo);
            // Invisible rather than Gone, so the hidden back button still takes up its space and
            // the shared tutorial controls do not shift.
            FindViewById<View>(Resource.Id.button_tutorial_voltar).Visibility = ViewStates.Invisible;

            buttonAgendamentoContinuar.Click -= (send, e) => { NavegarTutorialFavoritos(); };
            buttonAgendamentoContinuar.Click += (send, e) => { NavegarTutorialFavoritos(); };

            SetContentView(layoutTutorial);
        }

        private void NavegarTutorialFavoritos() {
            StartActivity(typeof(TutorialFavoritosActivity));
            // Uses the plain fade pair for forward moves; the favorites screen returns here with
            // the left-indent fade instead.
            OverridePendingTransition(Resource.Animation.quick_fade_in, Resource.Animation.quick_fade_out);
        }
    }
}
