/*
 * Base of the two appointment tabs. It inflates the list screen once. On each resume it builds a
 * new loading dialog, row adapter and presenter through IniciarPresenter, so the list starts again
 * from its first page. The presenter answers through DevolverAgendamentos, ExibirVazio, the load
 * calls and RemoverLoadingPaginador. Scrolling to the end shows the pager row and calls Requisitar
 * for the next page. Subclasses choose current or past through the flag passed to the constructor,
 * and supply the request, favourite and payment actions.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.App.Home;
using Telbedex.Tellato.Droid.App.Home.Favoritos.Lugares;
using Telbedex.Tellato.Droid.Util;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso
{
    /// <summary>
    /// What the two tabs share: the list filled a page at a time, the next page asked for when
    /// the list is scrolled to its end, the empty text with its way back to Home, and the load
    /// indicator.
    /// </summary>
    public abstract class AbaDeCompromissos : Android.Support.V4.App.Fragment, LugaresFavoritosFragment.IScrollListener
    {
        /// <summary>
        /// Handed to the row adapter: true for the current tab, where rows can show the pay button
        /// and open details marked as current.
        /// </summary>
        private readonly bool atuais;
        private ProgressDialog progressDialog;
        private View view;
        private ListaDeCompromissos lista;

        protected AbaDeCompromissos(bool atuais)
        {
            this.atuais = atuais;
        }

        /// <summary>A new presenter, then the first page.</summary>
        protected abstract void IniciarPresenter();

        protected abstract void Requisitar();

        protected abstract void Favoritar(Agendamentos.AgendamentoProfissional profissional);

        protected virtual void Pagar(Agendamentos.Agendamento agendamento)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.fragment_meus_compromissos, container, false);
            var recyclerView = view.FindViewById<RecyclerView>(Resource.Id.compromissos_lista);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            recyclerView.AddOnScrollListener(new LugaresFavoritosFragment.MyEndlessRecyclerViewScrollListener(this));
            // The empty-state button leads back to Home, so the user can book a new service.
            view.FindViewById<Button>(Resource.Id.compromissos_marcar_novo).Click += (s, e) => StartActivity(new Intent(Activity, typeof(HomeActivity)));
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            progressDialog = new ProgressDialog(Activity);
            // Rebuilt on every resume, so rows loaded before the screen left are dropped and the
            // next page requested is again the first one, from a new presenter.
            lista = new ListaDeCompromissos(this, atuais, Favoritar, Pagar);
            view.FindViewById<RecyclerView>(Resource.Id.compromissos_lista).SetAdapter(lista);
            IniciarPresenter();
        }

        public void DevolverAgendamentos(List<Agendamentos.Agendamento> registros, int totalRegistros)
        {
            // A page with rows means the list is not empty, so the empty text and its button are
            // hidden before the rows are appended.
            view.FindViewById<TextView>(Resource.Id.compromissos_vazio).Visibility = ViewStates.Gone;
            view.FindViewById<Button>(Resource.Id.compromissos_marcar_novo).Visibility = ViewStates.Gone;
            lista.AddNewPage(registros);
        }

        protected void ExibirVazio(string texto, string textoDoBotao)
        {
            view.FindViewById<TextView>(Resource.Id.compromissos_vazio).Text = texto;
            view.FindViewById<TextView>(Resource.Id.compromissos_vazio).Visibility = ViewStates.Visible;
            var marcarNovo = view.FindViewById<Button>(Resource.Id.compromissos_marcar_novo);
            marcarNovo.Text = textoDoBotao;
            marcarNovo.Visibility = ViewStates.Visible;
            // With nothing to list, the loading row at the end of the list is removed as well.
            RemoverLoadingPaginador();
        }

        public void ExibirMensagem(string mensagem)
        {
            mensagem.ToastShow();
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
            lista.RemoveLoadingIndicator();
        }

        public void OnScrolledToBottom()
        {
            // Shows the loading row first, then asks the subclass's presenter for the next page.
            lista.ShowLoadingIndicator();
            Requisitar();
        }

        public bool EndlessScrollEnabled()
        {
            // The scroll listener is told to ask for more only while the list does not report that
            // it is refreshing.
            return !lista.IsRefreshing();
        }
    }
}
