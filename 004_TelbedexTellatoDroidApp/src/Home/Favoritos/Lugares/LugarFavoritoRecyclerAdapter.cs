/*
 * Binds a list of favourite places to cards in an endless-scrolling RecyclerView, with a loading
 * footer below the data rows. The base adapter asks this class for data holders and a footer
 * holder. Each data row is filled from the item at the same index of `_listaDeLugaresFavoritos`.
 * The card's click callbacks pass a position back here. The adapter turns it into the matching
 * item and raises one of its three events, with that item as sender and the position as argument.
 * `RemoveEstabelecimento` drops a row by position and redraws the whole list.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.Extensions;
using Telbedex.Tellato.Estabelecimentos;
using Telbedex.Tellato.Enderecos;
using Telbedex.Tellato.Core.Helpers;

namespace Telbedex.Tellato.Droid.App.Home.Favoritos.Lugares
{
	public class LugarFavoritoRecyclerAdapter : EndlessRecyclerViewAdapter<EstabelecimentoPesquisa, LugarFavoritoRecyclerHolder, LugarFavoritoRecyclerAdapter.FooterViewHolder>
	{
		/// <summary>
		/// Raised when a card or its "see service" button is tapped. The sender is the place at the
		/// tapped position.
		/// </summary>
		public event EventHandler<int> OnClickNavegarParaOhHotSite;

		/// <summary>
		/// Raised when the favourite checkbox is tapped. The adapter does not change the item; the
		/// subscriber decides what to do.
		/// </summary>
		public event EventHandler<int> OnClickFavoritaEstabelecimento;

		/// <summary>
		/// Raised when the "repeat service" area is tapped. That area is only visible when the
		/// place has a last service.
		/// </summary>
		public event EventHandler<int> OnClickRepetirAgendamento;


		/// <summary>
		/// Holds the same list reference passed to the constructor. Every position from a holder or
		/// from `RemoveEstabelecimento` indexes into it.
		/// </summary>
		private List<EstabelecimentoPesquisa> _listaDeLugaresFavoritos = new List<EstabelecimentoPesquisa>();

        /// <summary>
        /// Set from the parent view whenever a data holder is created. Binding always follows
        /// holder creation, so it is set before `DefineImagemVindaDaUrl` uses it.
        /// </summary>
        private Context context;

        public LugarFavoritoRecyclerAdapter(List<EstabelecimentoPesquisa> listaDeLugaresFavoritos, Context context) : base(listaDeLugaresFavoritos, context)
		{
			_listaDeLugaresFavoritos = listaDeLugaresFavoritos;
		}

        /// <summary>
        /// Reuses the footer holder the base class offers and inflates the paging layout only when
        /// none is given.
        /// </summary>
        public override FooterViewHolder OnCreateFooterViewHolder(ViewGroup parent, FooterViewHolder reusableFooterHolder)
        {
            if (reusableFooterHolder == null)
            {
                return new FooterViewHolder(inflater.Inflate(Resource.Layout.favoritos_lugares_paginador, parent, false));
            }

            return reusableFooterHolder;
        }

        /// <summary>
        /// The footer always shows the same fixed "please wait" text, whatever the position.
        /// </summary>
        public override void OnBindFooterViewHolder(FooterViewHolder holder, int position)
        {
            holder.TextViewLoadingFooter.Text = "Por favor, aguarde...";
        }

        public override LugarFavoritoRecyclerHolder OnCreateDataViewHolder(ViewGroup parent, int viewType)
        {
            context = parent.Context;
            var view = LayoutInflater.From(context).Inflate(Resource.Layout.favoritos_lugares_card, parent, false);
            // Passes three private methods as the card's callbacks. A tap reaches the matching
            // event through them.
            return new LugarFavoritoRecyclerHolder(view, OnClickNavegarParaHotSite, RemoveEstabelecimentoFavorito, OnClickRepedirAgendamento);
		}

        /// <summary>
        /// Holders are recycled, so every field is written on each bind. The helpers below reset
        /// hidden parts too, so a reused card keeps nothing from the row it last showed.
        /// </summary>
        public override void OnBindDataViewHolder(LugarFavoritoRecyclerHolder cardDelugarFavorito, int position)
        {
            EstabelecimentoPesquisa estabelecimentoFavorito = _listaDeLugaresFavoritos[position];
            cardDelugarFavorito.FotoDoEstabelecimento.SetImageResource(Color.Transparent);

            DefineImagemVindaDaUrl(cardDelugarFavorito.FotoDoEstabelecimento, estabelecimentoFavorito.UrlFoto);

            cardDelugarFavorito.NomeDoEstabelecimento.Text = estabelecimentoFavorito.Nome;
            cardDelugarFavorito.EnderecoDoEstabelecimento.Text = estabelecimentoFavorito.Endereco;
            // Reflects the model's `Favorito` flag. A later rebind of this row restores the
            // checkbox from the model.
            cardDelugarFavorito.EhFavorito.Checked = estabelecimentoFavorito.Favorito;

            ConstruirDistanciaDoEstabelecimento(cardDelugarFavorito, estabelecimentoFavorito);

            ExibirTagSemAgendamentoOnline(cardDelugarFavorito.TagSemAgendamentoOnline, estabelecimentoFavorito.PossuiAgendamentoOnline);

            ExibeAvaliacoesEstabelecimento(cardDelugarFavorito.QuantidadeDeEstrelas, cardDelugarFavorito.QuantidadeDeAvaliacoes, estabelecimentoFavorito);

            ExibeUltimoServicoDoClienteNoEstabelecimento(cardDelugarFavorito, estabelecimentoFavorito.UltimoServicoRealizado);
        }

        /// <summary>
        /// Shows the "no online booking" tag only when the place lacks online booking. Otherwise it
        /// is set to Gone, which takes no space.
        /// </summary>
        private void ExibirTagSemAgendamentoOnline(LinearLayout conteiner, bool possuiAgendamentoOnline)
        {
            if (possuiAgendamentoOnline == false)
            {
                conteiner.Visibility = ViewStates.Visible;
                return;
            }
            conteiner.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Leaves the text empty unless both the place and the current location have latitude and
        /// longitude. The result is treated as kilometres.
        /// </summary>
        private void ConstruirDistanciaDoEstabelecimento(LugarFavoritoRecyclerHolder viewHolder, EstabelecimentoPesquisa estabelecimentoPesquisa)
        {
            var localicaoAtualDoUsuario = Localizacao.Current;

            if (estabelecimentoPesquisa.Latitude.HasValue && estabelecimentoPesquisa.Longitude.HasValue &&
               localicaoAtualDoUsuario.Latitude.HasValue && localicaoAtualDoUsuario.Longitude.HasValue)
            {
                var distancia = GeoLocation.FromDegrees(localicaoAtualDoUsuario.Latitude.Value, localicaoAtualDoUsuario.Longitude.Value)
                                           .DistanceTo(GeoLocation.FromDegrees(estabelecimentoPesquisa.Latitude.Value, estabelecimentoPesquisa.Longitude.Value));

                // At 1 km or more, the distance shows with one decimal in the current culture,
                // e.g. 2.345 → "~ 2.3km" (or "~ 2,3km").
                if (distancia >= 1)
                {
                    viewHolder.Favoritos_lugares_distancia.Text = string.Format("~ {0:0.0}km", distancia);
                    return;
                }

                // Below 1 km, the distance is converted to whole metres, e.g. 0.4567 →
                // Math.Round(456.7) = 457 → "~ 457m".
                viewHolder.Favoritos_lugares_distancia.Text = string.Format("~ {0}m", Convert.ToInt32((Math.Round(distancia * 1000))));
                return;
            }

            viewHolder.Favoritos_lugares_distancia.Text = string.Empty;
        }

        private void DefineImagemVindaDaUrl(ImageView fotoDoEstabelecimento, string urlFoto)
        {
            fotoDoEstabelecimento.CarregarImagemDeUrl(urlFoto, context, Resource.Drawable.lojaPadrao, null, false);
		}

        /// <summary>
        /// Hides the repeat-service row, its two dividers and both texts first. They are shown only
        /// when a last service exists, so a recycled card never keeps old data.
        /// </summary>
        private void ExibeUltimoServicoDoClienteNoEstabelecimento(LugarFavoritoRecyclerHolder viewHolder, UltimoServicoRealizadoPesquisa ultimoServicoRealizadoPesquisa)
        {
            viewHolder.RepetirServico.Visibility = ViewStates.Gone;
            viewHolder.LinhaDivisorRepetirServico.Visibility = ViewStates.Gone;
            viewHolder.LinhaDivisorRepetirServicoEnd.Visibility = ViewStates.Gone;
            viewHolder.TextoDeRepetirServico.Text = string.Empty;
            viewHolder.TextoDaDuracaoDoRepetirServico.Text = string.Empty;

            if (ultimoServicoRealizadoPesquisa != null)
            {
                viewHolder.RepetirServico.Visibility = ViewStates.Visible;
                viewHolder.LinhaDivisorRepetirServico.Visibility = ViewStates.Visible;
                viewHolder.LinhaDivisorRepetirServicoEnd.Visibility = ViewStates.Visible;
                viewHolder.TextoDeRepetirServico.Text = "Repetir " + ultimoServicoRealizadoPesquisa.Nome;
                // The duration in minutes is turned into display text by `TimeSpanHelper`.
                viewHolder.TextoDaDuracaoDoRepetirServico.Text = TimeSpanHelper.ConverterDuracaoParaTexto(ultimoServicoRealizadoPesquisa.DuracaoEmMinutos);
            }
        }

        /// <summary>
        /// The stars and the count are hidden unless the place allows ratings to be shown.
        /// </summary>
        private void ExibeAvaliacoesEstabelecimento(RatingBar estrelas, TextView quantidadeDeAvaliacoes, EstabelecimentoPesquisa estabelecimentoFavorito)
        {
            estrelas.Visibility = ViewStates.Gone;
            quantidadeDeAvaliacoes.Visibility = ViewStates.Gone;

            if (estabelecimentoFavorito.ExibeAvaliacoesEstabelecimento)
            {
                estrelas.Visibility = ViewStates.Visible;
                quantidadeDeAvaliacoes.Visibility = ViewStates.Visible;
                estrelas.Rating = (float)estabelecimentoFavorito.TotalEstrelas;

                // The plural form is used only when the count is above 1, so 0 and 1 both get the
                // singular "(N avaliação)".
                quantidadeDeAvaliacoes.Text = string.Format(estabelecimentoFavorito.TotalAvaliacoes > 1 ? "({0} avaliações)" : "({0} avaliação)", estabelecimentoFavorito.TotalAvaliacoes.ToString());
            }
        }

        /// <summary>
        /// Looks up the place by the position reported by the holder and raises
        /// `OnClickRepetirAgendamento`.
        /// </summary>
        private void OnClickRepedirAgendamento(int position)
        {
            OnClickRepetirAgendamento?.Invoke(_listaDeLugaresFavoritos[position], position);
        }

        private void OnClickNavegarParaHotSite(int position)
		{
			OnClickNavegarParaOhHotSite?.Invoke(_listaDeLugaresFavoritos[position], position);
		}

		private void RemoveEstabelecimentoFavorito(int position)
		{
			OnClickFavoritaEstabelecimento?.Invoke(_listaDeLugaresFavoritos[position], position);
		}

        /// <summary>
        /// Removes by index, so the position must still be valid in `_listaDeLugaresFavoritos`.
        /// `NotifyDataSetChanged` rebinds every visible row, not only the ones that moved.
        /// </summary>
        public void RemoveEstabelecimento(int position)
        {
            _listaDeLugaresFavoritos.RemoveAt(position);
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Holds the single text view of the paging footer.
        /// </summary>
        public class FooterViewHolder : RecyclerView.ViewHolder
        {
            public TextView TextViewLoadingFooter;

            public FooterViewHolder(View itemView) : base(itemView)
            {
                TextViewLoadingFooter = itemView.FindViewById<TextView>(Resource.Id.favoritos_lugares_textview_loading);
            }
        }


    }

}
