/*
 * Runs the online payment screen. On creation it reads from the intent extras which appointment,
 * or which establishment and day, is to be paid, shows a progress bar and asks the presenter for
 * the payment data. The results come back through the public callbacks
 * InserirServicosDoAgendamento and InserirCartoes, which fill the services list, the totals and
 * the selected card row. The chosen card lives in cartaoSelecionado and can change from the bottom
 * sheet or from a local broadcast sent after a new card is registered. Tapping pay hands the
 * services, card and filter to the presenter, and PagamentoRealizado then opens the result screen
 * and closes this one.
 */
namespace Telbedex.Tellato.Droid.App.PagamentoOnline
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    using Android.App;
    using Android.OS;
    using Android.Views;
    using Android.Widget;
    using Android.Content;
    using Android.Content.PM;
    using Android.Support.V7.Widget;
    using Android.Support.Design.Widget;

    using Telbedex.Tellato.Core.Helpers;
    using Code.Core;
    using Util;
    using Telbedex.Tellato.Agendamentos.DTO;
    using Telbedex.Tellato.Agendamentos.Models;
    using Telbedex.Tellato.PagamentoOnline.DTO;

    /// <summary>
    /// SingleTop reuses an instance already on top of the task instead of stacking a second one;
    /// the screen stays in portrait and resizes when the soft keyboard opens.
    /// </summary>
    [Activity(
        Label = "",
        MainLauncher = false,
        LaunchMode = LaunchMode.SingleTop,
        ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.AdjustResize)]
    public class PagamentoOnlineActivity : BaseActivity, IPagamentoOnlineActivity
    {
        private IPagamentoOnlinePresenter iPagamentoOnlinePresenter;
        private ProgressBar progressBar;
        /// <summary>
        /// Used only when no appointment id arrives: establishment id and day identify what to pay
        /// instead.
        /// </summary>
        private int id_estabelecimento;
        private DadosDoEstabelecimentoModel _dadosDoEstabelecimentoModel;        
        /// <summary>
        /// Zero means no appointment id was found in either of the two extras GetIntentExtra
        /// checks.
        /// </summary>
        private int id_agendamento;
        private DateTime date_inicial;
        protected  override int LayoutResource { get { return Resource.Layout.activity_pagamento_online; } }
        /// <summary>
        /// The order matters: the presenter must exist before any callback, views must be found
        /// before AbrirLoad hides subConteiner, the adapter must be set before services arrive, and
        /// extras must be read before the data request uses isAgendamento and the ids.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);            
            iPagamentoOnlinePresenter = new PagamentoOnlinePresenter(this);            
            CriarToolbar();
            InitBroadcastReceiver();
            InitComponentes();
            AbrirLoad();
            ConstruirRecyclerView();
            GetIntentExtra();
            ObterDadosDoAgendamentoEhCartoes();
        }
        #region [Global parameters / Variables]        
        private RecyclerView recyclerView;
        private PagamentoOnlineRecyclerAdapter pagamentoOnlineRecyclerAdapter;
        private Button buttonPagar;
        private TextView titulo;
        private TextView tv_pagamento_monto_pagar_anterior;
        private TextView tv_pagamento_monto_pagar;

        private TextView tv_cartao;
        private TextView tv_info;
        private TextView tv_pontos;
        private LinearLayout conteiner;
        private LinearLayout subConteiner;
        /// <summary>
        /// Starts null; set by ValidarUltimoCartaoUsado, the bottom sheet or a new card broadcast,
        /// and passed to the presenter on pay.
        /// </summary>
        private CartaoDeCreditoDTO cartaoSelecionado;   
        /// <summary>
        /// Must be set by InserirServicosDoAgendamento before InserirCartoes or a pay tap, since
        /// both read it without a null check.
        /// </summary>
        private DadosParaPagamentoDeServicosDTO ServicosDoAgendamentoApagar;
        private Code.Core.BroadcastReceiverCadastroCartao cartaoReceiver;
        /// <summary>
        /// True when paying one appointment by id; false when paying by establishment and day.
        /// </summary>
        private bool isAgendamento;
        /// <summary>
        /// Masking prefix shown before the card's last digits.
        /// </summary>
        private static string dot = "●●●●";

        private AlertDialog.Builder dialog;
        #endregion

        #region [Components]
        private BottomSheetDialog bottomSheetCartao;
        private List<CartaoDeCreditoDTO> cartoes;

        private LinearLayout ll_alterar_cartao;
        private ImageView iv_cartao;
        private RelativeLayout rl_sem_cartao;

        private BottomSheetCartao bottomSheet;
        /// <summary>
        /// Built in GetIntentExtra with the same ids as the initial request and sent along with the
        /// payment.
        /// </summary>
        private FiltroParaObterDadosDePagamentoDTO filtro;
        /// <summary>
        /// Benefits flag as it was when the services were last shown; RealizarPagamento compares it
        /// with the current flag.
        /// </summary>
        private bool BeneficiosInicial;

        /// <summary>
        /// Each handler is removed before it is added, so running this again does not attach it
        /// twice.
        /// </summary>
        private void InitComponentes()
        {
            conteiner = FindViewById<LinearLayout>(Resource.Id.ll_conteiner);
            subConteiner = FindViewById<LinearLayout>(Resource.Id.ll_subConteiner);
            buttonPagar = FindViewById<Button>(Resource.Id.bt_pagar);
            buttonPagar.Click -= RealizarPagamento;
            buttonPagar.Click += RealizarPagamento;
            recyclerView = FindViewById<RecyclerView>(Resource.Id.rv_agendamento_realizado);
            ll_alterar_cartao = FindViewById<LinearLayout>(Resource.Id.ll_alterar_cartao);
            ll_alterar_cartao.Click -= CriarBottomSheetDialogCartao;
            ll_alterar_cartao.Click += CriarBottomSheetDialogCartao;
            rl_sem_cartao = FindViewById<RelativeLayout>(Resource.Id.rl_sem_cartao);
            rl_sem_cartao.Click -= AbrirCadastroCartaoActivity;
            rl_sem_cartao.Click += AbrirCadastroCartaoActivity;

            iv_cartao = ll_alterar_cartao.FindViewById<ImageView>(Resource.Id.iv_cartao);
            tv_cartao = ll_alterar_cartao.FindViewById<TextView>(Resource.Id.tv_cartao);
            tv_pontos = ll_alterar_cartao.FindViewById<TextView>(Resource.Id.tv_pontos);
            tv_info = ll_alterar_cartao.FindViewById<TextView>(Resource.Id.tv_info);

            tv_pagamento_monto_pagar = FindViewById<TextView>(Resource.Id.tv_pagamento_monto_pagar);
            tv_pagamento_monto_pagar_anterior = FindViewById<TextView>(Resource.Id.tv_pagamento_monto_pagar_anterior);
        }

        private void CriarToolbar()
        {
            toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                titulo = toolbar.FindViewById<TextView>(Resource.Id.tv_header_title);
                if (titulo != null)
                    titulo.Text = "Pagamento";
            }
        }

        /// <summary>
        /// Must run before any services arrive, because InserirServicosDoAgendamento and
        /// AtribuirValoresTotais push data into pagamentoOnlineRecyclerAdapter.
        /// </summary>
        private void ConstruirRecyclerView()
        {
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            recyclerView.HasFixedSize = true;
            recyclerView.AddItemDecoration(new Util.DividerItemDecoration(this));
            recyclerView.SetItemAnimator(new DefaultItemAnimator());
            pagamentoOnlineRecyclerAdapter = new PagamentoOnlineRecyclerAdapter(this);
            recyclerView.SetAdapter(pagamentoOnlineRecyclerAdapter);
        }

        /// <summary>
        /// Builds a fresh filter from the fields GetIntentExtra filled: only the appointment id in
        /// appointment mode, otherwise the day and the establishment id.
        /// </summary>
        private void ObterDadosDoAgendamentoEhCartoes()
        {
            if(isAgendamento)
                iPagamentoOnlinePresenter.ObterDadosParaPagamentoDeServicos(new FiltroParaObterDadosDePagamentoDTO { IdAgendamento = id_agendamento});
            else
                iPagamentoOnlinePresenter.ObterDadosParaPagamentoDeServicos(new FiltroParaObterDadosDePagamentoDTO { DataAgendamento = date_inicial, IdEstabelecimento = id_estabelecimento});
        }

        /// <summary>
        /// Convert.ToInt32 on a null string gives 0, so a missing extra counts as "no appointment".
        /// The appointment extra from AgendamentoRealizadoActivity is tried first, then the one
        /// from ResultadoPagamentoOnlineActivity. Only when both give 0 does the screen fall back
        /// to establishment and day. For example, with no appointment id,
        /// "MeusCompromissosActivity.Date" must be a yyyy-MM-dd string, or ParseExact throws.
        /// </summary>
        private void GetIntentExtra()
        {
            _dadosDoEstabelecimentoModel = NavigateApp.GetExtra<DadosDoEstabelecimentoModel>(this.Intent, "AgendamentoRealizadoActivity.DadosDoEstabelecimentoModel");
            id_agendamento = Convert.ToInt32(NavigateApp.GetExtra<string>(this.Intent, "AgendamentoRealizadoActivity.Id_Agendamento"));
            if (id_agendamento != 0)
            {
                isAgendamento = true;
                filtro = new FiltroParaObterDadosDePagamentoDTO { IdAgendamento = id_agendamento};
            }
            else
            {
                id_agendamento = Convert.ToInt32(NavigateApp.GetExtra<string>(this.Intent, "ResultadoPagamentoOnlineActivity.Id_Agendamento"));
                if (id_agendamento == 0)
                {
                    isAgendamento = false;
                    id_estabelecimento = Convert.ToInt32(NavigateApp.GetExtra<string>(this.Intent, "MeusCompromissosActivity.Id_Estabelecimento"));
                    date_inicial = DateTime.ParseExact(NavigateApp.GetExtra<string>(this.Intent, "MeusCompromissosActivity.Date"), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                    filtro = new FiltroParaObterDadosDePagamentoDTO { IdEstabelecimento = id_estabelecimento, DataAgendamento = date_inicial };
                }
                else
                {
                    isAgendamento = true;
                    filtro = new FiltroParaObterDadosDePagamentoDTO { IdAgendamento = id_agendamento };
                }
            }
        }

        /// <summary>
        /// Every menu item, the toolbar back arrow included, closes the screen. If benefits were no
        /// longer available, it first broadcasts so the previous screen can hide its benefit
        /// details.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (ServicosDoAgendamentoApagar != null && !ServicosDoAgendamentoApagar.BeneficiosDisponiveis)
                OcultarDetalheBeneficiosPagamentoOnlineNoResultadoAgendamento();

            Finish();
            return true;
        }

        private void OcultarDetalheBeneficiosPagamentoOnlineNoResultadoAgendamento()
        {
            // Sent through LocalBroadcastManager, so only receivers inside this app registered for
            // this action get it.
            var BeneficiosContinueDisponivel = new Intent("com.tellato.m.BENEFICIOS_DISPONIVEL");
            Android.Support.V4.Content.LocalBroadcastManager.GetInstance(this).SendBroadcast(BeneficiosContinueDisponivel);
        }

        #endregion

        #region [Class Methods]
        /// <summary>
        /// Hides the content and puts a progress bar into conteiner until FecharLoad runs.
        /// </summary>
        public void AbrirLoad()
        {
            AtribuirVisibilidade(ViewStates.Gone);
            progressBar = DeviceApp.ProgressBarLoading(this, conteiner, 150);
        }

        /// <summary>
        /// Does nothing unless AbrirLoad created a progress bar; otherwise it shows the content
        /// again and hides the bar.
        /// </summary>
        public void FecharLoad()
        {
            if (progressBar != null)
            {
                AtribuirVisibilidade(ViewStates.Visible);
                progressBar.Visibility = ViewStates.Gone;
            }
        }

        private void AtribuirVisibilidade(ViewStates viewState)
        {
            subConteiner.Visibility = viewState;
        }

        /// <summary>
        /// Keeps the list and builds a bottom sheet from it, which AtribuirUltimoCartaoUsado needs
        /// to draw the card brand.
        /// </summary>
        public void InserirCartoes(List<CartaoDeCreditoDTO> cartoes)
        {           
            this.cartoes = cartoes;
            bottomSheet = new BottomSheetCartao(cartoes, this);   
            ValidarUltimoCartaoUsado();
        }

        /// <summary>
        /// Prefers the card from the last transaction and falls back to the first card. For
        /// example, if the last transaction used card id 7 and no card has that id, FirstOrDefault
        /// gives null and cartoes[0] is chosen. With no last transaction, any earlier selection is
        /// kept. An empty list switches to the "no card" row.
        /// </summary>
        private void ValidarUltimoCartaoUsado()
        {
            if (cartoes.Count > 0)
            {
                if (ServicosDoAgendamentoApagar.UltimaTransacaoRealizada != null)
                {
                    cartaoSelecionado = cartoes.FirstOrDefault(c => c.IdCartao == ServicosDoAgendamentoApagar.UltimaTransacaoRealizada.IdCartao);
                }
                if (cartaoSelecionado == null)
                {
                    cartaoSelecionado = cartoes[0];
                }
                AtribuirUltimoCartaoUsado(cartaoSelecionado);
            }
            else
                PossuiCartoes(false);
        }

        /// <summary>
        /// The card row and the "no card" row are mutually exclusive: exactly one of them is
        /// visible.
        /// </summary>
        private void PossuiCartoes(bool possiu)
        {
            if (possiu)
            {
                ll_alterar_cartao.Visibility = ViewStates.Visible;
                rl_sem_cartao.Visibility = ViewStates.Gone;
            }
            else
            {
                rl_sem_cartao.Visibility = ViewStates.Visible;
                ll_alterar_cartao.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Shows the masked last digits and asks the bottom sheet to set the brand icon, so
        /// bottomSheet must already exist.
        /// </summary>
        private void AtribuirUltimoCartaoUsado(CartaoDeCreditoDTO cartao)
        {
            PossuiCartoes(true);
            tv_pontos.Text = dot;
            tv_cartao.Text = cartao.UltimosDigitos;
            bottomSheet.AtribuirBaindeira(cartao.Bandeira, iv_cartao);
        }

        public void MostrarMensagem(string msg)
        {
            DeviceApp.ToastShow(msg, ToastLength.Long);
        }

        private void MostrarServicosExpiradosDialog()
        {
            dialog = DeviceApp.SimpleAlertDialog(this, GetString(Resource.String.aviso), GetString(Resource.String.message_servico_expirado));
            dialog.SetPositiveButton("OK", AtualizarTelaDepoisDialogOnClick);
            dialog.Show();
        }

        /// <summary>
        /// Redraws the totals and list from the stored data so they match the current benefits
        /// flag.
        /// </summary>
        private void AtualizarTelaDepoisDialogOnClick(object obj, System.EventArgs e)
        {
            InserirServicosDoAgendamento(ServicosDoAgendamentoApagar);
            dialog.Dispose();
        }

        /// <summary>
        /// With no cards the tap opens card registration instead. If the benefits flag changed
        /// since the services were shown, the first tap only shows the warning and updates
        /// BeneficiosInicial, so the next tap goes through to the presenter.
        /// </summary>
        private void RealizarPagamento(object agendamentoModel, System.EventArgs e)
        {
            if (cartoes.Count > 0)
            {
                if(ServicosDoAgendamentoApagar.BeneficiosDisponiveis  != BeneficiosInicial)
                {
                    MostrarServicosExpiradosDialog();
                    BeneficiosInicial = ServicosDoAgendamentoApagar.BeneficiosDisponiveis;
                    return;
                }     
              
                iPagamentoOnlinePresenter.RealizarPagamento(ServicosDoAgendamentoApagar, cartaoSelecionado, filtro);
            }
            else
                AbrirCadastroCartaoActivity(new object(), null);
        }

        public void PagamentoRealizado(DadosParaConfirmacaoDoPagamentoDTO dadosParaConfirmacaoDoPagamentoDTO)
        {
            IrParaResultadoPagamentoOnline(dadosParaConfirmacaoDoPagamentoDTO);
        }

        /// <summary>
        /// NewTask together with ClearTask empties the current task, so the result screen becomes
        /// its only activity and back does not return here. The appointment id travels as a string,
        /// in the same form the ids are read as here.
        /// </summary>
        private void IrParaResultadoPagamentoOnline(DadosParaConfirmacaoDoPagamentoDTO dadosParaConfirmacaoDoPagamentoDTO)
        {
            Intent i = new Intent(this, typeof(ResultadoDoPagamento.ResultadoPagamentoOnlineActivity));
            i.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
            NavigateApp.PutExtra(i, "RetornoDoPagamentoOnline.dadosParaConfirmacaoDoPagamentoDTO", dadosParaConfirmacaoDoPagamentoDTO);
            NavigateApp.PutExtra(i, "RetornoDoPagamentoOnline.DadosDoEstabelecimentoModel", _dadosDoEstabelecimentoModel);
            NavigateApp.PutExtra(i, "RetornoDoPagamentoOnline.Id_Agendamento", id_agendamento.ToString());
            this.ToIntent(i);
            this.Finish();
        }

        private void AbrirCadastroCartaoActivity(object agendamentoModel, System.EventArgs e)
        {
            this.ActivityToActivity(new Cadastrar.CadastroCartaoActivity());
        }

        /// <summary>
        /// Records the benefits flag as the new baseline for RealizarPagamento. An empty services
        /// list leaves the totals and the list untouched.
        /// </summary>
        public void InserirServicosDoAgendamento(DadosParaPagamentoDeServicosDTO ServicosDoAgendamentoApagar)
        {
            this.ServicosDoAgendamentoApagar = ServicosDoAgendamentoApagar;
            BeneficiosInicial = ServicosDoAgendamentoApagar.BeneficiosDisponiveis;
            if (ServicosDoAgendamentoApagar.Servicos.Count > 0)
            {
                AtribuirValoresTotais(ServicosDoAgendamentoApagar.Valores, ServicosDoAgendamentoApagar.BeneficiosDisponiveis);
                pagamentoOnlineRecyclerAdapter.AddAll(ServicosDoAgendamentoApagar);
            }
        }
        
        /// <summary>
        /// Uses the discounted total only when benefits are available and TotalComDesconto has a
        /// value; otherwise it uses TotalOriginal. The same text goes to the total label and,
        /// prefixed with "Pagar ", to the pay button.
        /// </summary>
        private void AtribuirValoresTotais(ValorPagamentoDTO ValoresDoServicosApagar, bool BeneficiosDisponivel)
        {
            var ValorApagar = !BeneficiosDisponivel || ValoresDoServicosApagar.TotalComDesconto == null ? ValoresDoServicosApagar.TotalOriginal.Formatar(true) : ValoresDoServicosApagar.TotalComDesconto.Value.Formatar(true);
            tv_pagamento_monto_pagar.Text = ValorApagar;
            buttonPagar.Text = "Pagar " + ValorApagar;

            pagamentoOnlineRecyclerAdapter.AddAll(ServicosDoAgendamentoApagar);
        }

        public void FecharActivity()
        {
            Finish();
        }

        public void ErroNoProcessamentoDoPagamento()
        {
            this.ActivityToActivity(new ErroNoProcessamento.ErroNoProcessamentoDoPagamentoActivity());
        }

        #endregion

        #region [Bottom Sheet]
        /// <summary>
        /// With no cards this opens registration instead of the sheet. The sheet is rebuilt from
        /// the current list on each tap, so cards added by broadcast appear in it.
        /// </summary>
        private void CriarBottomSheetDialogCartao(object obj, System.EventArgs e)
        {
            if (cartoes.Count == 0) { AbrirCadastroCartaoActivity(new object(), null); return; }
            bottomSheet = new BottomSheetCartao(cartoes, this);
            bottomSheet.OnClickCartao -= CartaoSeleccionado;
            bottomSheet.OnClickCartao += CartaoSeleccionado;
            bottomSheetCartao = bottomSheet.GetBottomSheetInstance();
            bottomSheetCartao.Show();
        }

        /// <summary>
        /// The tapped row's view Id is 1-based: ids 1 to Count select cartoes[id-1], and Count+1
        /// opens card registration. For example, with 3 cards, id 2 selects cartoes[1] and id 4
        /// opens registration. The sheet is dismissed in every case.
        /// </summary>
        private void CartaoSeleccionado(object obj, int e)
        {            
            if (obj != null && obj is RelativeLayout) 
            {
                var id = ((RelativeLayout)obj).Id;
                if (id == cartoes.Count+1)
                {
                    AbrirCadastroCartaoActivity(new object(), null);
                    bottomSheetCartao?.Dismiss();
                    return;
                }                    
                
                cartaoSelecionado = cartoes[id-1];
                AtribuirUltimoCartaoUsado(cartaoSelecionado);
            }
            else            
                MostrarMensagem(Mensagens.ErroGenerico);
            
            bottomSheetCartao?.Dismiss();
        }
        #endregion

        #region [BroadcastReceivers]

        /// <summary>
        /// Registered on the application context's LocalBroadcastManager; OnDestroy must unregister
        /// this same instance from the same manager.
        /// </summary>
        private void InitBroadcastReceiver()
        {
            cartaoReceiver = new BroadcastReceiverCadastroCartao();
            cartaoReceiver.OnCartaoReceived -= AdicionarCartaoNovo;
            cartaoReceiver.OnCartaoReceived += AdicionarCartaoNovo;            
            Android.Support.V4.Content.LocalBroadcastManager.GetInstance(Application.Context).RegisterReceiver(cartaoReceiver, new IntentFilter("com.tellato.m.CADASTRO_CARTAO"));
        }


        /// <summary>
        /// A new card is put first in the list and becomes the selected card at once. A missing
        /// intent or a missing card extra shows the generic error.
        /// </summary>
        private void AdicionarCartaoNovo(object obj, EventArgs e)
        {
            if (obj != null && obj is Intent)
            {
                var cartao = NavigateApp.GetExtra<CartaoDeCreditoDTO>((Intent)obj, "CartaoNovo");
                if (cartao != null)
                {
                    cartoes.Insert(0, cartao);
                    cartaoSelecionado = cartao;
                    AtribuirUltimoCartaoUsado(cartao);
                }
                else
                    MostrarMensagem(Mensagens.ErroGenerico);
            }
            else
                MostrarMensagem(Mensagens.ErroGenerico);
        }

        protected override void OnDestroy()
        {
            if (cartaoReceiver != null)
            {
                Android.Support.V4.Content.LocalBroadcastManager.GetInstance(Application.Context).UnregisterReceiver(cartaoReceiver);
            }

            base.OnDestroy();
        }
        #endregion
    }
}
