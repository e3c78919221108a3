/*
 * Shows the online payment security screen, with a padlock icon, title and description filled in
 * from resources. The left button returns to the previous screen through the back handler. The
 * right button opens the cancellation policy screen with a fade. NoHistory keeps this activity out
 * of the back stack once the user leaves it, and unlike the other tutorial screens, the back key
 * is not overridden here.
 */
using System;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.App.Tutorial.Calendario;
using Telbedex.Tellato.Droid.Util;

namespace Telbedex.Tellato.Droid.App.Tutorial.PagamentoOnline {
    [Activity(Label = "Studio Aurora", MainLauncher = false, Icon = "@drawable/ic_tellato", LaunchMode = Android.Content.PM.LaunchMode.SingleTop, NoHistory = true, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class TutorialPagamentoOnlineSegurancaActivity : BaseActivity {

        protected override int LayoutResource => Resource.Layout.fragment_tutorial_pagamento_online_seguranca;

        protected override void OnCreate(Bundle bundle) {
            base.OnCreate(bundle);
            Window.AddFlags(WindowManagerFlags.Fullscreen);
            Window.AddFlags(WindowManagerFlags.KeepScreenOn);

            FindViewById<ImageView>(Resource.Id.imageview_tutorial_pagamento_online_seguranca_icone).SetImageResource(Resource.Drawable.icon_cadeado);
            FindViewById<TextView>(Resource.Id.textview_tutorial_pagamento_online_seguranca_titulo).Text = GetString(Resource.String.tutorial_pagamento_online_seguranca_titulo);
            FindViewById<TextView>(Resource.Id.textview_tutorial_pagamento_online_seguranca_descricao).Text = GetString(Resource.String.tutorial_pagamento_online_seguranca_descricao);

            var buttonVoltar = FindViewById<Button>(Resource.Id.button_tutorial_pagamento_online_seguranca_esquerda);
            // Both side buttons are set visible and retitled in code, so their state and text in
            // the layout do not decide what is shown.
            buttonVoltar.Visibility = ViewStates.Visible;
            buttonVoltar.Text = GetString(Resource.String.tutorial_pagamento_online_seguranca_voltar_agendamento);
            // Named method handlers make the removal effective: -= detaches an earlier
            // subscription of the same method, so the handler stays attached only once even if
            // this code runs again on the same button.
            buttonVoltar.Click -= VoltarParaAgendamento;
            buttonVoltar.Click += VoltarParaAgendamento;

            var buttonCancelamento = FindViewById<Button>(Resource.Id.button_tutorial_pagamento_online_seguranca_direita);
            buttonCancelamento.Visibility = ViewStates.Visible;
            buttonCancelamento.Text = GetString(Resource.String.tutorial_pagamento_online_cancelamento_politica);
            buttonCancelamento.Click -= NavegarParaCancelamentoAte24Horas;
            buttonCancelamento.Click += NavegarParaCancelamentoAte24Horas;

            var layoutTutorial = FindViewById<View>(Resource.Id.layout_tutorial_pagamento_online_seguranca);
            SetContentView(layoutTutorial);
        }

        private void VoltarParaAgendamento(object sender, EventArgs e) {
            // This class does not override OnBackPressed, so the button follows the inherited back
            // behavior.
            OnBackPressed();
        }

        private void NavegarParaCancelamentoAte24Horas(object sender, EventArgs e) {
            StartActivity(typeof(TutorialPagamentoOnlineCancelamentoAte24HorasActivity));
            OverridePendingTransition(Resource.Animation.quick_fade_in, Resource.Animation.quick_fade_out);
        }
    }
}
