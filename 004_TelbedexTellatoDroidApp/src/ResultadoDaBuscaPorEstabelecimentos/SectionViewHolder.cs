/*
 * Holds the views of one establishment row in the result list and turns its taps into three
 * position callbacks. The favorite checkbox goes to one callback, the row and its photo share a
 * second, and the repeat-service layout goes to the third.
 */
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Estabelecimentos;
using System;

namespace Telbedex.Tellato.Droid.App.ResultadoDaBuscaPorEstabelecimentos
{
    public class SectionViewHolder : DataViewHolder
    {
        /// <summary>
        /// The properties are public and settable so that the adapter can fill and show or hide
        /// them for each establishment bound to this holder.
        /// </summary>
        public ImageView FotoDoEstabelecimento { get; set; }
        public CheckBox EhFavorito { get; set; }
        public TextView NomeDoEstabelecimento { get; set; }
        public TextView DistanciaDoEstabelecimento { get; set; }
        public TextView EnderecoDoEstabelecimento { get; set; }
        public TextView QuantidadeDeAvaliacoes { get; set; }
        public RatingBar QuantidadeDeEstrelas { get; set; }
        public LinearLayout TagSemAgendamentoOnline { get; set; }
        public LinearLayout ConteinerDeAvaliacoesDoEstabelecimento { get; set; }
        /// <summary>
        /// A RelativeLayout used as a tappable area, so its Click event is wired below like a
        /// button's.
        /// </summary>
        public RelativeLayout BotaoRepetirServico { get; set; }
        public View LinhaDivisorRepetirServico { get; set; }
        public View LinhaDivisorRepetirServicoFinal { get; set; }
        public TextView TextoDeRepetirServico { get; set; }
        public TextView TextoDaDuracaoDoRepetirServico { get; set; }

        /// <summary>
        /// Each callback receives AdapterPosition as read at click time, so a recycled holder
        /// reports the row it currently shows.
        /// </summary>
        public SectionViewHolder(View itemView, Action<int> onClickRepetirServico, Action<int> onClickFavoritar, Action<int> onClickIrParaHotSiteDoEstabelecimento) : base(itemView)
        {
            // FindViewById returns null for an id missing from the layout. For the checkbox, photo
            // and repeat layout, that null would make the handler wiring below throw.
            FotoDoEstabelecimento = itemView.FindViewById<ImageView>(Resource.Id.fotoFachadaEstabelecimento);
            EhFavorito = itemView.FindViewById<CheckBox>(Resource.Id.checkbox_favoritar_estabelecimento);
            NomeDoEstabelecimento = itemView.FindViewById<TextView>(Resource.Id.ResultadoBuscaPorEstabelecimentoNomeEstabelecimento);
            DistanciaDoEstabelecimento = itemView.FindViewById<TextView>(Resource.Id.textview_idTextoDestanciaDoEstabalecimento);
            ConteinerDeAvaliacoesDoEstabelecimento = itemView.FindViewById<LinearLayout>(Resource.Id.idConteinerDeAvaliacoesDoEstabalecimento);
            QuantidadeDeEstrelas = itemView.FindViewById<RatingBar>(Resource.Id.starAvaliacaoDoEstabalecimento);
            QuantidadeDeAvaliacoes = itemView.FindViewById<TextView>(Resource.Id.textview_idTextViewQuantidadeDeAvaliacoes);
            TextoDeRepetirServico = itemView.FindViewById<TextView>(Resource.Id.textview_BotaoRepetirServico);
            TextoDaDuracaoDoRepetirServico = itemView.FindViewById<TextView>(Resource.Id.textview_idTextoDuracaoDoServico);
            EnderecoDoEstabelecimento = itemView.FindViewById<TextView>(Resource.Id.textview_idEnderecoResultadoPorEstabelecimentos);
            TagSemAgendamentoOnline = itemView.FindViewById<LinearLayout>(Resource.Id.idTagSemAgendamentoOnline);
            BotaoRepetirServico = itemView.FindViewById<RelativeLayout>(Resource.Id.idBotaoRepetirServico);
            LinhaDivisorRepetirServico = itemView.FindViewById<View>(Resource.Id.viewDivisoraRepetirServico);
            LinhaDivisorRepetirServicoFinal = itemView.FindViewById<View>(Resource.Id.viewDivisoraRepetirServicoFinal);

            // The checkbox is routed to the favorite callback with the row position. That callback
            // can then decide what to do with the checked state the user just toggled.
            EhFavorito.Click -= (object sender, EventArgs e) => { onClickFavoritar(AdapterPosition); };
            EhFavorito.Click += (object sender, EventArgs e) => { onClickFavoritar(AdapterPosition); };
            itemView.Click -= (object sender, EventArgs e) => { onClickIrParaHotSiteDoEstabelecimento(AdapterPosition); };
            itemView.Click += (object sender, EventArgs e) => { onClickIrParaHotSiteDoEstabelecimento(AdapterPosition); };
            // The photo is wired to the same callback as the row, so a tap on either one reports
            // the same position.
            FotoDoEstabelecimento.Click -= (object sender, EventArgs e) => { onClickIrParaHotSiteDoEstabelecimento(AdapterPosition); };
            FotoDoEstabelecimento.Click += (object sender, EventArgs e) => { onClickIrParaHotSiteDoEstabelecimento(AdapterPosition); };
            // The repeat-service area uses the first constructor action, which is separate from
            // both the favorite and the row callbacks.
            BotaoRepetirServico.Click -= (object sender, EventArgs e) => { onClickRepetirServico(AdapterPosition); };
            BotaoRepetirServico.Click += (object sender, EventArgs e) => { onClickRepetirServico(AdapterPosition); };
        }
    }
}
