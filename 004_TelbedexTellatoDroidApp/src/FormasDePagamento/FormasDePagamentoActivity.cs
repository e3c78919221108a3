/*
 * Screen that lists the user's saved credit cards, lets the user delete one after confirmation,
 * and starts card registration. `OnCreate` creates the presenter and progress dialog, registers a
 * local broadcast receiver for newly registered cards, and sets up the recycler with an empty
 * adapter. Loading goes through the presenter, which calls back `AbrirLoad`,
 * `MontarListaDeFormasDePagamento` or `ConstruirSemCartoes`, then `FecharLoad`. A delete tap
 * stores the card and its position, shows a dialog, and on confirmation asks the presenter to
 * delete. The presenter then calls `CartaoExcluido`, which removes the row at that stored
 * position.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.Code.Core;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.PagamentoOnline.DTO;
using System;
using System.Collections.Generic;
using Telbedex.Tellato.Droid.App.PagamentoOnline.Cadastrar;

namespace Telbedex.Tellato.Droid.App.FormasDePagamento
{
    [Activity(LaunchMode = LaunchMode.SingleTop, Label = "Carteira", ScreenOrientation = ScreenOrientation.Portrait)]
    public class FormasDePagamentoActivity : BaseActivity, IFormasDePagamentoActivity
    {
        private IFormasDePagamentoPresenter iformasDePagamentoPresenter;
        private RecyclerView _recyclerView;
        private RelativeLayout _viewSemCartoes;
        private LinearLayout _subConteiner;
        private CoordinatorLayout _container;
        private FormasDePagamentoRecyclerAdapter _formasDePagamentoRecyclerAdapter;
        /// <summary>
        /// Adapter position of the card picked for deletion, set on the delete tap and used by
        /// `CartaoExcluido` to remove the row.
        /// </summary>
        private int position;
        /// <summary>
        /// Set when a new card arrives by broadcast. Nothing here sets it back to false.
        /// </summary>
        private bool isCadastro;
        private BroadcastReceiverCadastroCartao cartaoReceiver;
        private ProgressDialog progressDialog;
        private AlertDialog.Builder dialog;
        /// <summary>
        /// Card awaiting deletion confirmation. It is null after a cancel or when the tapped sender
        /// was not a card.
        /// </summary>
        private CartaoDeCreditoDTO cartaoExcluir;

        protected override int LayoutResource
        {
            get
            {
                return Resource.Layout.formas_de_pagamento;
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            iformasDePagamentoPresenter = new FormasDePagamentoPresenter(this);
            progressDialog = new ProgressDialog(this);
            InitBroadcastReceiver();
            InitComponentesLayout();
            ConstruirRecyclerView();
        }

        private void InitComponentesLayout()
        {
            _container = FindViewById<CoordinatorLayout>(Resource.Id.container);
            _subConteiner = FindViewById<LinearLayout>(Resource.Id.sub_conteiner);
            _viewSemCartoes = FindViewById<RelativeLayout>(Resource.Id.view_sem_formas_de_pagamento);
        }

        /// <summary>
        /// Once a card has been added through the broadcast, coming back to this screen does not
        /// refetch. The list keeps the row inserted locally.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            if (!isCadastro)
                ObterFormasDePagamento();
        }

        private void ObterFormasDePagamento()
        {
            iformasDePagamentoPresenter.ObterFormasDePagamentoAsync();
        }

        private void ConstruirRecyclerView()
        {
            _recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_historico_pontos);
            // The list stays hidden until `FecharLoad` or `ExibirOuOcultarViewSemCartoes` shows
            // it.
            _recyclerView.Visibility = ViewStates.Gone;
            _recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            _recyclerView.SetItemAnimator(new DefaultItemAnimator());
            _formasDePagamentoRecyclerAdapter = new FormasDePagamentoRecyclerAdapter(new List<CartaoDeCreditoDTO>(), this, "8888-8888-8888-8888");
            // Removing before adding leaves each handler attached exactly once.
            _formasDePagamentoRecyclerAdapter.onClickConteiner -= this.NavegarParaDetalheCartao;
            _formasDePagamentoRecyclerAdapter.onClickConteiner += this.NavegarParaDetalheCartao;

            _formasDePagamentoRecyclerAdapter.onClickExcluir -= this.ExcluirCartao;
            _formasDePagamentoRecyclerAdapter.onClickExcluir += this.ExcluirCartao;

            _recyclerView.SetAdapter(_formasDePagamentoRecyclerAdapter);
            _recyclerView.Visibility = ViewStates.Gone;
        }

        private void NavegarParaDetalheCartao(object sender, int e)
        {

        }

        /// <summary>
        /// The adapter passes the tapped card as `sender` and its position as `e`. A sender of any
        /// other type clears the selection, so the dialog method shows the generic error instead of
        /// asking.
        /// </summary>
        private void ExcluirCartao(object sender, int e)
        {
            if (sender is CartaoDeCreditoDTO)
            {
                cartaoExcluir = (CartaoDeCreditoDTO)sender;
                this.position = e;
            }
            else
            {
                cartaoExcluir = null;
            }
            this.MostrarDialogoDeExclusaoDoCartao();
        }

        /// <summary>
        /// Hands the stored card to the presenter, which itself rejects null or a non-positive id.
        /// </summary>
        private void ExcluirCartao()
        {
            iformasDePagamentoPresenter.ExcluirCartao(this.cartaoExcluir);
        }

        /// <summary>
        /// Called by the presenter before each request. It hides the list and starts the progress
        /// dialog.
        /// </summary>
        public void AbrirLoad()
        {
            _recyclerView.Visibility = ViewStates.Gone;
            DeviceApp.ConfigStartLoading(this.progressDialog);
        }

        public void FecharLoad()
        {
            if (this.progressDialog != null)
            {
                _recyclerView.Visibility = ViewStates.Visible;
                this.progressDialog.Dismiss();
            }
        }

        public void ConstruirSemCartoes()
        {
            MapearClickNoBotaoParaCadastrarFormaDePagamento();
            ExibirOuOcultarViewSemCartoes(true);
        }

        /// <summary>
        /// `AddAll` replaces the adapter's contents rather than appending, so a repeated load does
        /// not duplicate rows.
        /// </summary>
        public void MontarListaDeFormasDePagamento(ICollection<CartaoDeCreditoDTO> _formasDePagamento)
        {
            _formasDePagamentoRecyclerAdapter.AddAll(_formasDePagamento);
            ExibirOuOcultarViewSemCartoes(false);
        }

        public void MostrarMensagem(string msg)
        {
            DeviceApp.ToastShow(msg, ToastLength.Short);
        }

        public void FinalizarActivity()
        {
            this.Finish();
        }

        /// <summary>
        /// Removes the row at the position recorded on the delete tap. When none remain, it
        /// switches to the no-cards view and wires its register button.
        /// </summary>
        public void CartaoExcluido()
        {
            this._formasDePagamentoRecyclerAdapter.removeItem(this.position);

            if (this._formasDePagamentoRecyclerAdapter.ItemCount == 0)
            {
                ConstruirSemCartoes();
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            this.MenuInflater.Inflate(Resource.Menu.MenuExtratoPontos, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// The wallet action opens card registration, like the empty-state button; the handler
        /// ignores its arguments. Any other item, such as Up, closes the screen.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (Resource.Id.acao_carteira.Equals(item.ItemId))
            {
                BotaoCadastrarFormaDePagamento_Click(new object(), null);
            }
            else
            {
                this.Finish();
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Unsubscribing first keeps repeated empty-state builds from stacking click handlers on
        /// the same button.
        /// </summary>
        private void MapearClickNoBotaoParaCadastrarFormaDePagamento()
        {
            var button = FindViewById<Button>(Resource.Id.btn_cadastrar_nova_forma_de_pagamento);
            button.Click -= BotaoCadastrarFormaDePagamento_Click;
            button.Click += BotaoCadastrarFormaDePagamento_Click;
        }

        private void BotaoCadastrarFormaDePagamento_Click(object sender, EventArgs e)
        {
            NavigateApp.ActivityToActivity(this, new CadastroCartaoActivity());
        }

        /// <summary>
        /// Exactly one of the no-cards view and the list is visible after each call.
        /// </summary>
        private void ExibirOuOcultarViewSemCartoes(bool exibir)
        {
            var _formasDePagamentoRecyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_historico_pontos);

            if (exibir)
            {
                _viewSemCartoes.Visibility = ViewStates.Visible;
                _formasDePagamentoRecyclerView.Visibility = ViewStates.Gone;
            }
            else
            {
                _formasDePagamentoRecyclerView.Visibility = ViewStates.Visible;
                _viewSemCartoes.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Only the last four characters are shown: for example, "0000123456" becomes "3456".
        /// Values of four characters or fewer are shown whole.
        /// </summary>
        private void MostrarDialogoDeExclusaoDoCartao()
        {
            string lastFourUltimosDigitos;
            if (cartaoExcluir == null)
            {
                this.MostrarMensagem(Mensagens.ErroGenerico);
                return;
            }

            lastFourUltimosDigitos = cartaoExcluir.UltimosDigitos;

            if (lastFourUltimosDigitos.Length > 4)
                lastFourUltimosDigitos = lastFourUltimosDigitos.Substring(lastFourUltimosDigitos.Length - 4, 4);


            // The confirmation message resource is formatted with those digits as its argument.
            dialog = DeviceApp.SimpleAlertDialog(this,
                GetString(Resource.String.confirmarExclusao),
                GetString(Resource.String.confirmarExclusaoCartaoMsg, lastFourUltimosDigitos));
            dialog.SetPositiveButton("Confirmar", RealizarExclusaoDoCartao);
            dialog.SetNegativeButton("Cancelar", FecharDialogo);
            dialog.Show();
        }

        /// <summary>
        /// Confirming sends the stored card to the presenter and then disposes the dialog builder.
        /// </summary>
        private void RealizarExclusaoDoCartao(object obj, EventArgs e)
        {
            ExcluirCartao();
            dialog.Dispose();
        }

        /// <summary>
        /// Cancelling clears the selection, so a later confirm path has no stale card.
        /// </summary>
        private void FecharDialogo(object obj, EventArgs e)
        {
            cartaoExcluir = null;
            dialog.Dispose();
        }

        /// <summary>
        /// Listens on the local broadcast manager for the card-registration action, with
        /// `AdicionarCartaoNovo` attached once.
        /// </summary>
        private void InitBroadcastReceiver()
        {
            cartaoReceiver = new BroadcastReceiverCadastroCartao();
            cartaoReceiver.OnCartaoReceived -= this.AdicionarCartaoNovo;
            cartaoReceiver.OnCartaoReceived += this.AdicionarCartaoNovo;
            LocalBroadcastManager.GetInstance(Application.Context).RegisterReceiver(cartaoReceiver, new IntentFilter("com.tellato.m.CADASTRO_CARTAO"));
        }

        /// <summary>
        /// `obj` is the received Intent. The new card is read from its "CartaoNovo" extra and
        /// copied into a list DTO that carries only the brand, id, holder and last digits.
        /// </summary>
        private void AdicionarCartaoNovo(object obj, EventArgs e)
        {
            if (obj != null && obj is Intent)
            {
                this.isCadastro = true;
                var CartaoNovo = NavigateApp.GetExtra<CartaoDeCreditoCadastradoDTO>((Intent)obj, "CartaoNovo");

                if (CartaoNovo != null)
                {
                    // An empty list means the no-cards view is showing, so the list is shown
                    // before the first row is inserted.
                    if (this._formasDePagamentoRecyclerAdapter.ItemCount == 0)
                        ExibirOuOcultarViewSemCartoes(false);

                    // `AddItem` inserts at the top, so the newest card appears first.
                    this._formasDePagamentoRecyclerAdapter.AddItem(new CartaoDeCreditoDTO()
                    {
                        Bandeira = CartaoNovo.Bandeira,
                        IdCartao = CartaoNovo.IdCartao,
                        Titular = CartaoNovo.Titular,
                        UltimosDigitos = CartaoNovo.UltimosDigitos
                    });
                }
                else
                {
                    this.MostrarMensagem(Mensagens.ErroGenerico);
                }
            }
            else
            {
                this.MostrarMensagem(Mensagens.ErroGenerico);
            }
        }

        /// <summary>
        /// Unregistering here stops the local broadcast manager from holding and calling this
        /// activity after it is destroyed.
        /// </summary>
        protected override void OnDestroy()
        {
            if (cartaoReceiver != null)
                LocalBroadcastManager.GetInstance(Application.Context).UnregisterReceiver(cartaoReceiver);
            base.OnDestroy();
        }
    }
}
