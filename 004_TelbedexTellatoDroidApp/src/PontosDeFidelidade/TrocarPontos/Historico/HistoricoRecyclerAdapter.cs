/*
 * Adapter for the loyalty points movement history, built on EndlessRecyclerViewAdapter with
 * separate data and footer holders. OnCreateDataViewHolder inflates a row and gives the new holder
 * the OnClickTroca callback, so row taps come back here and leave as OnClickTrocar with the record
 * as sender. OnBindDataViewHolder first writes the zero-padded day, the abbreviated month name in
 * pt-BR and the plain text, then sets the timeline connectors for the row's position. It then
 * hands off to one Montar method per record type, which sets the icon, the colours, an optional
 * coloured span and the secondary text. Every bind reads from items, the list given to the
 * constructor, and the footer only shows a wait message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.ProgramaDeFidelidade;
using Telbedex.Tellato.ProgramaDeFidelidade.DTO;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Historico
{
    public class HistoricoRecyclerAdapter : EndlessRecyclerViewAdapter<RegistroHistoricoDeMovimentacao, HistoricoRecyclerHolder, FooterViewHolder>
    {
        /// <summary>
        /// The list given to the constructor; ItemCount, every bind and OnClickTroca index into it
        /// by adapter position.
        /// </summary>
        private List<RegistroHistoricoDeMovimentacao> items;
        Context _context;
        public event EventHandler<int> OnClickTrocar;
        public HistoricoRecyclerAdapter(List<RegistroHistoricoDeMovimentacao> data, Context context) : base(data, context)
        {
            items = data;
            _context = context;
        }

        /// <summary>
        /// Pads single-digit days to two characters, so "7" becomes "07" while "15" is returned
        /// unchanged. The input comes from DateTime.Day, so it always parses as 1 to 31.
        /// </summary>
        private string RetornarLayoutDiaDoMes(string dia)
        {
            int dia_int = Int32.Parse(dia);

            if (dia_int < 10)
                return "0" + dia_int;
            else
                return dia;
        }

        /// <summary>
        /// Dispatches on the record type to the method that styles the row. Nenhum is styled the
        /// same way as ExpiracaoDePontos, and any other value leaves the recycled row's icon and
        /// colours unchanged.
        /// </summary>
        private void MontarParteDinamicaDoHistoricoItem(TextView tv_dia, TextView tv_mes, TextView tv_msg_principal, TextView tv_msg_complementar, TextView tv_trocar,ImageView img_vw_trocar, LinearLayout container_trocar, ImageView img_vw_tipo_evento, TipoRegistroHistoricoDeMovimentacaoDTOEnum tipoDoRegistro, string detalhe, string destaque, string texto, DateTime data,RelativeLayout linearHistorico)
        {
            switch (tipoDoRegistro)
            {
                case TipoRegistroHistoricoDeMovimentacaoDTOEnum.EntradaNoProgramaDeFidelidade:
                    MontarViewEntradaNoProgramaDeFidelidade(tv_dia, tv_mes, tv_msg_principal, tv_msg_complementar, container_trocar, img_vw_tipo_evento, texto, data);
                    break;
                case TipoRegistroHistoricoDeMovimentacaoDTOEnum.PontosVaoExpirar:
                    // Arguments go by position: the record's Destaque lands in the parameter named
                    // detalhe, and that parameter is the span that gets highlighted.
                    MontarViewPontosVaoExpirar(tv_dia, tv_mes, tv_msg_principal, tv_msg_complementar, container_trocar, img_vw_tipo_evento, destaque, texto, detalhe, linearHistorico);
                    break;
                case TipoRegistroHistoricoDeMovimentacaoDTOEnum.GanhoDePontos:
                    MontarViewGanhoDePontos(tv_dia, tv_mes, tv_msg_principal, tv_msg_complementar, img_vw_tipo_evento, detalhe, texto, destaque);
                    break;
                case TipoRegistroHistoricoDeMovimentacaoDTOEnum.UsoDePontos:
                    MontarViewUsoDePontos(tv_dia, tv_mes, tv_msg_principal, tv_msg_complementar, img_vw_tipo_evento, destaque, texto);
                    break;
                case TipoRegistroHistoricoDeMovimentacaoDTOEnum.ExtornoGanhoDePontos:
                    MontarViewExtornoGanhoDePontos(tv_dia, tv_mes, tv_msg_principal, tv_msg_complementar, img_vw_tipo_evento, detalhe, texto, destaque);
                    break;
                case TipoRegistroHistoricoDeMovimentacaoDTOEnum.ExtornoUsoDePontos:
                    MontarViewExtornoDePontosUsados(tv_dia, tv_mes, tv_msg_principal, tv_msg_complementar, img_vw_tipo_evento, detalhe, texto, destaque);
                    break;
                case TipoRegistroHistoricoDeMovimentacaoDTOEnum.ExpiracaoDePontos:
                    MontarViewExpiracaoDePontos(tv_dia, tv_mes, tv_msg_principal, tv_msg_complementar, container_trocar, img_vw_tipo_evento, detalhe, texto, destaque);
                    break;
                case TipoRegistroHistoricoDeMovimentacaoDTOEnum.ValidadeProrrogada:
                    MontarViewValidadeProrrogada(tv_dia, tv_mes, tv_msg_principal, tv_msg_complementar, img_vw_tipo_evento, destaque, texto);
                    break;
                case TipoRegistroHistoricoDeMovimentacaoDTOEnum.Nenhum:
                    MontarViewExpiracaoDePontos(tv_dia, tv_mes, tv_msg_principal, tv_msg_complementar, container_trocar, img_vw_tipo_evento, detalhe, texto, destaque);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Expired points: sad balloon icon, dark grey highlight, the detail text always shown, and
        /// the exchange container hidden.
        /// </summary>
        private void MontarViewExpiracaoDePontos(TextView tv_dia, TextView tv_mes, TextView tv_msg_principal, TextView tv_msg_complementar, LinearLayout container_trocar, ImageView img_vw_tipo_evento, string detalhe, string texto, string destaque)
        {
            img_vw_tipo_evento.SetImageResource(Resource.Drawable.img_balao_triste);
            tv_dia.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.cinza_escuro)));
            tv_mes.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.cinza_escuro)));

            // Gives the day, the month and the highlighted span the same dark grey; the rest of
            // the main text is black, whatever colour a recycled view had.
            tv_msg_principal.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.preto)));
            AplicarCorATrechoDoTexto(tv_msg_principal, texto, destaque, Resource.Color.cinza_escuro);

            tv_msg_complementar.Text = detalhe;
            tv_msg_complementar.Visibility = ViewStates.Visible;
            container_trocar.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Points used: plain balloon icon with beige day, month and highlight, and no secondary
        /// text.
        /// </summary>
        private void MontarViewUsoDePontos(TextView tv_dia, TextView tv_mes, TextView tv_msg_principal, TextView tv_msg_complementar, ImageView img_vw_tipo_evento, string destaque, string texto)
        {
            img_vw_tipo_evento.SetImageResource(Resource.Drawable.img_balao);
            tv_dia.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.bege)));
            tv_mes.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.bege)));
            tv_msg_principal.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.preto)));
            // The black base colour is set before the span, so only the highlighted part takes the
            // accent colour and the rest of the text stays black.
            AplicarCorATrechoDoTexto(tv_msg_principal, texto, destaque, Resource.Color.bege);

            tv_msg_complementar.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Extended validity: beige day and month but a red highlight inside black text, and no
        /// secondary text.
        /// </summary>
        private void MontarViewValidadeProrrogada(TextView tv_dia, TextView tv_mes, TextView tv_msg_principal, TextView tv_msg_complementar, ImageView img_vw_tipo_evento, string destaque, string texto)
        {
            img_vw_tipo_evento.SetImageResource(Resource.Drawable.img_balao_triste_whtie);
            tv_dia.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.bege)));
            tv_mes.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.bege)));
            tv_msg_principal.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.preto)));
            AplicarCorATrechoDoTexto(tv_msg_principal, texto, destaque, Resource.Color.vermelho_tres);

            tv_msg_complementar.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Points earned: happy balloon icon in green. The detail line shows only when there is
        /// detail text, so an empty or null detail hides it.
        /// </summary>
        private void MontarViewGanhoDePontos(TextView tv_dia, TextView tv_mes, TextView tv_msg_principal, TextView tv_msg_complementar, ImageView img_vw_tipo_evento, string detalhe, string texto, string destaque)
        {
            img_vw_tipo_evento.SetImageResource(Resource.Drawable.img_balao_alegre);
            tv_dia.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.verde)));
            tv_mes.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.verde)));
            tv_msg_principal.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.preto)));
            AplicarCorATrechoDoTexto(tv_msg_principal, texto, destaque, Resource.Color.verde);

            if (!string.IsNullOrEmpty(detalhe))
            {
                tv_msg_complementar.Text = detalhe;
                tv_msg_complementar.Visibility = ViewStates.Visible;
            }
            else
            {
                tv_msg_complementar.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Reversal of earned points: orange day, month and highlight, with the detail line shown
        /// only when detail text exists.
        /// </summary>
        private void MontarViewExtornoGanhoDePontos(TextView tv_dia, TextView tv_mes, TextView tv_msg_principal, TextView tv_msg_complementar, ImageView img_vw_tipo_evento, string detalhe, string texto, string destaque)
        {
            img_vw_tipo_evento.SetImageResource(Resource.Drawable.img_balao_triste_verde);
            tv_dia.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.laranja)));
            tv_mes.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.laranja)));
            tv_msg_principal.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.preto)));
            AplicarCorATrechoDoTexto(tv_msg_principal, texto, destaque, Resource.Color.laranja);

            if (!string.IsNullOrEmpty(detalhe))
            {
                tv_msg_complementar.Text = detalhe;
                tv_msg_complementar.Visibility = ViewStates.Visible;
            }
            else
            {
                tv_msg_complementar.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Reversal of used points: green colours with the orange happy balloon, and the same
        /// detail rule as the other reversal.
        /// </summary>
        private void MontarViewExtornoDePontosUsados(TextView tv_dia, TextView tv_mes, TextView tv_msg_principal, TextView tv_msg_complementar, ImageView img_vw_tipo_evento, string detalhe, string texto, string destaque)
        {
            img_vw_tipo_evento.SetImageResource(Resource.Drawable.img_balao_alegre_laranja);
            tv_dia.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.verde)));
            tv_mes.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.verde)));
            tv_msg_principal.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.preto)));
            AplicarCorATrechoDoTexto(tv_msg_principal, texto, destaque, Resource.Color.verde);


            if (!string.IsNullOrEmpty(detalhe))
            {
                tv_msg_complementar.Text = detalhe;
                tv_msg_complementar.Visibility = ViewStates.Visible;
            }
            else
            {
                tv_msg_complementar.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Points about to expire: empty balloon icon and orange highlight. Both the secondary text
        /// and the exchange container are hidden, and the whole row is made clickable.
        /// </summary>
        private void MontarViewPontosVaoExpirar(TextView tv_dia, TextView tv_mes, TextView tv_msg_principal, TextView tv_msg_complementar, LinearLayout container_trocar, ImageView img_vw_tipo_evento, string detalhe, string texto, string destaque, RelativeLayout linearHistorico)
        {
            img_vw_tipo_evento.SetImageResource(Resource.Drawable.img_balao_vzio);
            tv_dia.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.laranja)));
            tv_mes.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.laranja)));
            tv_msg_principal.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.preto)));
            AplicarCorATrechoDoTexto(tv_msg_principal, texto, detalhe, Resource.Color.laranja);

            tv_msg_complementar.Visibility = ViewStates.Gone;
            container_trocar.Visibility = ViewStates.Gone;
            linearHistorico.Clickable = true;
        }

        /// <summary>
        /// Colours the first occurrence of detalhe inside texto and replaces the view's text with
        /// the styled copy. For example, texto "Você ganhou 50 pontos" with detalhe "50 pontos"
        /// gives index 12, so characters 12 to 21 take the colour. With an empty or null detalhe,
        /// nothing changes and the plain text set during bind stays.
        /// </summary>
        private void AplicarCorATrechoDoTexto(TextView tv_msg_principal, string texto, string detalhe, int cor)
        {
            if (!string.IsNullOrEmpty(detalhe))
            {
                int index = texto.IndexOf(detalhe);

                SpannableString spannable = new SpannableString(texto);

                spannable.SetSpan(new ForegroundColorSpan(new Color(ContextCompat.GetColor(_context, cor))), index,
                            index + detalhe.Length, 0);


                tv_msg_principal.TextFormatted = spannable;
            }
        }

        /// <summary>
        /// Joining the programme: the day, month and whole main text share one red colour, with no
        /// span, secondary text or exchange container.
        /// </summary>
        private void MontarViewEntradaNoProgramaDeFidelidade(TextView tv_dia, TextView tv_mes, TextView tv_msg_principal, TextView tv_msg_complementar, LinearLayout container_trocar, ImageView img_vw_tipo_evento, string texto, DateTime data)
        {
            img_vw_tipo_evento.SetImageResource(Resource.Drawable.img_balao_natal);
            tv_dia.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.vermelho_tres)));
            tv_mes.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.vermelho_tres)));
            tv_msg_principal.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.vermelho_tres)));

            tv_msg_complementar.Visibility = ViewStates.Gone;
            container_trocar.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Counts data records only. ValidarLineaSupInfImage compares positions with this value to
        /// find the last row.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                return items.Count;
            }
        }

        
        /// <summary>
        /// Inflates itemview_footer only when no reusable holder is given; otherwise it returns the
        /// holder it was handed, so one footer instance can be kept across calls.
        /// </summary>
        public override FooterViewHolder OnCreateFooterViewHolder(ViewGroup parent, FooterViewHolder reusableFooterHolder)
        {
            if (reusableFooterHolder == null)
            {
                var view = inflater.Inflate(Resource.Layout.itemview_footer, parent, false);
                return new FooterViewHolder(view);
            }

            return reusableFooterHolder;
        }

        /// <summary>
        /// Sets the wait message on every bind, so the footer text is the same wherever it appears.
        /// </summary>
        public override void OnBindFooterViewHolder(FooterViewHolder holder, int position)
        {
            holder.TextViewLoadingFooter.Text = "Por favor, aguarde...";
        }
        
        /// <summary>
        /// Inflates with the parent's context and attachToRoot false, so the RecyclerView attaches
        /// the row itself. The holder receives OnClickTroca to report taps.
        /// </summary>
        public override HistoricoRecyclerHolder OnCreateDataViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.itemview_mensagem_historico, parent, false);

            return new HistoricoRecyclerHolder(itemView, OnClickTroca);
        }

        /// <summary>
        /// The position comes from the holder's AdapterPosition at tap time, and the matching
        /// record is sent to subscribers.
        /// </summary>
        void OnClickTroca(int position)
        {
            var model = items[position];
            OnClickTrocar?.Invoke(model, position);
        }

        public override void OnBindDataViewHolder(HistoricoRecyclerHolder holder, int position)
        {
            holder.tv_dia.Text = RetornarLayoutDiaDoMes(items[position].Data.Day.ToString());
            // Month names follow the pt-BR culture, and the abbreviated name is looked up by the
            // record's month from 1 to 12.
            CultureInfo ci = new CultureInfo("pt-BR");
            var title = ci.DateTimeFormat.GetAbbreviatedMonthName(this.items[position].Data.Month);
            holder.tv_mes.Text = title;
            // Plain text is set first, so record types that apply no span still show Texto; a
            // later span replaces it with the styled copy.
            holder.tv_msg_principal.Text = items[position].Texto;

            // Runs on every bind, because a recycled row may carry connector visibility from
            // another position.
            ValidarLineaSupInfImage(holder, position);

            MontarParteDinamicaDoHistoricoItem(holder.tv_dia, holder.tv_mes, holder.tv_msg_principal, holder.tv_msg_complementar, holder.tv_trocar, holder.img_vw_trocar, holder.container_trocar, holder.img_vw_tipo_evento, items[position].TipoDoRegistro, items[position].Detalhe, items[position].Destaque, items[position].Texto, items[position].Data, holder.relative_historico_item);
        }

        /// <summary>
        /// Hides the timeline connector above the first row and below the last row, and shows the
        /// other lines, so a recycled view keeps no earlier state.
        /// </summary>
        private void ValidarLineaSupInfImage(HistoricoRecyclerHolder holder, int position)
        {
            if (position == 0)
            {
                holder.view_linea_sup.Visibility = ViewStates.Invisible;
                // With ItemCount 3: row 0 hides the upper line, row 2 hides the lower line, and
                // row 1 shows both. A single row hides both.
                holder.view_linea_inf.Visibility = ItemCount == 1 ? ViewStates.Invisible : ViewStates.Visible;
            }
            else if (position == ItemCount - 1)
            {
                holder.view_linea_sup.Visibility = ViewStates.Visible;
                holder.view_linea_inf.Visibility = ViewStates.Invisible;
            }
            else
            {
                holder.view_linea_sup.Visibility = ViewStates.Visible;
                holder.view_linea_inf.Visibility = ViewStates.Visible;
            }

        }
    }

    /// <summary>
    /// Pairs a clicked view with its position as event data.
    /// </summary>
    public class ServicosRecyclerAdapterClickEventArgs : EventArgs
    {
        public View View { get; set; }
        public int Position { get; set; }
    }

    /// <summary>
    /// Looks up every row view once per inflated layout, so binds reuse the references instead of
    /// searching again.
    /// </summary>
    public class HistoricoRecyclerHolder : Android.Support.V7.Widget.RecyclerView.ViewHolder
    {
        public TextView tv_dia { get; private set; }
        public TextView tv_mes { get; private set; }
        public ImageView img_vw_tipo_evento { get; private set; }
        public TextView tv_msg_principal { get; private set; }
        public TextView tv_msg_complementar { get; private set; }
        public LinearLayout container_trocar { get; private set; }
        public TextView tv_trocar { get; private set; }
        public ImageView img_vw_trocar { get; private set; }
        public RelativeLayout relative_historico_item { get; private set; }
        public View view_linea_sup { get; private set; }
        public View view_linea_inf { get; private set; }

        public HistoricoRecyclerHolder(View itemView, Action<int> OnClickTrocarPontos) : base(itemView)
        {
            relative_historico_item = itemView.FindViewById<RelativeLayout>(Resource.Id.relative_historico_item);
            tv_dia = itemView.FindViewById<TextView>(Resource.Id.tv_dia);
            tv_mes = itemView.FindViewById<TextView>(Resource.Id.tv_mes);
            img_vw_tipo_evento = itemView.FindViewById<ImageView>(Resource.Id.img_vw_tipo_evento);
            tv_msg_principal = itemView.FindViewById<TextView>(Resource.Id.tv_msg_principal);
            tv_msg_complementar = itemView.FindViewById<TextView>(Resource.Id.tv_msg_complementar);
            container_trocar = itemView.FindViewById<LinearLayout>(Resource.Id.container_trocar);
            tv_trocar = itemView.FindViewById<TextView>(Resource.Id.tv_trocar);
            img_vw_trocar = itemView.FindViewById<ImageView>(Resource.Id.img_vw_trocar);
            view_linea_sup = itemView.FindViewById<View>(Resource.Id.view_linea_sup);
            view_linea_inf = itemView.FindViewById<View>(Resource.Id.view_linea_inf);

            // Reads AdapterPosition when the tap happens rather than when the holder is created,
            // so the index stays right after the row is rebound to another record.
            relative_historico_item.Click += (sender, e) => OnClickTrocarPontos(AdapterPosition);

        }
    }
}
