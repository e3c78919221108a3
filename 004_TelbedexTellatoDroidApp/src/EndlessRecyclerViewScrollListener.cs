/*
 * Scroll listener that asks a subclass for more data when a list nears its end. On each scroll
 * event that is not upward, and only while EndlessScrollEnabled returns true, it counts how far
 * the last fully visible item is from the end. It calls OnScrolledToBottom when that distance is
 * within preloadOffset.
 */
using Android.Support.V7.Widget;

namespace Telbedex.Tellato.Droid.App
{
    
    public abstract class EndlessRecyclerViewScrollListener : RecyclerView.OnScrollListener
    {
        private int preloadOffset = 2;

        public abstract void OnScrolledToBottom();
        public abstract bool EndlessScrollEnabled();

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);

            // dy == 0 also passes. RecyclerView sends such a callback after a layout, so a short
            // list can trigger loading without any user scroll, and repeated events keep calling
            // OnScrolledToBottom while the condition holds.
            if (EndlessScrollEnabled() && AllElementsAreVisibleOrLastElementReached(recyclerView) && dy >= 0)
            {
                //only when list is scrolled to bottom
                OnScrolledToBottom();
            }
        }

        /// <summary>
        /// Assumes a LinearLayoutManager. With 20 items and position 18 as the last fully visible
        /// one, 20 - 18 = 2 &lt;= 2 gives true. If no item is fully visible the position is -1, so
        /// an empty list gives 0 - (-1) = 1 and also counts as reached.
        /// </summary>
        private bool AllElementsAreVisibleOrLastElementReached(RecyclerView recyclerView)
        {
            var recyclerViewLayoutManager = (LinearLayoutManager)recyclerView.GetLayoutManager();

            int lastCompletelyVisibleItemPosition = recyclerViewLayoutManager.FindLastCompletelyVisibleItemPosition();

            return (recyclerViewLayoutManager.ItemCount - lastCompletelyVisibleItemPosition <= preloadOffset);
        }

        public int GetPreloadOffset()
        {
            return preloadOffset;
        }

        public void SetPreloadOffset(int preloadOffset)
        {
            this.preloadOffset = preloadOffset;
        }
    }

}
