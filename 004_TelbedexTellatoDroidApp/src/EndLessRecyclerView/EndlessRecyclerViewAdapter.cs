/*
 * Adapter base for a list that grows page by page, with an optional loading footer after the data
 * rows. Position `data.Count` is the footer slot, so `ItemCount` grows by one while
 * `footerVisible` is set. Subclasses supply view holder creation and binding for both row kinds.
 * Visibility changes and page appends are posted to the main looper, followed by a notice sent
 * through the runnables and the `Custom*` methods. Because the looper runs posts in order, the
 * list and its notices stay in step whatever thread calls in.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Content;

namespace Telbedex.Tellato.Droid.App.EndLessRecyclerView
{
    public abstract class EndlessRecyclerViewAdapter<T, VHT, FHT> : RecyclerView.Adapter, INotifyDataSetChanged, INotifyItemRemoved,
        INotifyItemInserted
        where VHT : RecyclerView.ViewHolder
        where FHT : RecyclerView.ViewHolder
    {
        /// <summary>
        /// View types returned by `GetItemViewType`. Only these two values are produced, so
        /// `OnCreateDataViewHolder` always receives 0.
        /// </summary>
        private static int TYPE_DATA = 0;
        private static int TYPE_FOOTER = 1;

        protected LayoutInflater inflater;
        protected List<T> data;

        /// <summary>
        /// Bound to the main looper so every posted change and notice runs on the UI thread, in the
        /// order it was posted.
        /// </summary>
        private readonly Handler mainHandler;

        /// <summary>
        /// The last footer holder created. It is handed back to the subclass so it can reuse that
        /// holder instead of inflating a new one.
        /// </summary>
        private FHT footerViewHolder;
        /// <summary>
        /// Whether the footer slot exists. It is read by `ItemCount` and `IsRefreshing`.
        /// </summary>
        private bool footerVisible;

        protected EndlessRecyclerViewAdapter(List<T> data, Context context)
        {
            this.inflater = LayoutInflater.From(context);
            this.data = data;
            this.mainHandler = new Handler(Looper.MainLooper);
        }


        /// <summary>
        /// The holder the subclass returns for the footer is kept, so the next footer creation can
        /// be offered the same instance.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == TYPE_FOOTER)
            {
                this.footerViewHolder = OnCreateFooterViewHolder(parent, this.footerViewHolder);
                return this.footerViewHolder;
            }
            return OnCreateDataViewHolder(parent, viewType);
        }


        /// <summary>
        /// The footer check mirrors `GetItemViewType`. With 20 items, positions 0–19 bind as data
        /// and 20 binds as footer.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (position == this.data.Count)
            {
                OnBindFooterViewHolder((FHT)holder, position);
                return;
            }
            OnBindDataViewHolder((VHT)holder, position);
        }

        public abstract FHT OnCreateFooterViewHolder(ViewGroup parent, FHT reusableFooterHolder);

        public abstract void OnBindFooterViewHolder(FHT holder, int position);

        public abstract VHT OnCreateDataViewHolder(ViewGroup parent, int viewType);

        public abstract void OnBindDataViewHolder(VHT holder, int position);


        public override int ItemCount
        {
            get { return this.data.Count + (this.footerVisible ? 1 : 0); }
        }

        /// <summary>
        /// Position `data.Count` is only requested while `footerVisible` adds that slot to
        /// `ItemCount`.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (position == this.data.Count)
            {
                return TYPE_FOOTER;
            }
            return TYPE_DATA;
        }

        /// <summary>
        /// The flag is set at once, but the insert notice is posted. It uses the count at call
        /// time: with 20 items, the footer is announced at position 20.
        /// </summary>
        public void ShowLoadingIndicator()
        {
            this.footerVisible = true;
            this.mainHandler.Post(new RunnableNotifyItemInserted(this, this.data.Count));
        }

        /// <summary>
        /// The removal notice is posted with the current count, which is the footer's position
        /// while no page has been appended since.
        /// </summary>
        public void RemoveLoadingIndicator()
        {
            this.footerVisible = false;
            this.mainHandler.Post(new RunnableNotifyItemRemoved(this, this.data.Count));
        }

        /// <summary>
        /// True from `ShowLoadingIndicator` until `RemoveLoadingIndicator`, or until a posted
        /// `AddNewPage` runs.
        /// </summary>
        public bool IsRefreshing()
        {
            return this.footerVisible;
        }

        public void AddNewPage(List<T> page)
        {
            // Hides the footer and appends on the main looper, ahead of the notice, so the page
            // takes the positions the footer held whatever thread calls this.
            this.mainHandler.Post(() => { this.footerVisible = false; this.data.AddRange(page); });
            this.mainHandler.Post(new RunnableNotifyDataSetChanged(this));
        }

        /// <summary>
        /// These three forward to the base adapter's notifications. The posted runnables call them
        /// through the notify interfaces.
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
