/*
 * Looks up the icon and text views of one address row and calls the adapter's callback with the
 * holder's current position on every click.
 */
using System;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;

namespace Telbedex.Tellato.Droid.App.ResultadoPesquisaPorEndereco
{
    public class ResultadoPesquisaPorEnderecoRecyclerHolder : RecyclerView.ViewHolder
    {
        public ImageView iconeDeEndereco { get; private set; }

        public TextView enderecoCompleto { get; private set; }

        public ResultadoPesquisaPorEnderecoRecyclerHolder(View itemView, Action<int> onClickEndereco) : base(itemView)
        {
            iconeDeEndereco = itemView.FindViewById<ImageView>(Resource.Id.img_item_resultado_endereco);
            enderecoCompleto = itemView.FindViewById<TextView>(Resource.Id.txt_item_resultado_endereco);

            itemView.Click -= (sender, e) => onClickEndereco(AdapterPosition);
            // AdapterPosition is read when the click happens, so the reported index follows the
            // holder as it is recycled.
            itemView.Click += (sender, e) => onClickEndereco(AdapterPosition);
        }
    }
}
