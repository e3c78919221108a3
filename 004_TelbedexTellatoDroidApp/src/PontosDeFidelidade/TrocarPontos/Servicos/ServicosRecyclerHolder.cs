/*
 * Holds the views of one service row and looks them up once, when the holder is created, so
 * binding does not search the layout again. It wires the click on the row container to the
 * callback passed in.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using static Android.Resource;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Servicos
{
    public class ServicosRecyclerHolder : RecyclerView.ViewHolder
    {
        public RelativeLayout container_servico_item { get; private set; }
        public LinearLayout linear_nova_secao { get; private set; }
        public RelativeLayout relative_pontos { get; private set; }
        public TextView txtview_header_nova_secao { get; private set; }
        public TextView txtview_descricao_servico { get; private set; }
        public TextView txtview_pontos { get; private set; }
        public TextView txtview_pontos_texto { get; private set; }
        public TextView txtview_agendar { get; private set; }
        /// <summary>
        /// Public field rather than a property; the adapter makes it visible on each bind.
        /// </summary>
        public View view_divisor;

        public ServicosRecyclerHolder(View itemView, Action<int> onClick) : base(itemView)
        {
            // Each ID must exist in the row layout the adapter inflates,
            // item_servico_recyclerview, or the property is left null.
            linear_nova_secao = itemView.FindViewById<LinearLayout>(Resource.Id.container_programa_fidelidade_nova_secao);
            container_servico_item = itemView.FindViewById<RelativeLayout>(Resource.Id.container_servico_item);
            txtview_header_nova_secao = itemView.FindViewById<TextView>(Resource.Id.txtview_nova_secao);
            txtview_descricao_servico = itemView.FindViewById<TextView>(Resource.Id.txtview_recycler_item_descricao);
            txtview_pontos = itemView.FindViewById<TextView>(Resource.Id.txtview_recycler_item_quantidade_pontos);
            txtview_pontos_texto = itemView.FindViewById<TextView>(Resource.Id.txtview_recycler_item_quantidade_de_pontos_label);
            txtview_agendar = itemView.FindViewById<TextView>(Resource.Id.txtview_recycler_item_agendar);
            relative_pontos = itemView.FindViewById<RelativeLayout>(Resource.Id.container_servico_pontos);
            view_divisor = itemView.FindViewById<View>(Resource.Id.view_divisor_nova_secao);

            // AdapterPosition is read when the tap happens, not at construction, so a recycled
            // holder reports the position of the item it shows now; the callback is the adapter's
            // OnClickItem.
            container_servico_item.Click += (sender, e) => onClick(AdapterPosition);
        }
    }
}
