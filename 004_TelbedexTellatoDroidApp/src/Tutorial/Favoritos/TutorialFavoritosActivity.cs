/*
 * Shows the favorites step in the middle of the tutorial. When the app theme carries a positive
 * establishment id, the subtitle and description switch to alternate strings before the layout is
 * shown. The back button reopens the scheduling step with a left-indent fade. The next button
 * opens the calendar step with a plain fade, and the system back key is ignored.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.App.Tutorial.Agendamento;
using Telbedex.Tellato.Droid.App.Tutorial.Calendario;
using Telbedex.Tellato.Droid.Util;

namespace Telbedex.Tellato.Droid.App.Tutorial.Favoritos {
    [Activity(Label = "Studio Aurora", MainLauncher = false, Icon = "@drawable/ic_tellato", LaunchMode = Android.Content.PM.LaunchMode.SingleTop, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class TutorialFavoritosActivity : BaseActivity {

        protected override int LayoutResource => Resource.Layout.fragment_tutorial_favoritos;

        public override void OnBackPressed() {
            // Não permite voltar ao pressionar voltar nativo.
        }

        protected override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);
            Window.AddFlags(WindowManagerFlags.Fullscreen);
            Window.AddFlags(WindowManagerFlags.KeepScreenOn);

            var layoutTutorial = FindViewById<View>(Resource.Id.layout_tutorial_favoritos);
            // In this screen the shared next button leads to the calendar step and the shared back
            // button leads to the scheduling step.
            var buttonFavoritosFechar = FindViewById<View>(Resource.Id.button_tutorial_proximo);
            var buttonFavoritosAgendamentos = FindViewById<View>(Resource.Id.button_tutorial_voltar);

            // Zero or a negative id keeps the layout's default texts; for example, an id of 5
            // selects the _alt strings.
            if (MainApplication.AppTheme.IdEstabelecimento > 0) {
                var textViewTutorialFavoritosTitulo = FindViewById<TextView>(Resource.Id.textview_tutorial_favoritos_subtitulo);
                var textViewTutorialFavoritosDescricao = FindViewById<TextView>(Resource.Id.textview_tutorial_favoritos_descricao);

                // The null-conditional calls quietly skip a text swap if the layout lacks that
                // view, instead of throwing.
                textViewTutorialFavoritosTitulo?.SetText(Resource.String.tutorial_favoritos_titulo_alt);
                textViewTutorialFavoritosDescricao?.SetText(Resource.String.tutorial_favoritos_descricao_alt);
            }

            buttonFavoritosAgendamentos.Click -= (send, e) => { NavegarTutorialAgendamentos(); };
            buttonFavoritosAgendamentos.Click += (send, e) => { NavegarTutorialAgendamentos(); };
            buttonFavoritosFechar.Click -= (send, e) => { NavegarTutorialCalendario(); };
            buttonFavoritosFechar.Click += (send, e) => { NavegarTutorialCalendario(); };

            SetContentView(layoutTutorial);
        }

        private void NavegarTutorialAgendamentos() {
            StartActivity(typeof(TutorialAgendamentoActivity));
            // The left-indent enter animation is used for backward moves in this tutorial, as the
            // calendar screen also does when returning here.
            OverridePendingTransition(Resource.Animation.quick_fade_in_with_left_ident, Resource.Animation.quick_fade_out);
        }

        private void NavegarTutorialCalendario() {
            StartActivity(typeof(TutorialCalendarioActivity));
            OverridePendingTransition(Resource.Animation.quick_fade_in, Resource.Animation.quick_fade_out);
        }
    }
}
