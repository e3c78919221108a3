using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.App.Home;
using Telbedex.Tellato.Droid.Util;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso.Passados
{
    /// <summary>
    /// The "Passados" tab: the appointments that are over, a page at a time.
    /// </summary>
    public class MeusCompromissosPassadosFragment : Android.Support.V4.App.Fragment, IMeusCompromissosPassadosFragment
    {
        private IMeusCompromissosPassadosPresenter presenter;
        private ProgressDialog progressDialog;
        private View view;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.fragment_meus_compromissos, container, false);
            view.FindViewById<Button>(Resource.Id.compromissos_carregar_mais).Click += (s, e) => presenter.RequisitarCompromissosPassados();
            view.FindViewById<Button>(Resource.Id.compromissos_marcar_novo).Click += (s, e) => StartActivity(new Intent(Activity, typeof(HomeActivity)));
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            progressDialog = new ProgressDialog(Activity);
            view.FindViewById<LinearLayout>(Resource.Id.compromissos_lista).RemoveAllViews();
            presenter = new MeusCompromissosPassadosPresenter(this);
            presenter.RequisitarCompromissosPassados();
        }

        public void DevolverAgendamentos(List<Agendamentos.Agendamento> registros, int totalRegistros)
        {
            view.FindViewById<TextView>(Resource.Id.compromissos_vazio).Visibility = ViewStates.Gone;
            view.FindViewById<Button>(Resource.Id.compromissos_marcar_novo).Visibility = ViewStates.Gone;
            ListaDeCompromissos.Adicionar(this, view.FindViewById<LinearLayout>(Resource.Id.compromissos_lista), registros, false, presenter.ManterFavoritoDeProfissional, null);
        }

        public void ConstruirSemCompromissosPassados()
        {
            view.FindViewById<TextView>(Resource.Id.compromissos_vazio).Text = Mensagens.MeusCompromissos.NenhumCompromissoPassadoEncontrado;
            view.FindViewById<TextView>(Resource.Id.compromissos_vazio).Visibility = ViewStates.Visible;
            var marcarNovo = view.FindViewById<Button>(Resource.Id.compromissos_marcar_novo);
            marcarNovo.Text = Mensagens.MeusCompromissos.MarcarUmNovoServicoEmCompromissoPassado;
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
    }
}
