/*
 * Extends a sectioned adapter with one extra footer row, used as a loading indicator for paged
 * lists. The footer sits at position base.ItemCount, just past the section rows, and exists only
 * while footerVisible is set; ItemCount, GetItemViewType and OnBindViewHolder all use that same
 * position rule. ShowLoadingIndicator, RemoveLoadingIndicator and AddNewPage change the flag and
 * then post their notifications to a main-looper Handler through the runnables. The runnables call
 * back into the Custom* methods through the INotify interfaces. Subclasses create and bind the
 * footer holder, while data rows go to the base adapter.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Telbedex.Tellato.Droid.App.MeusCompromisso.Passados;
using System;
using System.Collections.Generic;
using Java.Interop;


namespace Telbedex.Tellato.Droid.App.EndLessRecyclerView
{
	/// <summary>
	/// VHT is the holder type data rows are cast to when bound; FHT is the footer's holder type.
	/// </summary>
	public abstract class EndlessSectionRecyclerViewAdapter<T,VHT,FHT> : SectionedRecyclerViewAdapter<T>,INotifyDataSetChanged,INotifyItemRemoved,INotifyItemInserted where VHT : RecyclerView.ViewHolder where FHT : RecyclerView.ViewHolder
	{
	    private static int TYPE_DATA = 0;
	    /// <summary>
	    /// The view type that GetItemViewType returns for the footer position and that
	    /// OnCreateViewHolder checks for.
	    /// </summary>
	    private static int TYPE_FOOTER = -1;
		protected LayoutInflater inflater;
		protected List<T> data;

		/// <summary>
		/// Bound to the main looper, so posted notifications run on the UI thread in the order they
		/// were posted.
		/// </summary>
		private readonly Handler mainHandler;
	    /// <summary>
	    /// The last footer holder created. It is passed back to OnCreateFooterViewHolder, so a
	    /// subclass may return it again instead of building a new one.
	    /// </summary>
	    private FHT footerViewHolder;
	    private bool footerVisible = false;

	    public abstract FHT OnCreateFooterViewHolder(ViewGroup parent, FHT reusableFooterHolder);
	    public abstract void OnBindFooterViewHolder(FHT holder, int position);

		protected EndlessSectionRecyclerViewAdapter(List<T> data, Android.Content.Context context)
		{
			inflater = LayoutInflater.From(context);
			this.data = data;

			mainHandler = new Handler(Looper.MainLooper);
		}

        public override Android.Support.V7.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
	    {
		    Log.Info("ENDLESS_SECTIONED", "EndlessSectionRecyclerViewAdapter().OnCreateViewHolder(), ViewType: " + viewType);

		    if (viewType == TYPE_FOOTER)
	        {
	            footerViewHolder = OnCreateFooterViewHolder(parent, footerViewHolder);
	            return footerViewHolder;
	        }
	        else
	        {
	            return OnCreateDataViewHolder(parent, viewType);
	        }
	    }

        public override void OnBindViewHolder(Android.Support.V7.Widget.RecyclerView.ViewHolder holder, int position)
	    {
		    Log.Info("ENDLESS_SECTIONED", "EndlessSectionRecyclerViewAdapter().OnBindViewHolder(), position: " + position);

		    // The footer is identified by position == base.ItemCount, one past the last item of the
		    // sections. This must match the check in GetItemViewType.
		    if (position == base.ItemCount)
	        {
	            // GetItemViewType gave TYPE_FOOTER for this same position, so this holder came
	            // from OnCreateFooterViewHolder and the FHT cast holds.
	            OnBindFooterViewHolder((FHT) holder, position);
	        }
	        else
	        {
	            // Requires the base adapter's holders for data rows to be of type VHT.
	            OnBindDataViewHolder((VHT) holder, position);
	        }
	    }

        public RecyclerView.ViewHolder OnCreateDataViewHolder(ViewGroup parent, int viewType)
	    {
		    Log.Info("ENDLESS_SECTIONED", "EndlessSectionRecyclerViewAdapter().OnCreateDataViewHolder(), ViewType: " + viewType);

		    return base.OnCreateViewHolder(parent, viewType);
	    }

        public void OnBindDataViewHolder(RecyclerView.ViewHolder holder, int position)
	    {
			Log.Info("ENDLESS_SECTIONED", "EndlessSectionRecyclerViewAdapter().OnBindDataViewHolder(), position: " + position);

			base.OnBindViewHolder(holder, position);
	    }

	    public override int GetItemViewType(int position)
	    {
		    Log.Info("ENDLESS_SECTIONED", "EndlessSectionRecyclerViewAdapter().GetItemViewType(), Position: " + position);

		    if(position == base.ItemCount)
	        {
	            return TYPE_FOOTER;
	        }
	        else
	        {
	            return base.GetItemViewType(position);
	        }
	    }

	    /// <summary>
	    /// The insert position is the sections' count read now, that is one past the current items,
	    /// where the footer belongs.
	    /// </summary>
	    public void ShowLoadingIndicator()
	    {
	        // The flag is set at once, so ItemCount already counts the footer, while the insert
	        // notice waits for the main looper.
	        footerVisible = true;
	        try
	        {
	            if (mainHandler != null)
	            {
	                mainHandler.Post(new RunnableNotifyItemInserted(this, base.ItemCount));
	            }
	        }
	        catch (Exception ex)
	        {
	            Log.Error("EndlessSectionRecyclerViewAdapter", "Erro ao executar o ShowLoadingIndicator()", ex.StackTrace);
	        }
	    }

	    /// <summary>
	    /// Mirrors ShowLoadingIndicator: ItemCount drops the footer immediately, and the removal
	    /// notice at the footer's slot arrives on a later main-loop pass.
	    /// </summary>
	    public void RemoveLoadingIndicator()
	    {
	        footerVisible = false;

	        if (mainHandler != null)
	        {
	            mainHandler.Post(new RunnableNotifyItemRemoved(this, base.ItemCount));
	        }
	    }

	    /// <summary>
	    /// The sections' rows, plus the footer while it is visible.
	    /// </summary>
	    public override int ItemCount => base.ItemCount + (footerVisible ? 1 : 0);

	    /// <summary>
	    /// True from ShowLoadingIndicator until RemoveLoadingIndicator, or the posted part of
	    /// AddNewPage, clears the flag.
	    /// </summary>
	    public bool IsRefreshing()
	    {
	        return footerVisible;
	    }

	    /// <summary>
	    /// The new page is appended to the shared list on the main looper, ahead of the full
	    /// refresh, so the view catches up on the next main-loop pass.
	    /// </summary>
	    public void AddNewPage(List<T> page)
	    {
	        if (mainHandler != null)
	        {
	            // The footer is dropped here without its own removal notice, because the full
	            // refresh posted next covers it. The two posts run in posting order, so the list
	            // is extended before the refresh.
	            mainHandler.Post(() => { footerVisible = false; data.AddRange(page); });
	            mainHandler.Post(new RunnableNotifyDataSetChanged(this));
	        }
	    }

		/// <summary>
		/// These Custom* wrappers expose the base notifications through the INotify interfaces that
		/// the runnables hold.
		/// </summary>
		public void CustomNotifyItemRemoved(int position)
		{
			base.NotifyItemRemoved(position);
		}

	    public void CustomNotifyDataSetChanged()
	    {
		    base.NotifyDataSetChanged();
	    }

	    public void CustomNotifyItemInserted(int position)
	    {
			base.NotifyItemInserted(position);
	    }
	}
}
