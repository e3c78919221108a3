/*
 * Binds EstabelecimentoComPontosFidelidade items to rows of the loyalty points list. Each row
 * shows the photo, name, distance from the current location and point balance; it also shows how
 * many points expire and in how many days, when there are any. Row taps arrive from
 * PontosDeFidelidadeRecycleHolder as an adapter position. They are mapped back to the item and
 * raised again as OnClickEstabelecimento, with the item as sender. AddAll replaces the whole
 * backing list and redraws every row. The file also declares a view holder and an event-args type
 * that report the tapped view and its position through a callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using Telbedex.Tellato.ProgramaDeFidelidade;
using Android.Content;
using Android.Widget;
using Android.Views;
using Telbedex.Tellato.Droid.Extensions;
using Telbedex.Tellato.Core.Helpers;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade
{
    class PontosDeFidelidadeRecycleAdapter : RecyclerView.Adapter
    {
        private Context _context;
        private bool isLog;
        public event EventHandler<int> OnClickEstabelecimento;
        /// <summary>
        /// The constructor argument replaces this initializer. This list is the only source for
        /// ItemCount and binding, so it must not change without a Notify call.
        /// </summary>
        private List<EstabelecimentoComPontosFidelidade> _estabelecimentoComPontosFidelidade = new List<EstabelecimentoComPontosFidelidade>();
        public PontosDeFidelidadeRecycleAdapter(List<EstabelecimentoComPontosFidelidade> estabelecimentoComPontosFidelidade, Context context, bool isLog)
        {
            this._estabelecimentoComPontosFidelidade = estabelecimentoComPontosFidelidade;
            this._context = context;
            this.isLog = isLog;
        }
        /// <summary>
        /// Rows are inflated with the context given to the constructor, not the parent's context;
        /// attachToRoot is false because RecyclerView attaches the row itself.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new PontosDeFidelidadeRecycleHolder(LayoutInflater.From(_context).
                                Inflate(Resource.Layout.adapter_pontos, parent, false), OnClickAcao);
        }
        /// <summary>
        /// The position comes from AdapterPosition. It is -1 if the row is tapped while being
        /// removed, and then the tap is ignored.
        /// </summary>
        void OnClickAcao(int position)
        {
            if (position < 0)
                return;
            // Handlers receive the item itself as sender and the position as the int argument.
            OnClickEstabelecimento?.Invoke(_estabelecimentoComPontosFidelidade[position], position);
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            // The cast relies on every holder coming from OnCreateViewHolder above.
            var holder = viewHolder as PontosDeFidelidadeRecycleHolder;
            DefineImagemVindaDaUrl(holder.imageView_Estabelecimento, _estabelecimentoComPontosFidelidade[position].UrlFoto);
            holder.textView_nome_estabelecimento.Visibility = ViewStates.Visible;
            ConstruirDistanciaDoEstabelecimento(holder, _estabelecimentoComPontosFidelidade[position]);
            holder.textView_nome_estabelecimento.Text = _estabelecimentoComPontosFidelidade[position].Nome;
            // Only balances above 1 take the plural: 5 gives "5 pontos", while 1 and 0 give "1
            // ponto" and "0 ponto".
            if (_estabelecimentoComPontosFidelidade[position].SaldoDePontos > 1)
            {
                holder.textview_Pontuacao.Text = _estabelecimentoComPontosFidelidade[position].SaldoDePontos.ToString() + " pontos";
            }
            else
            {
                holder.textview_Pontuacao.Text = _estabelecimentoComPontosFidelidade[position].SaldoDePontos.ToString() + " ponto";
            }
            // The expiry line is shown or hidden on every bind, so a recycled row never keeps the
            // previous item's text.
            if (_estabelecimentoComPontosFidelidade[position].PontosAExpirar.Pontos > 0)
            {
                holder.textview_pontos_a_vencer.Visibility = ViewStates.Visible;
                holder.textview_pontos_a_vencer.Text = FormatarMensagemPontosAExpirar(_estabelecimentoComPontosFidelidade[position].PontosAExpirar.Pontos, _estabelecimentoComPontosFidelidade[position].PontosAExpirar.Dias);
            }
            else {
                holder.textview_pontos_a_vencer.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Distance is shown only when both the establishment and the current location have
        /// latitude and longitude. Otherwise the location block is hidden and the text cleared,
        /// which also resets a recycled row.
        /// </summary>
        void ConstruirDistanciaDoEstabelecimento(PontosDeFidelidadeRecycleHolder viewLayout, EstabelecimentoComPontosFidelidade estabelecimentoComPontosFidelidade)
        {
            var localizacao = Enderecos.Localizacao.Current;
            double? distancia = null;
            if (estabelecimentoComPontosFidelidade.Latitude.HasValue && estabelecimentoComPontosFidelidade.Longitude.HasValue)
            {
                if (localizacao.Latitude.HasValue && localizacao.Longitude.HasValue)
                {
                    distancia = GeoLocation.FromDegrees(localizacao.Latitude.Value, localizacao.Longitude.Value)
                             .DistanceTo(GeoLocation.FromDegrees(estabelecimentoComPontosFidelidade.Latitude.Value, estabelecimentoComPontosFidelidade.Longitude.Value));
                    viewLayout.linearlayout_localizacao.Visibility = ViewStates.Visible;
                    // The value is treated as kilometres: 3.14 prints as "A 3.1km" (the decimal
                    // separator follows the current culture), and 0.4567 becomes 456.7, which
                    // rounds to "A 457m".
                    if (distancia >= 1)
                    {
                        viewLayout.textview_distancia.Text = string.Format("A {0:0.0}km", distancia);
                    }
                    else
                    {
                        viewLayout.textview_distancia.Text = string.Format("A {0}m", Convert.ToInt32(System.Math.Round((double)(distancia * 1000))));
                    }
                    return;
                }
            }
            viewLayout.linearlayout_localizacao.Visibility = ViewStates.Gone;
            viewLayout.textview_distancia.Text = string.Empty;
        }

        /// <summary>
        /// Each part is pluralised separately: (3, 1) gives "3 pontos vencem em até 1 dia " and (1,
        /// 5) gives "1 ponto vence em até 5 dias "; the result ends with a space.
        /// </summary>
        string FormatarMensagemPontosAExpirar(int pontos, int dias)
        {
            var msgPontosAExpirar = pontos > 1 ? " pontos vencem em até " : " ponto vence em até ";
            var msgDiasParaExpirar = dias > 1 ? " dias " : " dia ";
            return pontos + msgPontosAExpirar + dias + msgDiasParaExpirar;
        }
        /// <summary>
        /// Both branches pass the same URL; whether urlFoto is null only decides which drawable is
        /// passed as the third argument.
        /// </summary>
        void DefineImagemVindaDaUrl(ImageView imageView_Estabelecimento, string urlFoto)
        {
            if (urlFoto != null)
            {
                imageView_Estabelecimento.CarregarImagemDeUrl(urlFoto,this._context, Resource.Drawable.bg_padrao);
            }
            else
            {
                imageView_Estabelecimento.CarregarImagemDeUrl(urlFoto, this._context, Resource.Drawable.bg_padrao_agendamento);
            }
        }
        public override int ItemCount => _estabelecimentoComPontosFidelidade.Count;
        internal void AddAll(System.Collections.Generic.IEnumerable<ProgramaDeFidelidade.EstabelecimentoComPontosFidelidade> estabelecimentos)
        {
            // ToList builds a new list, so later changes to the caller's collection do not reach
            // the adapter; NotifyDataSetChanged then redraws all rows.
            _estabelecimentoComPontosFidelidade = estabelecimentos.ToList();
            NotifyDataSetChanged();
        }
    }

    /// <summary>
    /// Reports a tap on the whole row view as a PontosDeFidelidadeRecycleAdapterClickEventArgs
    /// carrying that view and the position read at tap time.
    /// </summary>
    public class PontosDeFidelidadeRecycleAdapterViewHolder : RecyclerView.ViewHolder
    {
        public PontosDeFidelidadeRecycleAdapterViewHolder(View itemView, Action<PontosDeFidelidadeRecycleAdapterClickEventArgs> clickListener) :
            base(itemView)
        {
            // AdapterPosition is read inside the lambda when the tap happens, so it gives the
            // row's current place rather than the place it had when the holder was created.
            itemView.Click += (sender, e) => clickListener(new PontosDeFidelidadeRecycleAdapterClickEventArgs { View = itemView, Position = AdapterPosition });
        }
    }
    public class PontosDeFidelidadeRecycleAdapterClickEventArgs : EventArgs
    {
        public View View { get; set; }
        public int Position { get; set; }
    }
}
