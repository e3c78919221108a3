/*
 * Holds the views of one service row in a list and turns its two tap targets into callbacks. The
 * button calls the first action and a tap anywhere on the row calls the second. Each callback gets
 * the row's adapter position.
 */
using Android.Views;
using Android.Widget;
using System;

namespace Telbedex.Tellato.Droid.App.ResultadoDaBuscaPorEstabelecimentos
{
    public class ItemViewHolder : DataViewHolder
    {
        public TextView TextViewNomeDoServico { get; set; }
        public TextView TextViewPrecoBruto { get; set; }
        public TextView TextViewDuracaoDoServico { get; set; }
        public TextView TextViewPrecoLiquido { get; set; }
        public TextView TextViewDescontoDoServico { get; set; }
        public Button ButtonVerMaisServicos { get; set; }

        public ItemViewHolder(View itemView, Action<int> onClickVerMaisServicos, Action<int> onClickAgendarPorServico, 
            bool isChecked) : base(itemView)
        {
            // FindViewById returns null when the layout has no view with that id. For the button,
            // that null would make the handler wiring below throw.
            TextViewNomeDoServico = itemView.FindViewById<TextView>(Resource.Id.item_botao_nome_do_servico);
            TextViewPrecoBruto = itemView.FindViewById<TextView>(Resource.Id.item_botao_preco_bruto);
            TextViewDuracaoDoServico = itemView.FindViewById<TextView>(Resource.Id.item_botao_duracao_do_servico);
            TextViewPrecoLiquido = itemView.FindViewById<TextView>(Resource.Id.item_botao_preco_liquido);
            TextViewDescontoDoServico = itemView.FindViewById<TextView>(Resource.Id.item_botao_percentual_de_desconto);
            ButtonVerMaisServicos = itemView.FindViewById<Button>(Resource.Id.buttonVerMaisServicos);

            ButtonVerMaisServicos.Click -= (object sender, EventArgs e) => { onClickVerMaisServicos(AdapterPosition); };
            // AdapterPosition is read when the click happens, not when the holder is built. A
            // recycled holder therefore reports the row it currently shows.
            ButtonVerMaisServicos.Click += (object sender, EventArgs e) => { onClickVerMaisServicos(AdapterPosition); };

            itemView.Click -= (object sender, EventArgs e) => { onClickAgendarPorServico(AdapterPosition); };
            // The row handler passes the same kind of position as the button, so the second action
            // always receives the row's index in the adapter.
            itemView.Click += (object sender, EventArgs e) => { onClickAgendarPorServico(AdapterPosition); };

        }
    }
}
