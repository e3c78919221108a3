/*
 * Holds the footer row shown while another page loads, keeping its loading TextView so the adapter
 * can set the text on each bind.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Servicos
{
    public class FooterViewHolder : RecyclerView.ViewHolder
    {
        public TextView TextViewLoadingFooter;

        public FooterViewHolder(View itemView) : base(itemView)
        {
            TextViewLoadingFooter = itemView.FindViewById<TextView>(Resource.Id.textTxtLoading);
        }

    }
}
