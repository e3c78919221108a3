/*
 * One-method contract to report that a single item was inserted at a given position.
 */
namespace Telbedex.Tellato.Droid.App.EndLessRecyclerView
{
    public interface INotifyItemInserted
    {
        void CustomNotifyItemInserted(int position);
    }
}
