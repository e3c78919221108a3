/*
 * Holds the history list's loading footer row and looks up its text view once, so the adapter can
 * set the message on each bind.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos.Historico
{
    public class FooterViewHolder : RecyclerView.ViewHolder
    {
        public TextView TextViewLoadingFooter;

        public FooterViewHolder(View itemView) : base(itemView)
        {
            TextViewLoadingFooter = itemView.FindViewById<TextView>(Resource.Id.textview_loadingFooter);
        }
    }
}
