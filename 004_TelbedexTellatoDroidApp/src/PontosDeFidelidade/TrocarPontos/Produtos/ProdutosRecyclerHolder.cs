/*
 * Caches the subviews of one reward row so the adapter can set texts, colours and the section
 * header without looking them up on each bind, and forwards taps on the row to the callback it is
 * given.
 */
using Android.Views;
using Android.Widget;
using System;
using Android.Support.V7.Widget;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Produtos
{
    public class ProdutosRecyclerHolder : RecyclerView.ViewHolder
    {
        private View itemView;

        /// <summary>
        /// Called with the row and its position on each tap.
        /// </summary>
        private Action<ProdutosRecyclerAdapterClickEventArgs> onClick;

        /// <summary>
        /// Section header container; the adapter shows it only on the first unaffordable row.
        /// </summary>
        public LinearLayout linear_nova_secao { get; private set; }
        public TextView  txtview_header_nova_secao { get; private set; }
        public TextView txtview_descricao_produto { get; private set; }
        public TextView txtview_pontos { get; private set; }
        public TextView txtview_pontos_texto { get; private set; }

        public ProdutosRecyclerHolder(View itemView, Action<ProdutosRecyclerAdapterClickEventArgs> onClick) : base(itemView)
        {
            linear_nova_secao          = itemView.FindViewById<LinearLayout>(Resource.Id.linear_nova_secao_produtos);
            txtview_header_nova_secao  = itemView.FindViewById<TextView>(Resource.Id.txtview_header_nova_secao_produtos);
            txtview_descricao_produto  = itemView.FindViewById<TextView>(Resource.Id.txt_view_produtospontosdefidelidade_descricao);
            txtview_pontos             = itemView.FindViewById<TextView>(Resource.Id.txt_view_produtospontosdefidelidade_pontos_valor);
            txtview_pontos_texto       = itemView.FindViewById<TextView>(Resource.Id.txt_view_produtospontosdefidelidade_pontos_texto);
            // A tap reports the row and its current position.
            this.onClick = onClick;
            itemView.Click += (sender, e) => this.onClick(new ProdutosRecyclerAdapterClickEventArgs { View = itemView, Position = AdapterPosition });
        }
    }
}
