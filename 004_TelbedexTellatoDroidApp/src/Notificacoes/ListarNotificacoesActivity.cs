/*
 * Lists the user's notifications in pages of ten. The first page is requested on create, and each
 * scroll to the end shows the loading row and asks the presenter for the next page number. The
 * presenter answers through InserirNotificacoes, NenhumaNotificacaoEncontrada, the load calls and
 * FecharActivity. A page shorter than ten marks the end, after which scrolling asks for nothing.
 * Tapping a row turns the notification's action into the screen to open, with its value as an
 * extra, or shows its text when the action has no screen.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Agendamentos.Models;
using Telbedex.Tellato.Droid.App.Avaliacoes;
using Telbedex.Tellato.Droid.App.Home.Favoritos.Lugares;
using Telbedex.Tellato.Droid.App.MeusCompromisso;
using Telbedex.Tellato.Droid.App.MeusCompromisso.Detalhe;
using Telbedex.Tellato.Droid.App.PagamentoOnline;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Notificacoes;
using Telbedex.Tellato.Notificacoes.Enums;

namespace Telbedex.Tellato.Droid.App.Notificacoes
{
    /// <summary>
    /// The signed-in user's notifications, a page at a time as the list reaches its end; a tap
    /// does what the notification's action names.
    /// </summary>
    [Activity(Label = "Estudio Exemplo", Icon = "@drawable/ic_tellato", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ListarNotificacoesActivity : BaseActivity, IListarNotificacoesActivity, ICommunicator, LugaresFavoritosFragment.IScrollListener
    {
        /// <summary>
        /// A page with fewer rows than this is taken as the last.
        /// </summary>
        private const int QuantidadeDeRegistros = 10;

        private IListarNotificacoesPresenter presenter;
        private ProgressDialog progressDialog;
        private NotificacoesAdapter adapter;
        /// <summary>
        /// The page last requested; it grows by one before each further request.
        /// </summary>
        private int pagina = 1;
        /// <summary>
        /// Set once a page arrives short; after that, scrolling to the end requests nothing.
        /// </summary>
        private bool acabou;

        protected override int LayoutResource => Resource.Layout.listar_notificacoes_activity;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            progressDialog = new ProgressDialog(this);
            var lista = FindViewById<RecyclerView>(Resource.Id.notificacoes_lista);
            lista.SetLayoutManager(new LinearLayoutManager(this));
            lista.AddOnScrollListener(new LugaresFavoritosFragment.MyEndlessRecyclerViewScrollListener(this));
            adapter = new NotificacoesAdapter(this);
            lista.SetAdapter(adapter);
            presenter = new ListarNotificacoesPresenter(this);
            presenter.ObterNotificacoesPorPagina(pagina);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Any menu item closes the screen.
            Finish();
            return true;
        }

        public void CarregarMaisNotification()
        {
            if (acabou)
                return;
            adapter.ShowLoadingIndicator();
            // Pre-increment: with page 1 loaded, the next request is for page 2.
            presenter.ObterNotificacoesPorPagina(++pagina);
        }

        public void OnScrolledToBottom() => CarregarMaisNotification();

        /// <summary>
        /// More pages are asked for only while the adapter does not report that it is refreshing.
        /// </summary>
        public bool EndlessScrollEnabled() => !adapter.IsRefreshing();

        public void InserirNotificacoes(List<Notificacao> items)
        {
            // Example: 10 rows leave more to ask for, and 7 rows end the paging. A last page of
            // exactly 10 leads to one more request.
            acabou = items.Count < QuantidadeDeRegistros;
            adapter.AddNewPage(items);
        }

        public void NenhumaNotificacaoEncontrada()
        {
            var vazio = FindViewById<TextView>(Resource.Id.notificacoes_vazio);
            vazio.Text = Mensagens.Notificacoes.NenhumaNotificacaoEncontrada;
            vazio.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// The action's value is the notification's Parametro, else the appointment it is tied to.
        /// </summary>
        private void Abrir(Notificacao notificacao)
        {
            // Parametro wins when present; otherwise the appointment's IdHorario is used as text,
            // and when both are missing the value is null.
            var valor = notificacao.Parametro ?? notificacao.IdHorario?.ToString();
            Intent intent;
            switch (notificacao.AcaoNotificacaoPushEnum)
            {
                case AcaoNotificacaoPushEnum.AbrirDetalheDoAgendamento:
                    intent = new Intent(this, typeof(MeusCompromissosDetalhesActivity));
                    // The details screen gets only the id, under a key distinct from the one the
                    // appointments list uses to pass a full appointment.
                    NavigateApp.PutExtra(intent, "ListarNotificaoesActivity.MeusCompromissosDetalhesActivity", valor);
                    break;
                case AcaoNotificacaoPushEnum.AbrirMeusCompromissos:
                    intent = new Intent(this, typeof(MeusCompromissosActivity));
                    break;
                case AcaoNotificacaoPushEnum.AbrirAvaliacaoDoAgendamento:
                    intent = new Intent(this, typeof(AvaliacoesActivity));
                    // The rating screen needs the establishment id and the appointment value, both
                    // as text.
                    NavigateApp.PutExtra(intent, "MeusCompromissosDetallesActivity.IdDoEstabelecimento", notificacao.IdEstabelecimento.ToString());
                    NavigateApp.PutExtra(intent, "MeusCompromissosDetallesActivity.IdDoHorario", valor);
                    break;
                case AcaoNotificacaoPushEnum.AbrirPagamentoOnline:
                    intent = new Intent(this, typeof(PagamentoOnlineActivity));
                    NavigateApp.PutExtra(intent, "AgendamentoRealizadoActivity.Id_Agendamento", valor);
                    // Payment opens with the value as the appointment id and an establishment
                    // model built from the notification's id and name.
                    NavigateApp.PutExtra(intent, "AgendamentoRealizadoActivity.DadosDoEstabelecimentoModel", new DadosDoEstabelecimentoModel { Id = notificacao.IdEstabelecimento, Nome = notificacao.Estabelecimento });
                    break;
                default:
                    // An action with no screen only shows the notification's text as a long toast
                    // and opens nothing.
                    ExibirMensagem(notificacao.Texto);
                    return;
            }
            NavigateApp.ToIntent(this, intent);
        }

        public void ExibirMensagem(string message)
        {
            message.ToastShow(ToastLength.Long);
        }

        public void AbrirLoad()
        {
            progressDialog.ConfigStartLoading();
        }

        public void FecharLoad()
        {
            progressDialog.Dismiss();
        }

        public void FecharActivity()
        {
            Finish();
        }

        /// <summary>
        /// Each row: the title, the text, the establishment and when it was sent.
        /// </summary>
        private class NotificacoesAdapter : EndlessRecyclerViewAdapter<Notificacao, NotificacoesAdapter.Linha, NotificacoesAdapter.Linha>
        {
            private readonly ListarNotificacoesActivity activity;

            public NotificacoesAdapter(ListarNotificacoesActivity activity) : base(new List<Notificacao>(), activity)
            {
                this.activity = activity;
            }

            public override Linha OnCreateFooterViewHolder(ViewGroup parent, Linha reusableFooterHolder)
            {
                // The footer holder is reused when given; otherwise it is inflated from the shared
                // pager layout, whose waiting text is set on bind.
                return reusableFooterHolder ?? new Linha(inflater.Inflate(Resource.Layout.favoritos_lugares_paginador, parent, false));
            }

            public override void OnBindFooterViewHolder(Linha holder, int position)
            {
                holder.ItemView.FindViewById<TextView>(Resource.Id.favoritos_lugares_textview_loading).Text = "Por favor, aguarde...";
            }

            public override Linha OnCreateDataViewHolder(ViewGroup parent, int viewType)
            {
                var linha = new Linha(inflater.Inflate(Resource.Layout.notificacao_item, parent, false));
                // Wired once per row; the notification is looked up at tap time by the row's
                // current position.
                linha.ItemView.Click += (s, e) => activity.Abrir(data[linha.AdapterPosition]);
                return linha;
            }

            public override void OnBindDataViewHolder(Linha holder, int position)
            {
                var notificacao = data[position];
                holder.ItemView.FindViewById<TextView>(Resource.Id.notificacao_titulo).Text = notificacao.Titulo;
                holder.ItemView.FindViewById<TextView>(Resource.Id.notificacao_texto).Text = notificacao.Texto;
                holder.ItemView.FindViewById<TextView>(Resource.Id.notificacao_estabelecimento).Text = notificacao.Estabelecimento;
                // The stored time goes through ToLocalTime before being shown as day/month/year
                // hour:minute.
                holder.ItemView.FindViewById<TextView>(Resource.Id.notificacao_data).Text = $"{notificacao.DataHora.ToLocalTime():dd/MM/yyyy HH:mm}";
            }

            public class Linha : RecyclerView.ViewHolder
            {
                public Linha(View itemView) : base(itemView)
                {
                }
            }
        }
    }
}
