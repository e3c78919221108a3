/*
 * Shows the favourite professionals tab as a list that grows one page at a time. Each resume
 * builds a new presenter, dialog and adapter, then asks for the first page. The end-of-list scroll
 * listener, shared with the places tab, calls OnScrolledToBottom, which shows the adapter's footer
 * spinner and asks the presenter for the next page. The presenter reports back through the view
 * methods here. The check in each row sends its new state to FavoritarProfissional, which redraws
 * the row afterwards.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.App.Home.Favoritos.Lugares;
using Telbedex.Tellato.Droid.Extensions;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Estabelecimentos;

namespace Telbedex.Tellato.Droid.App.Home.Favoritos.Profissionais
{
    /// <summary>
    /// Favourite professionals tab: the list grows by pages as it is scrolled to its end, and a
    /// professional is unmarked by its check.
    /// </summary>
    public class ProfissionaisFavoritosFragment : Android.Support.V4.App.Fragment, IProfissionaisFavoritosFragment, LugaresFavoritosFragment.IScrollListener
    {
        private IProfissionaisFavoritosPresenter presenter;
        private ProgressDialog progressDialog;
        private ProfissionaisFavoritosAdapter adapter;
        /// <summary>
        /// The inflated layout, kept so later callbacks can find the list, the empty message and
        /// the recycler in it.
        /// </summary>
        private View view;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.favoritos_profissionais_content_layout, container, false);
            return view;
        }

        /// <summary>
        /// The list is loaded again from its first page on every resume.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            // A new presenter starts at page one with an empty list, and a new adapter follows
            // below, so the rows and the presenter's list start in step on every resume.
            presenter = new ProfissionaisFavoritosPresenter(this);
            progressDialog = new ProgressDialog(Activity);
            var recyclerView = view.FindViewById<RecyclerView>(Resource.Id.favoritos_profissionais_recycler_view);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            recyclerView.AddOnScrollListener(new LugaresFavoritosFragment.MyEndlessRecyclerViewScrollListener(this));
            adapter = new ProfissionaisFavoritosAdapter(this);
            recyclerView.SetAdapter(adapter);
            presenter.ObterProfissionaisFavoritosPaginado();
        }

        public void MontarProfissionaisFavoritosPaginado(List<ProfissionalEstabelecimentoEDadosDoEstabelecimento> listaProfissionaisFavoritos)
        {
            // Pages are appended in the order they arrive. The dialog opened for the first page is
            // closed here on every page.
            adapter.AddNewPage(listaProfissionaisFavoritos);
            FecharPopupCarregando();
        }

        public void AtualizarItemClicado(int position)
        {
            adapter.NotifyItemChanged(position);
        }

        public void RemoverLoadingPaginador()
        {
            adapter.RemoveLoadingIndicator();
        }

        public void ExibirMensagemDeNenhumProfissionalEncontrado(string nenhumProfissionalFavoritoEncontrado)
        {
            // The empty case is shown as a text view in the layout, not as a toast.
            var vazio = view.FindViewById<TextView>(Resource.Id.favoritos_profissionais_vazio);
            vazio.Text = nenhumProfissionalFavoritoEncontrado;
            vazio.Visibility = ViewStates.Visible;
        }

        public void OnScrolledToBottom()
        {
            // The footer spinner goes up first. If the list has already ended, the presenter's
            // call removes it again without a request.
            adapter.ShowLoadingIndicator();
            presenter.ObterProfissionaisFavoritosPaginado();
        }

        public bool EndlessScrollEnabled()
        {
            // No further page is asked for while the adapter reports a refresh in progress.
            return !adapter.IsRefreshing();
        }

        public void AbrirPopupCarregando()
        {
            progressDialog.ConfigStartLoading();
        }

        public void FecharPopupCarregando()
        {
            progressDialog.Dismiss();
        }

        public void ExibirAlertaDaApi(string mensagem)
        {
            // The dialog is closed first, since an alert can end the load of the first page.
            FecharPopupCarregando();
            mensagem.ToastShow(ToastLength.Short);
        }

        /// <summary>
        /// Each row: the professional's photo and name, the establishment, and the favourite check.
        /// </summary>
        private class ProfissionaisFavoritosAdapter : EndlessRecyclerViewAdapter<ProfissionalEstabelecimentoEDadosDoEstabelecimento, ProfissionaisFavoritosAdapter.Linha, ProfissionaisFavoritosAdapter.Linha>
        {
            private readonly ProfissionaisFavoritosFragment fragment;

            public ProfissionaisFavoritosAdapter(ProfissionaisFavoritosFragment fragment) : base(new List<ProfissionalEstabelecimentoEDadosDoEstabelecimento>(), fragment.Context)
            {
                this.fragment = fragment;
            }

            public override Linha OnCreateFooterViewHolder(ViewGroup parent, Linha reusableFooterHolder)
            {
                // A holder handed back for reuse is returned as it is. The paging layout is
                // inflated only when none is given.
                return reusableFooterHolder ?? new Linha(inflater.Inflate(Resource.Layout.favoritos_lugares_paginador, parent, false));
            }

            public override void OnBindFooterViewHolder(Linha holder, int position)
            {
                holder.ItemView.FindViewById<TextView>(Resource.Id.favoritos_lugares_textview_loading).Text = "Por favor, aguarde...";
            }

            public override Linha OnCreateDataViewHolder(ViewGroup parent, int viewType)
            {
                var linha = new Linha(inflater.Inflate(Resource.Layout.favoritos_profissional_card, parent, false));
                var favorito = linha.ItemView.FindViewById<CheckBox>(Resource.Id.favoritos_profissional_favorito);
                // The handler is attached once per holder and reads AdapterPosition at click time,
                // so it follows whichever row the holder shows after rebinding. The check's
                // Checked value at that moment is the state that is sent.
                favorito.Click += (s, e) => fragment.presenter.FavoritarProfissional(data[linha.AdapterPosition].idProfissionalEstabelecimento, favorito.Checked, linha.AdapterPosition);
                return linha;
            }

            public override void OnBindDataViewHolder(Linha holder, int position)
            {
                var profissional = data[position];
                holder.ItemView.FindViewById<ImageView>(Resource.Id.favoritos_profissional_foto).CarregarImagemDeUrl(profissional.UrlFoto, fragment.Context, Resource.Drawable.avatar_profissional);
                holder.ItemView.FindViewById<TextView>(Resource.Id.favoritos_profissional_nome).Text = profissional.Nome;
                holder.ItemView.FindViewById<TextView>(Resource.Id.favoritos_profissional_estabelecimento).Text = profissional.NomeEstabelecimento;
                // The check follows the item's Favorito. FavoritarProfissional updates that value
                // before asking for the row to be redrawn, so a failed call puts the old mark
                // back.
                holder.ItemView.FindViewById<CheckBox>(Resource.Id.favoritos_profissional_favorito).Checked = profissional.Favorito;
            }

            /// <summary>
            /// A bare holder: each bind looks the row's views up by id.
            /// </summary>
            public class Linha : RecyclerView.ViewHolder
            {
                public Linha(View itemView) : base(itemView)
                {
                }
            }
        }
    }
}
