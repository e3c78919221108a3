/*
 * Shows the establishments where the user holds loyalty points and serves as the view that
 * PontosDeFidelidadePresenter drives. OnCreate sets up the toolbar, a RecyclerView with an empty
 * adapter and the empty-state view, then asks the presenter to load the data. The presenter calls
 * back AbrirLoad, then MontarListaDeEstabelecimentosComPontos or ConstruirSemPontos, then
 * FecharLoad; on error it calls ExibirMensagem and FecharActivity. Tapping a row opens
 * TrocarPontosActivity and passes that establishment as an intent extra. The list and the
 * empty-state view are toggled so that only one of them is visible at a time.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Support.Design.Widget;
using Telbedex.Tellato.Droid.Util;
using Toolbar = Android.Support.V7.Widget.Toolbar;
using DividerItemDecoration = Telbedex.Tellato.Droid.Util.DividerItemDecoration;
using Telbedex.Tellato.Droid.App.Home;
using Telbedex.Tellato.ProgramaDeFidelidade.Api;
using Telbedex.Tellato.ProgramaDeFidelidade;
using Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade
{
    /// <summary>
    /// With SingleTop, a start request made while this activity is already on top reuses the
    /// existing instance instead of creating a new one, so OnCreate and the load do not run again
    /// in that case.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Label = "", LaunchMode = LaunchMode.SingleTop)]
    public class PontosDeFidelidadeActivity : BaseActivity, IPontosDeFidelidadeActivity
    {
        /// <summary>
        /// Created once in OnCreate and shared by AbrirLoad and FecharLoad, which must work on this
        /// same instance for the dialog to close.
        /// </summary>
        ProgressDialog progressDialog;
        IPontosDeFidelidadePresenter _ipontosDeFidelidadePresenter;
        PontosDeFidelidadeRecycleAdapter _recyclerAdapter;
        LinearLayout _viewSemPontos;
        CoordinatorLayout conteiner;
        protected override int LayoutResource => Resource.Layout.activity_pontos_de_fidelidade;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            progressDialog = new ProgressDialog(this);
            // The presenter exists before the adapter and views below are assigned, so it must not
            // call back yet; its callbacks use _recyclerAdapter and _viewSemPontos.
            _ipontosDeFidelidadePresenter = new PontosDeFidelidadePresenter(this);
            CriarToolbar();
            ConstruirRecyclerView();
            _viewSemPontos = FindViewById<LinearLayout>(Resource.Id.viewSemPontos);
            conteiner = FindViewById<CoordinatorLayout>(Resource.Id.container);
            // Loading starts last, after every field the presenter's callbacks touch has been
            // assigned.
            ObterEstabelecimentosComPontos();
        }

        void ObterEstabelecimentosComPontos()
        {
            // The returned task is not awaited, so OnCreate returns while the request is in flight
            // and the presenter reports back through this activity's interface methods.
            _ipontosDeFidelidadePresenter.ObterEstabelecimentosAsync();
        }

        void ConstruirRecyclerView()
        {
            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerView1);
            recyclerView.SetLayoutManager(new LinearLayoutManager(ApplicationContext));
            recyclerView.HasFixedSize = true;
            recyclerView.AddItemDecoration(new DividerItemDecoration(this));
            recyclerView.SetItemAnimator(new DefaultItemAnimator());
            // The adapter starts with an empty list so the RecyclerView has an adapter before any
            // data arrives. AddAll later replaces the list. It inflates rows with the application
            // context rather than the activity, so row layouts do not get the activity theme.
            this._recyclerAdapter = new PontosDeFidelidadeRecycleAdapter(new List<EstabelecimentoComPontosFidelidade>(), this.ApplicationContext, false);
            _recyclerAdapter.OnClickEstabelecimento += AcaoIrParaTrocarPontosActivity;
            recyclerView.SetAdapter(_recyclerAdapter);
        }

        void AcaoIrParaTrocarPontosActivity(object sender, int e)
        {
            // The adapter raises the event with the tapped EstabelecimentoComPontosFidelidade as
            // sender and its list position as e; only the sender is used here.
            var estabelecimentoComPontosFidelidade = (EstabelecimentoComPontosFidelidade)sender;
            var trocarPontosActivity = new Intent(this, typeof(TrocarPontosActivity));
            // This key must match the one TrocarPontosActivity reads in its own GetIntent method,
            // or the next screen gets no establishment.
            NavigateApp.PutExtra(trocarPontosActivity, "trocarPontosActivity.estabelecimento", estabelecimentoComPontosFidelidade);
            NavigateApp.ToIntent<PontosDeFidelidadeActivity, Intent>(this, trocarPontosActivity);
        }

        void CriarToolbar()
        {
            // toolbar and toolbarTitle are not declared in this class; this method assigns them
            // and sets the title only when the layout actually contains a toolbar.
            toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                toolbarTitle = toolbar.FindViewById<TextView>(Resource.Id.toolbarTitle);
                toolbarTitle.SetText(Resource.String.pontos_de_fidelidade_toolbar_titulo);
            }
        }
        void NavegarParaHome(object sender, EventArgs e)
        {
            var irPraHome = new Intent(this, typeof(HomeActivity));
            irPraHome.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
            StartActivity(irPraHome);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Any menu item, including the toolbar's up button, closes this screen and returns to
            // the previous one; returning true marks the item as handled.
            Finish();
            return true;
        }
        public void MontarListaDeEstabelecimentosComPontos(IEnumerable<EstabelecimentoComPontosFidelidade> estabelecimentos)
        {
            _recyclerAdapter.AddAll(estabelecimentos);
            // Runs after AddAll, so the list becomes visible already holding the new rows.
            ExibirOuOcultarViewSemComPontos(false);
        }
        public void ConstruirSemPontos()
        {
            ExibirOuOcultarViewSemComPontos(true);
        }

        public void AbrirLoad()
        {
            DeviceApp.ConfigStartLoading(progressDialog);
        }

        public void FecharLoad()
        {
            progressDialog.Dismiss();
        }
        /// <summary>
        /// true shows the empty-state view and hides the list; false does the reverse. The
        /// RecyclerView is looked up again here rather than kept in a field.
        /// </summary>
        private void ExibirOuOcultarViewSemComPontos(bool exibir)
        {
            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerView1);
            if (exibir)
            {
                // The empty-state button gets its click handler only on the path where the empty
                // view is shown.
                MapearBotaoRetornarParaHome();
                _viewSemPontos.Visibility = ViewStates.Visible;
                recyclerView.Visibility = ViewStates.Gone;
            }
            else
            {
                recyclerView.Visibility = ViewStates.Visible;
                _viewSemPontos.Visibility = ViewStates.Gone;
            }
        }
        private void MapearBotaoRetornarParaHome()
        {
            var button_navegar_para_agendamento = FindViewById<Button>(Resource.Id.button_navegar_para_agendamento);
            button_navegar_para_agendamento.Click += Button_navegar_para_agendamento_Click;
        }

        private void Button_navegar_para_agendamento_Click(object sender, EventArgs e)
        {
            NavigateApp.ActivityToActivity<PontosDeFidelidadeActivity, HomeActivity>(this, new HomeActivity());
        }

        public void FecharActivity()
        {
            Finish();
        }

        public void ExibirMensagem(string mensagem)
        {
            DeviceApp.ToastShow(mensagem, ToastLength.Short);
        }
    }
}
