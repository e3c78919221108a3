/*
 * Holds the views of one favourite-place card and turns taps into position callbacks for the
 * adapter. The constructor looks up every child view by id once. It then wires the checkbox, the
 * whole card, the "see service" button and the repeat-service area to the three delegates. Each
 * handler reads `AdapterPosition` when the tap happens, not when the holder is built. The adapter
 * therefore gets the row's current index even after earlier rows were removed.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace Telbedex.Tellato.Droid.App.Home.Favoritos.Lugares
{
    public class LugarFavoritoRecyclerHolder : RecyclerView.ViewHolder
	{
        public ImageView FotoDoEstabelecimento { get; set; }
        public TextView NomeDoEstabelecimento { get; set; }
        public TextView EnderecoDoEstabelecimento { get; set; }
        public TextView QuantidadeDeAvaliacoes { get; set; }

        public CheckBox EhFavorito { get; set; }
        public RatingBar QuantidadeDeEstrelas { get; set; }
        public LinearLayout TagSemAgendamentoOnline { get; set; }

        public RelativeLayout RepetirServico { get; set; }

		public Button BotaoVerServico { get; set; }
        public View LinhaDivisorRepetirServico { get; set; }
        public View LinhaDivisorRepetirServicoEnd { get; set; }
        public TextView Favoritos_lugares_distancia { get; set; }
        public TextView TextoDeRepetirServico { get; set; }

        public TextView TextoDaDuracaoDoRepetirServico { get; set; }

		/// <summary>
		/// The first delegate handles navigation and is used for both the card and the button. The
		/// second handles the favourite checkbox, and the third handles repeating the last service.
		/// </summary>
		public LugarFavoritoRecyclerHolder(View itemView, Action<int> onClickNavegarParaHotSite, Action<int> onClickFavoritar, Action<int> onClickRepetirAgendamento) : base(itemView)
		{
            // Lookups return null if an id is missing from the inflated layout. Later `.Click`
            // wiring on that view would then fail in this constructor.
            FotoDoEstabelecimento = itemView.FindViewById<ImageView>(Resource.Id.favoritos_lugares_imagem_estabelecimento);
            NomeDoEstabelecimento = itemView.FindViewById<TextView>(Resource.Id.favoritos_lugares_nome_estabelecimento);
            EnderecoDoEstabelecimento = itemView.FindViewById<TextView>(Resource.Id.favoritos_lugares_endereco_estabelecimento);
            Favoritos_lugares_distancia = itemView.FindViewById<TextView>(Resource.Id.favoritos_lugares_distancia);
            QuantidadeDeEstrelas = itemView.FindViewById<RatingBar>(Resource.Id.favoritos_lugares_estrelas);
            QuantidadeDeAvaliacoes = itemView.FindViewById<TextView>(Resource.Id.favoritos_lugares_qtde_avaliacoes);
            EhFavorito = itemView.FindViewById<CheckBox>(Resource.Id.favoritos_lugares_favoritar_estabelecimento);
            RepetirServico = itemView.FindViewById<RelativeLayout>(Resource.Id.favoritos_lugares_repetir_agendamento);
            TagSemAgendamentoOnline = itemView.FindViewById<LinearLayout>(Resource.Id.book_online_tag_container);
            BotaoVerServico = itemView.FindViewById<Button>(Resource.Id.favoritos_lugares_botao_ver_servico);
            TextoDeRepetirServico = itemView.FindViewById<TextView>(Resource.Id.favoritos_lugares_repetir_agendamento_ultimo_servico);
            LinhaDivisorRepetirServico = itemView.FindViewById<View>(Resource.Id.favoritos_lugares_divisor_minimo);
            LinhaDivisorRepetirServicoEnd = itemView.FindViewById<View>(Resource.Id.favorito_lugares_barraFinal);
            TextoDaDuracaoDoRepetirServico = itemView.FindViewById<TextView>(Resource.Id.favoritos_lugares_repetir_agendamento_tempo);
            EhFavorito.Click -= (sender, e) => onClickFavoritar(AdapterPosition);
            // The checkbox toggles its visual state on its own. The model flag is only changed
            // elsewhere, and a rebind restores the checkbox from the model.
            EhFavorito.Click += (sender, e) => onClickFavoritar(AdapterPosition);

            itemView.Click -= (sender, e) => onClickNavegarParaHotSite(AdapterPosition);
            // Tapping anywhere on the card opens the place's page, the same as tapping the "see
            // service" button.
            itemView.Click += (sender, e) => onClickNavegarParaHotSite(AdapterPosition);

            BotaoVerServico.Click -= (sender, e) => onClickNavegarParaHotSite(AdapterPosition);
            BotaoVerServico.Click += (sender, e) => onClickNavegarParaHotSite(AdapterPosition);

            RepetirServico.Click -= (sender, e) => onClickRepetirAgendamento(AdapterPosition);
            // The repeat-service area is hidden unless the place has a last service. While hidden
            // it cannot be tapped, so this callback only fires for such places.
            RepetirServico.Click += (sender, e) => onClickRepetirAgendamento(AdapterPosition);
        }
	}
}
