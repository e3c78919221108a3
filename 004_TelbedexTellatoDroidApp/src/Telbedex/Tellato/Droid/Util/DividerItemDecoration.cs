using Android.Content;
using Android.Support.V7.Widget;

namespace Telbedex.Tellato.Droid.Util
{
    /// <summary>
    /// A line between the rows of a list.
    /// </summary>
    public class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        public DividerItemDecoration(Context context)
        {
        }
    }
}
