/*
 * Shows the services a client can redeem with loyalty points at one establishment, in an endlessly
 * scrolling list filled page by page. The establishment travels in the fragment arguments, and
 * OnCreateView inflates the layout. Each OnResume builds a new presenter and a fresh list setup,
 * then asks for the first page. The presenter calls back into InserirServicos, ConstruirSemPontos
 * or FecharLoad. The nested scroll listener forwards reaching the bottom to OnScrolledToBottom,
 * which requests the next page, and tapping a row opens the scheduling activity with the service
 * and establishment data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Agendamentos.Models;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.ProgramaDeFidelidade;
using Telbedex.Tellato.ProgramaDeFidelidade.DTO;
using Telbedex.Tellato.ProgramaDeFidelidade.Filtro;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Servicos
{
    public class ServicosFragment : Fragment, IServicosFragment, ServicosFragment.IScrollListener
    {
        private ServicosRecyclerAdapter _servicoRecyclerAdapter;
        private View servicoFragment;
        private RecyclerView _recyclerView;
        /// <summary>
        /// Holds TotalRegistros from the last page passed to InserirServicos.
        /// </summary>
        private int _totalDeRegistros;
        /// <summary>
        /// Set by AbrirLoad; FecharLoad does nothing while this is still null.
        /// </summary>
        private ProgressBar progressBar;
        private LinearLayout _viewSemPontos;
        /// <summary>
        /// Holds the establishment and the client's point balance. NewInstance sets it and OnCreate
        /// sets it again from the arguments; the list filter, the adapter and navigation read it.
        /// </summary>
        private EstabelecimentoComPontosFidelidade informacoesEstabelecimento;
        private List<ItemQueClientePodeResgatarDTO> _servicos = new List<ItemQueClientePodeResgatarDTO>();
        private IServicosPresenter _iServicosPresenter;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Read back from the arguments, which a fragment recreated by the system keeps.
            informacoesEstabelecimento = NavigateApp.GetArgument<EstabelecimentoComPontosFidelidade>(Arguments, "ARG_ESTABELECIMENTO");
        }

        public override void OnPause()
        {
            // OnResume looks the list view up again by ID and sets it up anew, so the field is
            // refreshed after this dispose.
            if (_recyclerView != null)
            {
                _recyclerView.Dispose();
            }
            base.OnPause();
        }

        public override void OnResume()
        {
            // A new presenter on each resume starts its page count again, so the first request
            // after a resume asks for page 1, and the list is rebuilt with an empty adapter to
            // match.
            _iServicosPresenter = new ServicosPresenter(this);
            ConstruirRecyclerView();
            ObterServicosPaginados();
            base.OnResume();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Passing null as the root means the layout parameters of the XML root are not applied
            // here; the fragment manager attaches the returned view.
            servicoFragment = inflater.Inflate(Resource.Layout.servicos_layout, null);
            _viewSemPontos = servicoFragment.FindViewById<LinearLayout>(Resource.Id.layout_sem_resgates_disponiveis);
            return servicoFragment;
        }

        /// <summary>
        /// The business data goes in the arguments Bundle, which OnCreate reads back.
        /// </summary>
        internal static Android.Support.V4.App.Fragment NewInstance(EstabelecimentoComPontosFidelidade informacoesEstabelecimento)
        {
            var fragment = new ServicosFragment();
            Bundle args = new Bundle();
            fragment.informacoesEstabelecimento = informacoesEstabelecimento;
            NavigateApp.PutArgument(args, "ARG_ESTABELECIMENTO", informacoesEstabelecimento);
            fragment.Arguments = args;
            return fragment;
        }

        private void ObterServicosPaginados()
        {
            ObterServicosPorPagina();
        }

        private void ConstruirRecyclerView()
        {
            _recyclerView = servicoFragment.FindViewById<RecyclerView>(Resource.Id.recyclerview_produtos);
            // Hides the list and shows the progress bar until the first page arrives or fails.
            AbrirLoad();

            _recyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            _recyclerView.HasFixedSize = true;
            _recyclerView.SetItemAnimator(new DefaultItemAnimator());
            // The listener receives this fragment as its IScrollListener, so scroll events reach
            // OnScrolledToBottom and EndlessScrollEnabled below.
            _recyclerView.AddOnScrollListener(new MyEndlessRecyclerViewScrollListener(this));

            // Starts with an empty list; the balance given here lets each row choose between the
            // covered and the short layout.
            _servicoRecyclerAdapter = new ServicosRecyclerAdapter(new List<ItemQueClientePodeResgatarDTO>(), this.Context, informacoesEstabelecimento.SaldoDePontos);
            _servicoRecyclerAdapter.OnClick += NavegarParaAgendamentoActivity;
            _recyclerView.SetAdapter(_servicoRecyclerAdapter);
        }

        /// <summary>
        /// The adapter raises OnClick with the tapped item as sender and its position as the int; a
        /// null item or one with an Id of zero or less is ignored.
        /// </summary>
        private void NavegarParaAgendamentoActivity(object sender, int e)
        {
            var servicoSelecionado = (ItemQueClientePodeResgatarDTO)sender;

            if (servicoSelecionado != null && servicoSelecionado.Id > 0)
            {
                var intentObject = new Intent(Context, typeof(Agendamento.AgendamentoActivity));
                var dadosDoEstabelecimento = new DadosDoEstabelecimentoModel() { Id = informacoesEstabelecimento.Id, Nome = informacoesEstabelecimento.Nome, Endereco = informacoesEstabelecimento.Endereco };

                // Each value goes in as an extra under a key prefixed with "ServicosFragment.";
                // the Id and the balance are turned into strings first.
                NavigateApp.PutExtra(intentObject, "ServicosFragment.IdServico", servicoSelecionado.Id.ToString());
                NavigateApp.PutExtra(intentObject, "ServicosFragment.Pontos", informacoesEstabelecimento.SaldoDePontos.ToString());
                NavigateApp.PutExtra(intentObject, "ServicosFragment.Endereco", informacoesEstabelecimento.Endereco);
                NavigateApp.PutExtra(intentObject, "ServicosFragment.DadosDoEstabelecimentoModel", dadosDoEstabelecimento);

                NavigateApp.ToFragmentIntent(this, intentObject);
            }
        }

        private void ObterServicosPorPagina()
        {
            // Not awaited: results come back only through the IServicosFragment callbacks.
            _iServicosPresenter.ObterServicosPaginadosAsync(informacoesEstabelecimento.Id);
        }

        /// <summary>
        /// Each page is split by the client's balance and added as two blocks, covered services
        /// first and short ones after. With a balance of 100, a page holding items of 80 and 120
        /// points adds [80] and then [120], and later pages append their own two blocks after
        /// earlier ones.
        /// </summary>
        public void InserirServicos(ItensDoProgramaDeFidelidadeNoEstabelecimentoDTO novaPaginaDeServicos)
        {
            try
            {
                _totalDeRegistros = novaPaginaDeServicos.TotalRegistros;

                if (_totalDeRegistros > 0)
                {
                    var servicosDisponiveis = ObterListaFiltrada(novaPaginaDeServicos, false).ToList();
                    var servicosIndisponiveis = ObterListaFiltrada(novaPaginaDeServicos, true).ToList();

                    if (servicosDisponiveis.Count > 0)
                    {
                        _servicoRecyclerAdapter.AddNewPage(servicosDisponiveis);
                    }

                    if (servicosIndisponiveis.Count > 0)
                    {
                        _servicoRecyclerAdapter.AddNewPage(servicosIndisponiveis);
                    }
                }
                // The loading view is closed both after inserting and when inserting throws.
                FecharLoad();
            }
            catch (Exception)
            {
                FecharLoad();
            }
        }

        public void AbrirLoad()
        {
            _recyclerView.Visibility = ViewStates.Gone;
            // Keeps the returned progress bar so FecharLoad can hide it later.
            progressBar = DeviceApp.ProgressBarLoading(Activity, servicoFragment.FindViewById<LinearLayout>(Resource.Id.layout_load_recyclerview_empty), 150);
        }

        public void FecharLoad()
        {
            if (progressBar != null)
            {
                // This runs only after AbrirLoad has set the progress bar; before that, both views
                // are left as they are.
                _recyclerView.Visibility = ViewStates.Visible;
                progressBar.Visibility = ViewStates.Gone;
            }
        }

        public void ExibirMensagem(string mensagem)
        {
            // Closes the loading view before the toast, so the list does not stay hidden behind
            // the spinner.
            FecharLoad();
            DeviceApp.ToastShow(mensagem, ToastLength.Short);
        }

        public void ConstruirSemPontos()
        {
            ExibirOuOcultarViewSemComPontos(true);
        }

        /// <summary>
        /// Shows either the empty-state layout or the list, not both; this class only ever calls it
        /// with true.
        /// </summary>
        private void ExibirOuOcultarViewSemComPontos(bool exibir)
        {
            _recyclerView = servicoFragment.FindViewById<RecyclerView>(Resource.Id.recyclerview_produtos);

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

        /// <summary>
        /// isFaltante picks which side of the balance to keep: false keeps items costing at most
        /// the balance, true keeps those costing more, so every item falls into exactly one list.
        /// Only Id, Descricao, Tipo and PontosParaResgate are copied into new DTOs, and the query
        /// does not run until the caller's ToList.
        /// </summary>
        private IEnumerable<ItemQueClientePodeResgatarDTO> ObterListaFiltrada(ItensDoProgramaDeFidelidadeNoEstabelecimentoDTO novaPaginaDeServicos, bool isFaltante)
        {
            return novaPaginaDeServicos.Registros
                .Where(item => isFaltante ? informacoesEstabelecimento.SaldoDePontos < item.PontosParaResgate : informacoesEstabelecimento.SaldoDePontos >= item.PontosParaResgate)
                .Select(s => new ItemQueClientePodeResgatarDTO
                {
                    Id = s.Id,
                    Descricao = s.Descricao,
                    Tipo = s.Tipo,
                    PontosParaResgate = s.PontosParaResgate
                });
        }

        public void OnScrolledToBottom()
        {
            // Shows the footer loader, then asks the presenter for its next page.
            _servicoRecyclerAdapter.ShowLoadingIndicator();
            _iServicosPresenter.ObterServicosPaginadosAsync(informacoesEstabelecimento.Id);
        }

        public bool EndlessScrollEnabled()
        {
            // Endless scrolling is off while the adapter reports IsRefreshing, so reaching the
            // bottom does not start another request during that time.
            return !_servicoRecyclerAdapter.IsRefreshing();
        }

        /// <summary>
        /// Sits between the base scroll listener and the fragment: both overrides only forward to
        /// the IScrollListener it was given.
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

        /// <summary>
        /// Lists the callbacks the scroll listener needs; ServicosFragment implements them itself.
        /// </summary>
        public interface IScrollListener
        {
            void OnScrolledToBottom();

            bool EndlessScrollEnabled();
        }
    }
}
