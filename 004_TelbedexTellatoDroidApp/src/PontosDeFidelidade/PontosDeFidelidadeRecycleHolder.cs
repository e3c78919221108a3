/*
 * Holds the views of one loyalty points row. They are looked up once, when the row is inflated, so
 * binding does not search the layout again. A tap on the row's RelativeLayout calls the action
 * supplied by the adapter with the row's current adapter position.
 */
using System;
using Android.Support.V7.Widget;
using Android.Widget;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade
{
    class PontosDeFidelidadeRecycleHolder : RecyclerView.ViewHolder
    {
        public ImageView imageView_Estabelecimento { get; private set; }
        public TextView textView_nome_estabelecimento { get; private set; }
        public TextView textview_Pontuacao { get; private set; }
        public TextView textview_distancia { get; private set; }
        public TextView textview_pontos_a_vencer { get; private set; }
        public TextView textview_troca_disponivel { get; private set; }
        public RelativeLayout RelativeLayout_Estabelecimento { get; private set; }
        public LinearLayout linearlayout_localizacao { get; private set; }
        public PontosDeFidelidadeRecycleHolder(Android.Views.View itemView, Action<int> OnClickEstabelecimentoFidelidade) : base(itemView)
        {
            imageView_Estabelecimento = itemView.FindViewById<ImageView>(Resource.Id.imageView_Profissional);
            textView_nome_estabelecimento = itemView.FindViewById<TextView>(Resource.Id.textView_nome_estabelecimento);
            textview_Pontuacao = itemView.FindViewById<TextView>(Resource.Id.textview_Pontuacao);
            textview_pontos_a_vencer = itemView.FindViewById<TextView>(Resource.Id.textview_pontos_a_vencer);
            textview_troca_disponivel = itemView.FindViewById<TextView>(Resource.Id.textview_troca_disponivel);
            textview_distancia = itemView.FindViewById<TextView>(Resource.Id.textview_distancia);
            RelativeLayout_Estabelecimento = base.ItemView.FindViewById<RelativeLayout>(Resource.Id.RelativeLayout_Estabelecimento);
            // base.AdapterPosition is read at tap time, so the adapter still gets the right index
            // after rows move. It can be -1 while the row is being removed, and the adapter's
            // handler ignores that value.
            RelativeLayout_Estabelecimento.Click += (sender, e) => OnClickEstabelecimentoFidelidade.Invoke(base.AdapterPosition);
            linearlayout_localizacao = itemView.FindViewById<LinearLayout>(Resource.Id.linearlayout_localizacao);
        }
    }
}
