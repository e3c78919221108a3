/*
 * Shows an establishment's loyalty-points movement history as a list that loads pages as the user
 * scrolls. NewInstance stores the establishment in the arguments, OnCreate reads its id, and
 * OnCreateView inflates the layout that ConstruirRecycleView later searches, so OnResume must come
 * after OnCreateView. Each OnResume makes a new presenter and a new empty adapter, then asks for a
 * page. The presenter answers through InserirEventos, FecharLoad and ExibirMensagem. Scrolling
 * reaches the fragment through the nested listener, which defers to OnScrolledToBottom and
 * EndlessScrollEnabled here.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Telbedex.Tellato.ProgramaDeFidelidade;
using Telbedex.Tellato.Droid.Util;
using System.Linq;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Historico
{
    public class HistoricoFragment : Android.Support.V4.App.Fragment, IHistoricoFragment, HistoricoFragment.IScrollListener
    {
        /// <summary>
        /// Root view inflated in OnCreateView; ConstruirRecycleView and AbrirLoad find their child
        /// views in it.
        /// </summary>
        private View _historicoFragment;
        private static readonly string _argEstabelecimento = "ARG_ESTABELECIMENTO";
        private IHistoricoPresenter _iHistoricoPresenter;
        private RecyclerView _recyclerView;        
        private int _idEstabelecimento;
        private HistoricoRecyclerAdapter _historicoRecyclerAdapter;
        /// <summary>
        /// Set only by AbrirLoad; FecharLoad treats null as no full-screen loader having been
        /// opened.
        /// </summary>
        private ProgressBar progressBar;
        private List<RegistroHistoricoDeMovimentacao> eventos = new List<RegistroHistoricoDeMovimentacao>(); 
                        
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);            
            // Read back from the arguments, which a fragment recreated by the system keeps.
            _idEstabelecimento = NavigateApp.GetArgument<EstabelecimentoComPontosFidelidade>(Arguments, _argEstabelecimento).Id;
        }
       
        public override void OnResume()
        {
            // The presenter is rebuilt on every resume, so its page counter starts over and the
            // first request after a resume asks for page 1 again, into the new empty adapter built
            // next.
            _iHistoricoPresenter = new HistoricoPresenter(this);
            ConstruirRecycleView();
            ObterHistoricosPorPagina();
            base.OnResume();
        }

        public override void OnPause()
        {
            // The list is released on pause; OnResume looks it up again and gives it a new adapter
            // and scroll listener.
            _recyclerView.Dispose();
            base.OnPause();
        }

        private void ObterHistoricosPorPagina()
        {
            _iHistoricoPresenter.ObterHistoricosPorPaginaAsync(_idEstabelecimento);
        }

        public static HistoricoFragment NewInstance(EstabelecimentoComPontosFidelidade informacoesEstabelecimento)
        {
            var historico = new HistoricoFragment();
            var bundle = new Bundle();

            // The whole establishment goes into the arguments, where OnCreate reads the id; it is
            // also kept directly in a field.
            NavigateApp.PutArgument(bundle, HistoricoFragment._argEstabelecimento, informacoesEstabelecimento);
            
            historico._idEstabelecimento = informacoesEstabelecimento.Id;

            historico.Arguments = bundle;

            return historico;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _historicoFragment = inflater.Inflate(Resource.Layout.fragmento_meus_descontos_pontos_de_fidelidade_historico, null);

            return _historicoFragment;
        }

        private void ConstruirRecycleView()
        {
            _recyclerView = _historicoFragment.FindViewById<RecyclerView>(Resource.Id.rcView_historico);
            _recyclerView.Visibility = ViewStates.Visible;           
            // Hides the list and shows a progress bar in the content area until the first page or
            // an error reaches FecharLoad.
            AbrirLoad();
            _recyclerView.SetLayoutManager(new LinearLayoutManager(this.Context));
            _recyclerView.HasFixedSize = true;
            _recyclerView.SetItemAnimator(new DefaultItemAnimator());
            // The listener delegates to this fragment, which implements IScrollListener.
            _recyclerView.AddOnScrollListener(new MyEndlessRecyclerViewScrollListener(this));                                       

            // The adapter starts empty; pages reach it only through InserirEventos.
            _historicoRecyclerAdapter = new HistoricoRecyclerAdapter(new List<RegistroHistoricoDeMovimentacao>(), Context);
            _historicoRecyclerAdapter.OnClickTrocar += OnClickTrocar;
            _recyclerView.SetAdapter(_historicoRecyclerAdapter);           
        }

        private void OnClickTrocar(object sender, int position)
        {         
            // Only a non-null sender switches to the first tab of the activity's TabLayout; a null
            // sender is ignored.
            if (sender != null)
            {
                var tab = this.Activity.FindViewById<Android.Support.Design.Widget.TabLayout>(Resource.Id.tabLayout);
                // The null-conditional skips the selection when there is no tab at index 0.
                tab.GetTabAt(0)?.Select();
            }
        }

        public void InserirEventos(IEnumerable<RegistroHistoricoDeMovimentacao> novaPaginaDeEventos)
        {
           // Materialises the sequence before appending, then closes both the full-screen loader
           // and any paging footer.
           _historicoRecyclerAdapter.AddNewPage(novaPaginaDeEventos.ToList());
            FecharLoad();
        }

        public void AbrirLoad()
        {
            _recyclerView.Visibility = ViewStates.Gone;
            progressBar = DeviceApp.ProgressBarLoading(this.Activity, _historicoFragment.FindViewById<LinearLayout>(Resource.Id.fragmento_conteudo_programa_de_fidelidade), 150);
        }

        public void FecharLoad()
        {
            if (progressBar != null)
            {
                _recyclerView.Visibility = ViewStates.Visible;
                progressBar.Visibility = ViewStates.Gone;
            }
            // The paging footer goes too, so scrolling can ask for a page again.
            if (_historicoRecyclerAdapter.IsRefreshing())
                _historicoRecyclerAdapter.RemoveLoadingIndicator();
        }

        public void ExibirMensagem(string mensagem)
        {
            DeviceApp.ToastShow(mensagem, ToastLength.Short);
        }

        public void OnScrolledToBottom()
        {            
            // The footer goes in first, so EndlessScrollEnabled reports false until FecharLoad
            // removes it, which keeps a second request from starting while this one runs.
            _historicoRecyclerAdapter.ShowLoadingIndicator();
            _iHistoricoPresenter.ObterHistoricosPorPaginaAsync(_idEstabelecimento);
        }

        public bool EndlessScrollEnabled()
        {
            // False while the adapter shows its loading footer.
            return !_historicoRecyclerAdapter.IsRefreshing();
        }

        /// <summary>
        /// Bridges the base scroll listener to any IScrollListener; both overrides only forward.
        /// </summary>
        public class MyEndlessRecyclerViewScrollListener : EndlessRecyclerViewScrollListener
        {
            private readonly HistoricoFragment.IScrollListener _scrollListener;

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

        /// <summary>
        /// Callbacks the endless-scroll listener needs from its owner.
        /// </summary>
        public interface IScrollListener
        {
            void OnScrolledToBottom();
            bool EndlessScrollEnabled();
        }
    }
}
