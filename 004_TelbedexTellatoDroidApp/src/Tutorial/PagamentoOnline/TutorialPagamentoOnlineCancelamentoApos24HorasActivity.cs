/*
 * Last page of the online-payment tutorial, about cancelling after 24 hours. OnCreate reuses the
 * shared tutorial layout, fills its image, title and text, and relabels its two buttons as back
 * and finish. Back, from the button or the system back key, starts the up-to-24-hours page again;
 * finish closes this activity. With NoHistory set in the attribute, the page does not stay in the
 * back stack once the user leaves it.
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
    public class TutorialPagamentoOnlineCancelamentoApos24HorasActivity : BaseActivity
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

            FindViewById<ImageView>(Resource.Id.botao_fechar).SetImageResource(Resource.Mipmap.titulo_cancelamento_apos_24_horas);
            FindViewById<TextView>(Resource.Id.tutorial_titulo).Text = GetString(Resource.String.cancelamento_apos_24_horas);
            FindViewById<TextView>(Resource.Id.tutorial_texto).Text = GetString(Resource.String.tutorialCancelamentoApos24Horas);

            Button botaoVoltar = FindViewById<Button>(Resource.Id.tutorial_pular);
            botaoVoltar.Visibility = ViewStates.Visible;
            botaoVoltar.Text = GetString(Resource.String.tutorialPagamentoVoltar);
            // Unsubscribing first keeps a single handler, even if OnCreate runs again on the same
            // button.
            botaoVoltar.Click -= VoltarParaCancelamentoAte24Horas;
            botaoVoltar.Click += VoltarParaCancelamentoAte24Horas;

            Button botaoConcluir = FindViewById<Button>(Resource.Id.proximo);
            botaoConcluir.Visibility = ViewStates.Visible;
            botaoConcluir.Text = GetString(Resource.String.tutorialPagamentoConcluir);
            botaoConcluir.Click -= FinalizarExibicaoDosTermosDeUso;
            botaoConcluir.Click += FinalizarExibicaoDosTermosDeUso;

            // All lookups and handlers are set up on the inflated tutorial layout first;
            // SetContentView then makes this one sub-view the whole content.
            View view = FindViewById<View>(Resource.Id.leiam_se_o_estabelecimento_opera_online);
            SetContentView(view);
        }

        public override void OnBackPressed()
        {
            // Back does not just finish this screen: it reopens the previous page, and NoHistory
            // then drops this one.
            VoltarParaCancelamentoAte24Horas(null, EventArgs.Empty);
        }

        private void VoltarParaCancelamentoAte24Horas(Object sender, EventArgs e)
        {
            this.StartActivity(typeof(TutorialPagamentoOnlineCancelamentoAte24HorasActivity));
            // Called right after StartActivity, which is when OverridePendingTransition applies
            // its animations to that switch.
            this.OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);
        }

        private void FinalizarExibicaoDosTermosDeUso(Object sender, EventArgs e)
        {
            // Only closes this screen; no completion state is stored here.
            this.Finish();
        }
    }
}
