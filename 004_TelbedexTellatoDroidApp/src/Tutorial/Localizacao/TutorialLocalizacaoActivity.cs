/*
 * Shows the location step of the tutorial and asks for location access. Continue requests both
 * coarse and fine location with request code 0. When the result for that code arrives, the
 * scheduling step opens whether or not access was granted. The skip button opens the scheduling
 * step directly, and the system back key is ignored.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.App.Tutorial.Agendamento;
using Telbedex.Tellato.Droid.Util;

namespace Telbedex.Tellato.Droid.App.Tutorial.Localizacao {
    [Activity(Label = "Studio Aurora", MainLauncher = false, Icon = "@drawable/ic_tellato", LaunchMode = Android.Content.PM.LaunchMode.SingleTop, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class TutorialLocalizacaoActivity : BaseActivity {

        protected override int LayoutResource => Resource.Layout.fragment_tutorial_localizacao;

        public override void OnBackPressed() {
            // Não permite voltar ao pressionar voltar nativo.
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            // Only request code 0, the one used below, leads onward. grantResults is not read, so
            // the next step opens after a denial as well as after a grant.
            if (requestCode == 0) {
                NavegarTutorialAgendamento();
            }
        }

        protected override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);
            Window.AddFlags(WindowManagerFlags.Fullscreen);
            Window.AddFlags(WindowManagerFlags.KeepScreenOn);

            var layoutTutorial = FindViewById<View>(Resource.Id.layout_tutorial_localizacao);
            // The button found by the skip id moves forward to the scheduling step, the same
            // destination the permission result leads to.
            var buttonLocalizacaoVoltar = FindViewById<View>(Resource.Id.button_tutorial_pular);
            var buttonLocalizacaoContinuar = FindViewById<View>(Resource.Id.button_tutorial_continuar);

            // Any nonzero franchise id, positive or negative, swaps in the alternate location
            // description; zero keeps the layout's own text.
            if (MainApplication.AppTheme.IdFranquia != 0) {
                var textViewLocalizacaoDescricao = FindViewById<TextView>(Resource.Id.textview_tutorial_localizacao_descricao);
                textViewLocalizacaoDescricao?.SetText(Resource.String.tutorial_local_localizacao_descricao);
            }

            buttonLocalizacaoVoltar.Click -= (send, e) => { NavegarTutorialAgendamento(); };
            buttonLocalizacaoVoltar.Click += (send, e) => { NavegarTutorialAgendamento(); };
            buttonLocalizacaoContinuar.Click -= (send, e) => { PedirPermissaoLocalizacao(); };
            buttonLocalizacaoContinuar.Click += (send, e) => { PedirPermissaoLocalizacao(); };

            SetContentView(layoutTutorial);
        }

        private void PedirPermissaoLocalizacao() {
            string[] permissions = {
                Android.Manifest.Permission.AccessCoarseLocation,
                Android.Manifest.Permission.AccessFineLocation
            };
            // RequestPermissions is the activity method available from API level 23. The outcome
            // comes back asynchronously through OnRequestPermissionsResult, not from this call.
            RequestPermissions(permissions, 0);
        }

        private void NavegarTutorialAgendamento() {
            StartActivity(typeof(TutorialAgendamentoActivity));
            OverridePendingTransition(Resource.Animation.quick_fade_in, Resource.Animation.quick_fade_out);
        }
    }
}
