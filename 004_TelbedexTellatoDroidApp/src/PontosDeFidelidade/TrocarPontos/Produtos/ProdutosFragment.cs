/*
 * Lists the rewards an establishment offers in its loyalty programme, with the ones the customer
 * can afford placed before the ones still out of reach. NewInstance puts the establishment in the
 * arguments, OnCreate reads back its id and points balance, OnCreateView inflates the layout, and
 * OnResume builds a new presenter and list and asks for the next page. Page numbers are kept here
 * rather than in the presenter: ObterProdutosPaginados and OnScrolledToBottom both advance pagina
 * before each request, and an empty page clears maisProdutos, which stops further requests. The
 * presenter answers through InserirProdutos, FecharLoad, ExibirMensagem and ConstruirSemPontos.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.ProgramaDeFidelidade;
using Telbedex.Tellato.ProgramaDeFidelidade.DTO;
using Telbedex.Tellato.Droid.Util;
using System.Collections.Generic;
using System.Linq;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Produtos
{
    public class ProdutosFragment : Android.Support.V4.App.Fragment, IProdutosFragment, ProdutosFragment.IScrollListener
    {       
        private IProdutosPresenter _iprodutosPresenter;
        private View produtosFragment;
        private RecyclerView _recyclerView;
        private LinearLayout _viewSemPontos;
        private ProgressBar progressBar;
        private ProdutosRecyclerAdapter _produtosRecyclerAdapter;
        private int _idEstabelecimento;
        /// <summary>
        /// Customer's balance at this establishment, compared with each item's PontosParaResgate to
        /// split pages, and passed to the adapter for row colours and texts.
        /// </summary>
        private int _pontosEstabelecimento;
        private int _totalDeRegistros;
        /// <summary>
        /// List handed to the adapter; it lives as long as the fragment, not just one resume.
        /// </summary>
        private List<ItemQueClientePodeResgatarDTO> _produtos = new List<ItemQueClientePodeResgatarDTO>();        
        /// <summary>
        /// Last page number requested; it is advanced before each request, so the first request
        /// asks for page 1.
        /// </summary>
        private int pagina = 0;  
        /// <summary>
        /// Cleared when a page comes back with no records; after that no more pages are requested.
        /// </summary>
        private bool maisProdutos = true;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Read back from the arguments, which a fragment recreated by the system keeps.
            var informacoesEstabelecimento = NavigateApp.GetArgument<EstabelecimentoComPontosFidelidade>(Arguments, "ARG_ESTABELECIMENTO");
            _idEstabelecimento = informacoesEstabelecimento.Id;
            _pontosEstabelecimento = informacoesEstabelecimento.SaldoDePontos;
        }

        public override void OnPause()
        {
            base.OnPause();
            // Null-conditional because the list is only looked up once OnResume has run.
            _recyclerView?.Dispose();                       
        }
              
        public override void OnResume()
        {
            base.OnResume();
            // A new presenter on each resume, while pagina and maisProdutos are fragment fields
            // and carry over, so the request that follows asks for the page after the last one
            // requested.
            _iprodutosPresenter = new ProdutosPresenter(this);

            ConstruirRecyclerView();
            ObterProdutosPaginados();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            produtosFragment = inflater.Inflate(Resource.Layout.fragmento_meus_descontos_pontos_de_fidelidade_produtoscatalogo, null);
            _viewSemPontos = produtosFragment.FindViewById<LinearLayout>(Resource.Id.pontos_de_fidelidade_view_sem_pontos);

            return produtosFragment;
        }

        private void ObterProdutosPaginados()
        {
            if (maisProdutos)
            {
                pagina = pagina + 1;
                _iprodutosPresenter.ObterProdutosPaginadosAsync(_idEstabelecimento, pagina);
            }                        
        }
               
        private void ConstruirRecyclerView()
        {
            _recyclerView = produtosFragment.FindViewById<RecyclerView>(Resource.Id.rcView_produtos);
            _recyclerView.SetLayoutManager(new LinearLayoutManager(this.Context));
            _recyclerView.HasFixedSize = true;
            _recyclerView.SetItemAnimator(new DefaultItemAnimator());
            _recyclerView.AddItemDecoration(new Util.DividerItemDecoration(Context));
            _recyclerView.AddOnScrollListener(new MyEndlessRecyclerViewScrollListener(this));

            // The adapter counts its rows from this same list.
            _produtosRecyclerAdapter = new ProdutosRecyclerAdapter(_produtos, Context, _pontosEstabelecimento);
            _recyclerView.SetAdapter(_produtosRecyclerAdapter);
        }

        /// <summary>
        /// The establishment goes into the arguments bundle, from which OnCreate takes the id and
        /// balance.
        /// </summary>
        internal static Android.Support.V4.App.Fragment NewInstance(EstabelecimentoComPontosFidelidade informacoesEstabelecimento)
        {            
            var produtos = new ProdutosFragment();
            var bundle = new Bundle();

            produtos._idEstabelecimento = informacoesEstabelecimento.Id;
            produtos._pontosEstabelecimento = informacoesEstabelecimento.SaldoDePontos;
            NavigateApp.PutArgument(bundle, "ARG_ESTABELECIMENTO", informacoesEstabelecimento);
            produtos.Arguments = bundle;

            return produtos;
        }

        public void InserirProdutos(ItensDoProgramaDeFidelidadeNoEstabelecimentoDTO novaPaginaDeProdutos)
        {
            try
            {
                _totalDeRegistros = novaPaginaDeProdutos.TotalRegistros;

                if (novaPaginaDeProdutos.Registros.Count() > 0)
                {
                    // Each page is split on its own: with a balance of 50 and items costing 30, 80
                    // and 50, the first call gives 30 and 50 and the second gives 80, appended in
                    // that order. A later page's affordable items therefore come after an earlier
                    // page's unaffordable ones.
                    var listaPossiveisNaoFiltrada = ObterListaFiltrada(novaPaginaDeProdutos, false).ToList();
                    var listaNãoPossiveisNãoFiltrada = ObterListaFiltrada(novaPaginaDeProdutos, true).ToList();

                    // Empty halves are skipped so no empty page is added.
                    if (listaPossiveisNaoFiltrada.Count > 0)
                        _produtosRecyclerAdapter.AddNewPage(listaPossiveisNaoFiltrada);

                    if (listaNãoPossiveisNãoFiltrada.Count > 0)
                        _produtosRecyclerAdapter.AddNewPage(listaNãoPossiveisNãoFiltrada);
                }
                else
                {
                    // An empty page marks the end of the catalogue and closes the loader and
                    // paging footer.
                    maisProdutos = false;
                    this.FecharLoad();
                }
            }
            catch (System.Exception)
            {
                // Any exception while adding a page only closes the loader; no message is shown.
                this.FecharLoad();
            }
        }

        /// <summary>
        /// With isFaltante false it keeps items the balance covers (balance &gt;= cost), with true
        /// those costing more; each match is copied into a new DTO carrying its id, description,
        /// type and points.
        /// </summary>
        private IEnumerable<ItemQueClientePodeResgatarDTO> ObterListaFiltrada(ItensDoProgramaDeFidelidadeNoEstabelecimentoDTO novaPaginaDeProdutos, bool isFaltante)
        {
            return novaPaginaDeProdutos.Registros.Where(item => isFaltante ? _pontosEstabelecimento < item.PontosParaResgate : _pontosEstabelecimento >= item.PontosParaResgate).Select(s => 
                new ItemQueClientePodeResgatarDTO 
                {
                    Id = s.Id,
                    Descricao = s.Descricao,
                    Tipo = s.Tipo,
                    PontosParaResgate = s.PontosParaResgate
                }
            ); 
        }

        public void AbrirLoad()
        {
            _recyclerView.Visibility = ViewStates.Gone;
            // Sets progressBar, which FecharLoad checks before showing the list again.
            progressBar = DeviceApp.ProgressBarLoading(this.Activity, produtosFragment.FindViewById<LinearLayout>(Resource.Id.fragmento_conteudo_programa_de_fidelidade), 150);
        }

        public void FecharLoad()
        {
            if(progressBar != null)
            {
                _recyclerView.Visibility = ViewStates.Visible;
                progressBar.Visibility = ViewStates.Gone;
            }            
            // The paging footer goes too, so scrolling can ask for a page again.
            if (_produtosRecyclerAdapter.IsRefreshing())
                _produtosRecyclerAdapter.RemoveLoadingIndicator();
        }

        /// <summary>
        /// Switches from the list to the view shown when the customer has no points.
        /// </summary>
        public void ConstruirSemPontos()
        {
            ExibirOuOcultarViewSemComPontos(true);
        }

        private void ExibirOuOcultarViewSemComPontos(bool exibir)
        {
            // Looks the list up again in the layout rather than relying on the field set by
            // ConstruirRecyclerView.
            _recyclerView = this.produtosFragment.FindViewById<RecyclerView>(Resource.Id.rcView_produtos);

            if (exibir)
            {
                _viewSemPontos.Visibility = ViewStates.Visible;
                _recyclerView.Visibility = ViewStates.Gone;
            }
            else
            {
                _recyclerView.Visibility = ViewStates.Visible;
                _viewSemPontos.Visibility = ViewStates.Gone;
            }
        }

        public void ExibirMensagem(string mensagem)
        {
            // Closing the loader first means a message also ends any loading state.
            FecharLoad();
            DeviceApp.ToastShow(mensagem, ToastLength.Short);
        }

        public void OnScrolledToBottom()
        {
            // Once maisProdutos is false, reaching the bottom does nothing and no footer appears.
            if (maisProdutos)
            {
                pagina = pagina + 1;
                // The footer goes in first, so EndlessScrollEnabled reports false while it is
                // showing.
                _produtosRecyclerAdapter.ShowLoadingIndicator();
                _iprodutosPresenter.ObterProdutosPaginadosAsync(_idEstabelecimento, pagina);
            }            
        }

        public bool EndlessScrollEnabled() {
            return !_produtosRecyclerAdapter.IsRefreshing();
        }

        /// <summary>
        /// Forwards both scroll callbacks to the owning fragment through IScrollListener.
        /// </summary>
        public class MyEndlessRecyclerViewScrollListener : EndlessRecyclerViewScrollListener
        {
            private readonly ProdutosFragment.IScrollListener _scrollListener;

            public MyEndlessRecyclerViewScrollListener(IScrollListener scrollListener) {
                _scrollListener = scrollListener;
            }

            public override void OnScrolledToBottom() {
                _scrollListener.OnScrolledToBottom();
            }
            public override bool EndlessScrollEnabled()
            {
                return _scrollListener.EndlessScrollEnabled();
            }
        }

        /// <summary>
        /// Callbacks the scroll listener needs from its owner.
        /// </summary>
        public interface IScrollListener
        {
            void OnScrolledToBottom();
            bool EndlessScrollEnabled();
        }
    }
}
