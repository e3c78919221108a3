using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.App.Home;
using Telbedex.Tellato.Droid.Util;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso.Atuais
{
    /// <summary>
    /// The "Atuais" tab: the appointments still to come, a page at a time.
    /// </summary>
    public class MeusCompromissosAtuaisFragment : Android.Support.V4.App.Fragment, IMeusCompromissosAtuaisFragment
    {
        private readonly ViewPager viewPager;
        private IMeusCompromissosAtuaisPresenter presenter;
        private ProgressDialog progressDialog;
        private View view;

        public MeusCompromissosAtuaisFragment(ViewPager viewPager)
        {
            this.viewPager = viewPager;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.fragment_meus_compromissos, container, false);
            view.FindViewById<Button>(Resource.Id.compromissos_carregar_mais).Click += (s, e) => presenter.RequisitarCompromissosAtuais();
            view.FindViewById<Button>(Resource.Id.compromissos_marcar_novo).Click += (s, e) => StartActivity(new Intent(Activity, typeof(HomeActivity)));
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            progressDialog = new ProgressDialog(Activity);
            view.FindViewById<LinearLayout>(Resource.Id.compromissos_lista).RemoveAllViews();
            presenter = new MeusCompromissosAtuaisPresenter(this);
            presenter.RequisitarCompromissosAtuais();
        }

        public void DevolverAgendamentos(List<Agendamentos.Agendamento> registros, int totalRegistros)
        {
            view.FindViewById<TextView>(Resource.Id.compromissos_vazio).Visibility = ViewStates.Gone;
            view.FindViewById<Button>(Resource.Id.compromissos_marcar_novo).Visibility = ViewStates.Gone;
            ListaDeCompromissos.Adicionar(this, view.FindViewById<LinearLayout>(Resource.Id.compromissos_lista), registros, true, presenter.ManterFavoritoDeProfissional, Pagar);
        }

        /// <summary>
        /// Opens the online payment of the appointment's day at its establishment.
        /// </summary>
        private void Pagar(Agendamentos.Agendamento agendamento)
        {
            var intent = new Intent(Activity, typeof(PagamentoOnline.PagamentoOnlineActivity));
            NavigateApp.PutExtra(intent, "MeusCompromissosActivity.Id_Estabelecimento", agendamento.Estabelecimento.Id.ToString());
            NavigateApp.PutExtra(intent, "MeusCompromissosActivity.Date", agendamento.Data.ToString("yyyy-MM-dd"));
            NavigateApp.ToFragmentIntent(this, intent);
        }

        public void ConstruirSemCompromissosAtuais()
        {
            view.FindViewById<TextView>(Resource.Id.compromissos_vazio).Text = Mensagens.MeusCompromissos.NenhumCompromissoAtualEncontrado;
            view.FindViewById<TextView>(Resource.Id.compromissos_vazio).Visibility = ViewStates.Visible;
            var marcarNovo = view.FindViewById<Button>(Resource.Id.compromissos_marcar_novo);
            marcarNovo.Text = Mensagens.MeusCompromissos.MarcarUmNovoServicoEmCompromissoAtual;
            marcarNovo.Visibility = ViewStates.Visible;
            RemoverLoadingPaginador();
        }

        public void ExibirMensagem(string nenhumCompromissoEncontradoPassado)
        {
            nenhumCompromissoEncontradoPassado.ToastShow();
        }

        public void ExibirLoad()
        {
            progressDialog.ConfigStartLoading();
        }

        public void OcultarLoad()
        {
            progressDialog.Dismiss();
        }

        public void RemoverLoadingPaginador()
        {
            view.FindViewById<Button>(Resource.Id.compromissos_carregar_mais).Visibility = ViewStates.Gone;
        }

        public void FecharActivity()
        {
            Activity.Finish();
        }
    }
}
