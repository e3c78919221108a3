/*
 * Runnables let a Handler deliver adapter notifications later through the INotify interfaces. A
 * scroll listener asks for the next page once the end of a LinearLayoutManager list is near.
 */
using System;
using Android.Runtime;
using Android.Support.V7.Widget;
using Java.Interop;

namespace Telbedex.Tellato.Droid.App.EndLessRecyclerView
{
	public class RunnableNotifyDataSetChanged : Java.Lang.Object,Java.Lang.IRunnable
	{
		private readonly INotifyDataSetChanged _notifyDataSetChanged;

		public RunnableNotifyDataSetChanged(INotifyDataSetChanged notifyDataSetChanged)
		{
			_notifyDataSetChanged = notifyDataSetChanged;
		}

		public void Run()
		{
			_notifyDataSetChanged.CustomNotifyDataSetChanged();
		}	
	}

	/// <summary>
	/// The position is fixed when the runnable is built, not when it runs.
	/// </summary>
	public class RunnableNotifyItemInserted : Java.Lang.Object, Java.Lang.IRunnable
	{
		private readonly INotifyItemInserted _notify;
		private readonly int _position;

		public RunnableNotifyItemInserted(INotifyItemInserted notify,int position)
		{
			_notify = notify;
			_position = position;
		}

		public void Run()
		{
			_notify.CustomNotifyItemInserted(_position);
		}
	}

	public abstract class EndlessRecyclerViewScrollListener : RecyclerView.OnScrollListener
	{
	    public abstract void OnScrolledToBottom();
		public abstract bool EndlessScrollEnabled();
	    /// <summary>
	    /// How far from the end the last fully visible item may be and still count as reaching the
	    /// bottom.
	    /// </summary>
	    private int preloadOffset = 2;

	    public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
	    {
	        base.OnScrolled(recyclerView, dx, dy);


	        if (EndlessScrollEnabled() && AllElementsAreVisibleOrLastElementReached(recyclerView))
	        {
	            // A dy of 0 also passes, so a layout pass with no scrolling can fire
	            // OnScrolledToBottom; only upward scrolls are ignored.
	            if (dy >= 0)
	            {
	                OnScrolledToBottom();
	            }
	        }
	    }

	    private bool AllElementsAreVisibleOrLastElementReached(RecyclerView recyclerView)
	    {
	        // The cast requires a LinearLayoutManager or a subclass; any other manager throws.
	        LinearLayoutManager layoutManager = (LinearLayoutManager)recyclerView.GetLayoutManager();
	        int lastItemPosition = layoutManager.FindLastCompletelyVisibleItemPosition();
			// With 20 items and position 18 the last fully visible, 20 - 18 = 2 ≤ 2 fires. With no
			// item fully visible the position is -1, giving 21, which does not fire.
			return layoutManager.ItemCount - lastItemPosition <= preloadOffset;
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
