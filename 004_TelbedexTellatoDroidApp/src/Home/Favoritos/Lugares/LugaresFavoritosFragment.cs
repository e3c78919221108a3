/*
 * Shows the user's favourite places as a paged, endlessly scrolling list. It hands loading,
 * favouriting and paging to a presenter. On every resume it builds a fresh presenter, dialog,
 * adapter and scroll listener, and then requests a page. The scroll listener calls back into this
 * fragment at the bottom of the list. That shows the adapter's loading footer and asks the
 * presenter for the next page. Pages arrive through `MontarEstabelecimentosFavoritosPaginado`.
 * Adapter events lead either to the presenter (favouriting) or to another activity (place page,
 * rebooking).
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.App.Agendamento;
using Telbedex.Tellato.Droid.App.HotSite;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Estabelecimentos;
using Telbedex.Tellato.Agendamentos.Models;

namespace Telbedex.Tellato.Droid.App.Home.Favoritos.Lugares
{
	/// <summary>
	/// Implements its own nested `IScrollListener`, so the scroll listener can forward paging
	/// decisions back to this instance.
	/// </summary>
	public class LugaresFavoritosFragment : Android.Support.V4.App.Fragment, ILugaresFavoritosFragment, IBaseView, LugaresFavoritosFragment.IScrollListener
	{
		private ProgressDialog progressDialog;
		private View lugaresFavoritos;
		private ILugaresFavoritosPresenter _lugaresFavoritosPresenter;
		private LugarFavoritoRecyclerAdapter _lugarFavoritoRecyclerAdapter;
        /// <summary>
        /// Taken from the container in `OnCreateView`. The adapter is given its application
        /// context.
        /// </summary>
        private Context _context;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _context = container.Context;
            lugaresFavoritos = inflater.Inflate(Resource.Layout.favoritos_lugares_content_layout, container, false);

            return lugaresFavoritos;
        }

        /// <summary>
        /// This runs on every resume, not only the first. The list is rebuilt empty and reloaded,
        /// so returning from another screen shows fresh data from the presenter.
        /// </summary>
        public override void OnResume()
        {
            _lugaresFavoritosPresenter = new LugaresFavoritosPresenter(this);
            progressDialog = new ProgressDialog(Activity);

            ConstruirRecyclerView();
            _lugaresFavoritosPresenter.ObterEstabelecimentosFavoritosPaginado();

            base.OnResume();
        }

		/// <summary>
		/// A non-empty page is appended. An empty page means nothing more to load, so the loading
		/// footer is removed. In both cases the loading dialog is closed.
		/// </summary>
		public void MontarEstabelecimentosFavoritosPaginado(List<EstabelecimentoPesquisa> listaEstabelecimentosFavoritos)
		{
            if (listaEstabelecimentosFavoritos.Any())
            {
			    _lugarFavoritoRecyclerAdapter.AddNewPage(listaEstabelecimentosFavoritos);
            }
            else
            {
                RemoverLoadingPaginador();
            }

            FecharPopupCarregando();
		}

		private void ConstruirRecyclerView()
		{
			RecyclerView recyclerView = lugaresFavoritos.FindViewById<RecyclerView>(Resource.Id.favoritos_lugares_recycler_view);

			recyclerView.SetLayoutManager(new LinearLayoutManager(Context));
			recyclerView.HasFixedSize = true;
            // The listener forwards to `OnScrolledToBottom` and `EndlessScrollEnabled` on this
            // fragment.
            recyclerView.AddOnScrollListener(new MyEndlessRecyclerViewScrollListener(this));

            _lugarFavoritoRecyclerAdapter = new LugarFavoritoRecyclerAdapter(new List<EstabelecimentoPesquisa>(), _context.ApplicationContext);
			_lugarFavoritoRecyclerAdapter.OnClickNavegarParaOhHotSite += OnClickNavegarParaHotSite;
			_lugarFavoritoRecyclerAdapter.OnClickFavoritaEstabelecimento += OnClickFavoritarEstabelecimento;
            _lugarFavoritoRecyclerAdapter.OnClickRepetirAgendamento += OnClickRepetirAgendamento;
			recyclerView.SetAdapter(_lugarFavoritoRecyclerAdapter);
		}

		private void OnClickNavegarParaHotSite(object sender, int position)
		{
			// The adapter raises its events with the tapped place as sender, so the cast recovers
			// it.
			var estabelecimento = (EstabelecimentoPesquisa)sender;
            NavegarParaHotSiteActivity(estabelecimento);
		}

        private void OnClickRepetirAgendamento(object sender, int position)
        {
            if (sender != null)
            {
                var estabelecimento = (EstabelecimentoPesquisa)sender;

                // The repeat button is shown only when `UltimoServicoRealizado` is set, so this
                // access relies on that card state.
                var idServicoEstabelecimento = estabelecimento.UltimoServicoRealizado.Id;

                var dadosDoEstabelecimentoModel = new DadosDoEstabelecimentoModel
                {
                    Id = estabelecimento.Id,
                    Nome = estabelecimento.Nome,
                    Endereco = estabelecimento.Endereco
                };

                var dadosDoProfissionalModel = new DadosDoProfissionalModel
                {
                    Id = estabelecimento.UltimoServicoRealizado.IdProfissionalEstabelecimento,
                    Nome = estabelecimento.UltimoServicoRealizado.NomeProfissional
                };

                var intent = new Android.Content.Intent(Context, typeof(AgendamentoActivity));

                // Each extra key is prefixed with this fragment's type name. The service id is
                // sent as a string.
                NavigateApp.PutExtra(intent, $"{nameof(LugaresFavoritosFragment)}.IdServicoEstabelecimento", idServicoEstabelecimento.ToString());

                NavigateApp.PutExtra(intent, $"{nameof(LugaresFavoritosFragment)}.{nameof(DadosDoProfissionalModel)}", dadosDoProfissionalModel);

                NavigateApp.PutExtra(intent, $"{nameof(LugaresFavoritosFragment)}.{nameof(DadosDoEstabelecimentoModel)}", dadosDoEstabelecimentoModel);

                NavigateApp.ToFragmentIntent(this, intent);
            }
        }

        /// <summary>
        /// Opens the place's page with the place as an extra. A null place shows a short toast
        /// instead and does not navigate.
        /// </summary>
        private void NavegarParaHotSiteActivity(EstabelecimentoPesquisa estabelecimento)
        {
            var hotsiteActivity = new Android.Content.Intent(Context, typeof(HotSite.HotSiteActivity));

            if (estabelecimento != null)
            {
                NavigateApp.PutExtra(hotsiteActivity, "LugaresFavoritosFragment.EstabelecimentoPesquisado", estabelecimento);
                NavigateApp.ToFragmentIntent(this, hotsiteActivity);
                return;
            }

            Toast.MakeText(Context, "Estabelecimento pesquisado é inválido.", ToastLength.Short).Show();
		}

		private void OnClickFavoritarEstabelecimento(object sender, int position)
		{
			if (sender != null)
			{
				var estabelecimento = (EstabelecimentoPesquisa)sender;
				// Sends the inverse of the current flag, so a favourite place is asked to be
				// unfavourited. The position is passed on so the row can be updated or removed
				// later.
				bool favoritar = !estabelecimento.Favorito;

				_lugaresFavoritosPresenter.MarcarOuDesmarcarEstabelecimentoFavorito(estabelecimento.Id, favoritar, position);
			}
		}

		/// <summary>
		/// Removes the row by position through the adapter.
		/// </summary>
		public void RemoverEstabelecimento(int position)
		{
			_lugarFavoritoRecyclerAdapter.RemoveEstabelecimento(position);
		}

		/// <summary>
		/// Closes the loading dialog before the toast, so an error message is never hidden behind
		/// it.
		/// </summary>
		public void ExibirAlertaDaApi(string mensagem)
		{
            FecharPopupCarregando();
			DeviceApp.ToastShow(mensagem, ToastLength.Short);
        
        }

        public void AbrirPopupCarregando()
        {
            DeviceApp.ConfigStartLoading(progressDialog);
        }

        public void FecharPopupCarregando()
        {
            progressDialog.Dismiss();
        }

		/// <summary>
		/// Rebinding the row resets the checkbox from the model's `Favorito` flag and undoes any
		/// visual toggle the tap left.
		/// </summary>
		public void AtualizarCheckBox(int position)
		{
			_lugarFavoritoRecyclerAdapter.NotifyItemChanged(position);
		}

        /// <summary>
        /// Shows the footer before requesting, so the user sees loading while the next page is
        /// fetched.
        /// </summary>
        public void OnScrolledToBottom()
        {
            _lugarFavoritoRecyclerAdapter.ShowLoadingIndicator();
            _lugaresFavoritosPresenter.ObterEstabelecimentosFavoritosPaginado();
        }

        /// <summary>
        /// Paging is suppressed while the adapter reports it is refreshing. This keeps one request
        /// from being issued on top of another.
        /// </summary>
        public bool EndlessScrollEnabled()
        {
            return !_lugarFavoritoRecyclerAdapter.IsRefreshing();
        }

        public void RemoverLoadingPaginador()
        {
            _lugarFavoritoRecyclerAdapter.RemoveLoadingIndicator();
        }

        public interface IScrollListener
        {
            void OnScrolledToBottom();
            bool EndlessScrollEnabled();
        }

        /// <summary>
        /// Connects the base endless-scroll listener to an `IScrollListener`, so the paging logic
        /// stays in the fragment.
        /// </summary>
        public class MyEndlessRecyclerViewScrollListener : EndlessRecyclerViewScrollListener
        {
            private readonly IScrollListener _scrollListener;
            public MyEndlessRecyclerViewScrollListener(IScrollListener scrollListener)
            {
                _scrollListener = scrollListener;
            }

            public override void OnScrolledToBottom()
            {
                _scrollListener.OnScrolledToBottom();
            }

            public override bool EndlessScrollEnabled()
            {
                return _scrollListener.EndlessScrollEnabled();
            }
        }
    }
}
