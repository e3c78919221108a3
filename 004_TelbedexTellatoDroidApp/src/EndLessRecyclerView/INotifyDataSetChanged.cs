/*
 * One-method contract for a custom notification that the whole data set of a list changed.
 */
using Android.Support.V7.Widget;

namespace Telbedex.Tellato.Droid.App.EndLessRecyclerView
{
    public interface INotifyDataSetChanged
    {
        void CustomNotifyDataSetChanged();
    }
}
