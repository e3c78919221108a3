/*
 * Shows the notification step of the tutorial as a full-screen portrait screen. Both its skip and
 * continue buttons open the location step with the same fade, so the two choices lead to the same
 * place. The system back key is ignored.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.App.Tutorial.Localizacao;
using Telbedex.Tellato.Droid.Util;

namespace Telbedex.Tellato.Droid.App.Tutorial.Notificacao {
    [Activity(Label = "Studio Aurora", MainLauncher = false, Icon = "@drawable/ic_tellato", LaunchMode = Android.Content.PM.LaunchMode.SingleTop, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class TutorialNotificacaoActivity : BaseActivity {

        protected override int LayoutResource => Resource.Layout.fragment_tutorial_notificacao;

        public override void OnBackPressed() {
            // Não permite voltar ao pressionar voltar nativo.
        }

        protected override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);
            Window.AddFlags(WindowManagerFlags.Fullscreen);
            // KeepScreenOn holds the display awake only while this window is visible; Fullscreen
            // hides the status bar.
            Window.AddFlags(WindowManagerFlags.KeepScreenOn);

            var layoutTutorial = FindViewById<View>(Resource.Id.layout_tutorial_notificacao);
            var buttonFuncionalidadesDoAppVoltar = FindViewById<View>(Resource.Id.button_tutorial_pular);
            var buttonFuncionalidadesDoAppContinuar = FindViewById<View>(Resource.Id.button_tutorial_continuar);

            buttonFuncionalidadesDoAppVoltar.Click -= (send, e) => { NavegarTutorialLocalizacao(); };
            buttonFuncionalidadesDoAppVoltar.Click += (send, e) => { NavegarTutorialLocalizacao(); };
            // Continue is wired to the same navigation as skip; this screen requests no permission
            // or setting.
            buttonFuncionalidadesDoAppContinuar.Click -= (send, e) => { NavegarTutorialLocalizacao(); };
            buttonFuncionalidadesDoAppContinuar.Click += (send, e) => { NavegarTutorialLocalizacao(); };

            // The content view is replaced by the root view found by id, so only that subtree of
            // the layout is displayed afterwards.
            SetContentView(layoutTutorial);
        }

        private void NavegarTutorialLocalizacao() {
            StartActivity(typeof(TutorialLocalizacaoActivity));
            OverridePendingTransition(Resource.Animation.quick_fade_in, Resource.Animation.quick_fade_out);
        }
    }
}
