/*
 * Middle page of the online-payment tutorial, about cancelling up to 24 hours. OnCreate fills the
 * shared tutorial layout with this page's image, title and text, and relabels its two buttons as
 * back and next. Back, from the button or the system back key, opens
 * TutorialPagamentoOnlineSegurancaActivity. Next opens the after-24-hours page. Each move sets its
 * own transition animations, and NoHistory keeps this page out of the back stack once the user
 * leaves it.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Text.Method;
using Android.Graphics;
using Telbedex.Tellato.Usuario;

namespace Telbedex.Tellato.Droid.App.Tutorial.PagamentoOnline
{

    [Activity(Label = "Estudio Exemplo",
               Icon = "@drawable/ic_tellato", MainLauncher = false,
               LaunchMode = LaunchMode.SingleTop,
               ScreenOrientation = ScreenOrientation.Portrait,
               NoHistory = true)]
    public class TutorialPagamentoOnlineCancelamentoAte24HorasActivity : BaseActivity
    {
        protected override int LayoutResource
        {
            get
            {
                return Resource.Layout.tutorial;
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            Window.AddFlags(WindowManagerFlags.Fullscreen);
            Window.AddFlags(WindowManagerFlags.KeepScreenOn);

            FindViewById<ImageView>(Resource.Id.botao_fechar).SetImageResource(Resource.Mipmap.titulo_cancelamento);
            FindViewById<TextView>(Resource.Id.tutorial_titulo).Text = GetString(Resource.String.cancelamento_ate_24_horas);
            FindViewById<TextView>(Resource.Id.tutorial_texto).Text = GetString(Resource.String.tutorialCancelamentoAte24Horas);

            Button botaoVoltar = FindViewById<Button>(Resource.Id.tutorial_pular);
            botaoVoltar.Visibility = ViewStates.Visible;
            botaoVoltar.Text = GetString(Resource.String.tutorialPagamentoVoltar);
            // Unsubscribing first keeps a single handler per button, even if OnCreate runs again
            // on the same view.
            botaoVoltar.Click -= VoltarParaSeguranca;
            botaoVoltar.Click += VoltarParaSeguranca;

            Button botaoProximo = FindViewById<Button>(Resource.Id.proximo);
            botaoProximo.Visibility = ViewStates.Visible;
            botaoProximo.Text = GetString(Resource.String.tutorialPagamentoProximo);
            botaoProximo.Click -= NavegarParaCancelamentoApos24Horas;
            botaoProximo.Click += NavegarParaCancelamentoApos24Horas;

            // The buttons and texts are set before this call; SetContentView then shows only this
            // sub-view of the inflated layout.
            View view = FindViewById<View>(Resource.Id.leiam_se_o_estabelecimento_opera_online);
            SetContentView(view);
        }

        public override void OnBackPressed()
        {
            // The system back key leads to the security page, the same as the back button.
            VoltarParaSeguranca(null, EventArgs.Empty);
        }

        private void VoltarParaSeguranca(Object sender, EventArgs e)
        {
            this.StartActivity(typeof(TutorialPagamentoOnlineSegurancaActivity));
            // Called right after StartActivity, so the animation pair applies to this switch.
            this.OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);
        }

        private void NavegarParaCancelamentoApos24Horas(Object sender, EventArgs e)
        {
            this.StartActivity(typeof(TutorialPagamentoOnlineCancelamentoApos24HorasActivity));
            // Forward uses slide_in_right with slide_out_right; the back path uses slide_in_left
            // with slide_out_right.
            this.OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_right);
        }
    }
}
