/*
 * One-method contract to report that a single item was removed from a given position.
 */
namespace Telbedex.Tellato.Droid.App.EndLessRecyclerView
{
    public interface INotifyItemRemoved
    {
        void CustomNotifyItemRemoved(int position);
    }
}
