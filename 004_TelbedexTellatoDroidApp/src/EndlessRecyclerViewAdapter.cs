/*
 * Generic RecyclerView adapter for paged lists that adds a single loading footer after the data
 * rows. The footer sits at index data.Count and is counted only while footerVisible is true, and
 * GetItemViewType and OnBindViewHolder both use that index to choose between the subclass's data
 * and footer holders. ShowLoadingIndicator, RemoveLoadingIndicator and AddNewPage change the flag
 * or the list, then post the matching change notices to the main looper. The runnable classes at
 * the end carry those notices and call back into the adapter through the Custom* methods.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Java.Interop;
using Java.Lang;
using Telbedex.Tellato.Droid.App.EndLessRecyclerView;

namespace Telbedex.Tellato.Droid.App
{
    /// <summary>
    /// T is the row item type, VHT the data view holder and FHT the footer view holder; subclasses
    /// create and bind both kinds.
    /// </summary>
    public abstract class EndlessRecyclerViewAdapter<T,VHT,FHT> : RecyclerView.Adapter, INotifyDataSetChanged, INotifyItemRemoved, INotifyItemInserted
        where VHT : RecyclerView.ViewHolder
        where FHT : RecyclerView.ViewHolder
    {
        #region Static Atributtes

        /// <summary>
        /// View type ids returned by GetItemViewType; any viewType other than TYPE_FOOTER reaching
        /// OnCreateViewHolder is treated as data.
        /// </summary>
        private static int TYPE_DATA = 0;
        private static int TYPE_FOOTER = 1;

        #endregion

        #region Protected Atributtes

        protected LayoutInflater inflater;
        /// <summary>
        /// Holds the caller's list itself, so pages appended in AddNewPage also appear in the list
        /// the caller passed in.
        /// </summary>
        protected List<T> data;

        #endregion

        #region Private Atributtes

        /// <summary>
        /// Handler on the main looper: actions and notices posted from any thread run on the UI
        /// thread, in the order they were posted.
        /// </summary>
        private readonly Handler mainHandler;
        /// <summary>
        /// Last footer holder created; it is passed back to OnCreateFooterViewHolder so a subclass
        /// can reuse it instead of inflating a new one.
        /// </summary>
        private FHT footerViewHolder;
        private bool footerVisible;
        
        #endregion

        #region Abstract Methods

        public abstract FHT OnCreateFooterViewHolder(ViewGroup parent, FHT reusableFooterHolder);
        public abstract void OnBindFooterViewHolder(FHT holder, int position);
        public abstract VHT OnCreateDataViewHolder(ViewGroup parent, int viewType);
        public abstract void OnBindDataViewHolder(VHT holder, int position);
        #endregion

        #region Constructors

        protected EndlessRecyclerViewAdapter(List<T> data, Context context)
        {
            inflater = LayoutInflater.From(context);
            this.data = data;
            mainHandler = new Handler(Looper.MainLooper);
        }

        #endregion

        #region Override Methods

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == TYPE_FOOTER)
            {
                footerViewHolder = OnCreateFooterViewHolder(parent, footerViewHolder);
                return footerViewHolder;
            }
            return OnCreateDataViewHolder(parent, viewType);

        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Position data.Count exists only while the footer is shown: with 10 rows and the
            // footer visible, ItemCount is 11 and position 10 is the footer.
            if (position == data.Count)
            {
                // last item is footer
                OnBindFooterViewHolder((FHT) holder, position);
                return;
            }
            OnBindDataViewHolder((VHT) holder, position);
        }

        public override int ItemCount => data.Count + (footerVisible ? 1 : 0);

        public override int GetItemViewType(int position)
        {
            return position == data.Count ? TYPE_FOOTER : TYPE_DATA;
        }

        #endregion

        public void ShowLoadingIndicator()
        {
            footerVisible = true;
            // The flag changes at once, but the insert notice at index data.Count (just after the
            // last row) runs later on the main thread.
            mainHandler.Post(new RunnableNotifyItemInserted(this, data.Count));
        }

        public void RemoveLoadingIndicator()
        {
            footerVisible = false;
            // The removal is reported at data.Count, where the footer was, as counted when this
            // call is posted.
            mainHandler.Post(new RunnableNotifyItemRemoved(this, data.Count));
        }
        
        /// <summary>
        /// Reports the footer flag: it becomes true in ShowLoadingIndicator and false in
        /// RemoveLoadingIndicator, or when AddNewPage's first posted action runs.
        /// </summary>
        public bool IsRefreshing()
        {
            return footerVisible;
        }
        
        /// <summary>
        /// Hides the footer and appends the page on the main looper, then redraws the whole list
        /// with one change notification.
        /// </summary>
        public void AddNewPage(List<T> page)
        {
            // The list changes on the main looper, so the page is not yet in data when this method
            // returns, and data.Count read right afterwards still gives the old count.
            mainHandler.Post(() => { footerVisible = false; data.AddRange(page); });
            mainHandler.Post(new RunnableNotifyDataSetChanged(this));
        }

        /// <summary>
        /// These wrappers expose the base notifications through the interfaces, so the runnables
        /// below can call them later.
        /// </summary>
        public void CustomNotifyItemRemoved(int position) => base.NotifyItemRemoved(position);

        public void CustomNotifyDataSetChanged() => base.NotifyDataSetChanged();

        public void CustomNotifyItemInserted(int position) => base.NotifyItemInserted(position);
    }

    /// <summary>
    /// Runnable that sends a full data-set change notice when the handler runs it.
    /// </summary>
    public class RunnableNotifyDataSetChanged : Java.Lang.Object, IRunnable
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
    /// Captures the position when it is created, so the insert is reported at the row count as it
    /// stood when posted.
    /// </summary>
    public class RunnableNotifyItemInserted : Java.Lang.Object, IRunnable
    {
        private readonly INotifyItemInserted _notify;
        private readonly int _position;
        
        public RunnableNotifyItemInserted(INotifyItemInserted notify, int position)
        {
            _notify = notify;
            _position = position;
        }

        public void Run()
        {
            _notify.CustomNotifyItemInserted(_position);
        }
    }

    /// <summary>
    /// Like the insert runnable, it keeps the position from the moment it was created.
    /// </summary>
    public class RunnableNotifyItemRemoved : Java.Lang.Object, IRunnable
    {
        private readonly INotifyItemRemoved _notify;
        private readonly int _position;
        
        public RunnableNotifyItemRemoved(INotifyItemRemoved notify, int position)
        {
            _notify = notify;
            _position = position;
        }

        public void Run()
        {
            _notify.CustomNotifyItemRemoved(_position);
        }
    }
}
