// Stand-in for the support library v7 RecyclerView, CardView and SearchView: the list binds every
// item of its adapter when the adapter is set or notified, reusing the rows it holds as a real
// list recycles them; scrolling is fired by the device.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V7.Widget
{
    [Register("android/support/v7/widget/RecyclerView")]
    public class RecyclerView : ViewGroup
    {
        private Adapter adapter;
        private LayoutManager gerenciador;
        private readonly List<OnScrollListener> ouvintes = new List<OnScrollListener>();

        public RecyclerView(Context context) : base(context) { }
        /// <summary>
        /// The attributes are ignored here; the support library reads the view's XML attributes
        /// from them.
        /// </summary>
        public RecyclerView(Context context, Util.IAttributeSet attrs) : base(context) { }

        public bool HasFixedSize { get; set; }

        public void SetAdapter(Adapter adapter)
        {
            this.adapter?.Listas.Remove(this);
            this.adapter = adapter;
            linhas.Clear();
            adapter?.Listas.Add(this);
            Vincular();
        }

        public void SetLayoutManager(LayoutManager layout) { gerenciador = layout; layout.Lista = this; }
        public LayoutManager GetLayoutManager() => gerenciador;
        /// <summary>
        /// Both bodies are empty, where the support library keeps the animator and decoration to
        /// animate and decorate items.
        /// </summary>
        public void SetItemAnimator(ItemAnimator animator) { }
        public void AddItemDecoration(ItemDecoration decor) { }
        public void AddOnScrollListener(OnScrollListener listener) => ouvintes.Add(listener);

        /// <summary>The person scrolls the list down to its end.</summary>
        public void Rolar()
        {
            foreach (var ouvinte in ouvintes.ToArray())
            {
                ouvinte.OnScrolled(this, 0, 100);
                ouvinte.OnScrollStateChanged(this, 0);
            }
        }

        internal int ItemCount => adapter?.ItemCount ?? 0;

        private readonly List<ViewHolder> linhas = new List<ViewHolder>();

        /// <summary>Binds a holder for every item, in order: the row held at that place when it is of the item's type, else a new one.</summary>
        internal void Vincular()
        {
            RemoveAllViews();
            if (adapter == null)
                return;
            var anteriores = new List<ViewHolder>(linhas);
            linhas.Clear();
            for (var i = 0; i < adapter.ItemCount; i++)
            {
                var tipo = adapter.GetItemViewType(i);
                var holder = i < anteriores.Count && anteriores[i].Tipo == tipo ? anteriores[i] : adapter.OnCreateViewHolder(this, tipo);
                holder.Tipo = tipo;
                linhas.Add(holder);
                holder.AdapterPosition = i;
                adapter.OnBindViewHolder(holder, i);
                AddView(holder.ItemView);
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal List<RecyclerView> Listas { get; } = new List<RecyclerView>();

            public abstract int ItemCount { get; }
            public virtual int GetItemViewType(int position) => 0;
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            /// <summary>
            /// The support library returns NO_ID (-1) here, not the position.
            /// </summary>
            public virtual long GetItemId(int position) => position;

            public void NotifyDataSetChanged() => Listas.ForEach(l => l.Vincular());
            /// <summary>
            /// Each rebinds the whole list; the support library updates just the item named and can
            /// animate it.
            /// </summary>
            public void NotifyItemChanged(int position) => NotifyDataSetChanged();
            public void NotifyItemInserted(int position) => NotifyDataSetChanged();
            public void NotifyItemRemoved(int position) => NotifyDataSetChanged();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(Android.Views.View itemView) { ItemView = itemView; }
            public Android.Views.View ItemView { get; }
            public int AdapterPosition { get; internal set; } = -1;
            internal int Tipo { get; set; }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView Lista { get; set; }
            public virtual int ItemCount => Lista?.ItemCount ?? 0;
            public int ChildCount => Lista?.ChildCount ?? 0;
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }
            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState) { }
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
        }

        public abstract class ItemAnimator : Java.Lang.Object { }

        public class State : Java.Lang.Object { }
    }

    public class SimpleItemAnimator : RecyclerView.ItemAnimator { }

    public class DefaultItemAnimator : SimpleItemAnimator { }

    /// <summary>All bound items count as visible.</summary>
    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Vertical = 1;
        public const int Horizontal = 0;
        public LinearLayoutManager(Context context) { }
        /// <summary>
        /// Orientation and reverseLayout are ignored, unlike the support library, which lays items
        /// out by them.
        /// </summary>
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { }
        public int FindLastCompletelyVisibleItemPosition() => ItemCount - 1;
    }

    public class GridLayoutManager : LinearLayoutManager
    {
        /// <summary>
        /// The span count is ignored; the support library would place items in that many columns.
        /// </summary>
        public GridLayoutManager(Context context, int spanCount) : base(context) { }
    }

    [Register("android/support/v7/widget/CardView")]
    public class CardView : Android.Widget.FrameLayout
    {
        public CardView(Context context) : base(context) { }
        public float CardElevation { get; set; }
    }

    [Register("android/support/v7/widget/SearchView")]
    public class SearchView : Android.Widget.LinearLayout
    {
        public SearchView(Context context) : base(context) { }

        public class QueryTextSubmitEventArgs : EventArgs
        {
            public QueryTextSubmitEventArgs(string query) { Query = query; }
            public string Query { get; }
            public bool Handled { get; set; }
        }

        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;
        public string QueryHint { get; set; }
        public string Query { get; private set; } = "";
        /// <summary>
        /// This submits even an empty query; the platform's SearchView submits only a query with
        /// text.
        /// </summary>
        public void SetQuery(string query, bool submit) { Query = query ?? ""; if (submit) Submeter(); }

        public override void DefinirTexto(string texto) => SetQuery(texto, true);

        /// <summary>The keyboard's search key.</summary>
        public void Submeter() => QueryTextSubmit?.Invoke(this, new QueryTextSubmitEventArgs(Query));
        public override string TextoParaExibir() => string.IsNullOrEmpty(Query) ? $"({QueryHint})" : Query;
    }
}

namespace Android.Support.V4.View
{
    public static class MenuItemCompat
    {
        public static Android.Views.View GetActionView(IMenuItem item) => item.ActionView;
    }
}

namespace Android.Support.V4.Widget
{
    [Register("android/support/v4/widget/DrawerLayout")]
    public class DrawerLayout : ViewGroup
    {
        public DrawerLayout(Context context) : base(context) { }
        public class DrawerClosedEventArgs : EventArgs { }
        public event EventHandler<DrawerClosedEventArgs> DrawerClosed;
        public bool Aberta { get; private set; }
        /// <summary>
        /// Gravity is ignored here; the support library opens the drawer whose gravity matches.
        /// </summary>
        public void OpenDrawer(int gravity) => Mostrar(true);
        public void OpenDrawer(GravityFlags gravity) => Mostrar(true);

        public void CloseDrawers()
        {
            var estavaAberta = Aberta;
            Mostrar(false);
            if (estavaAberta)
                DrawerClosed?.Invoke(this, new DrawerClosedEventArgs());
        }

        /// <summary>The drawer is the second child: shown only while open.</summary>
        private void Mostrar(bool aberta)
        {
            Aberta = aberta;
            if (ChildCount > 1)
                GetChildAt(1).Visibility = aberta ? ViewStates.Visible : ViewStates.Gone;
        }
    }

    [Register("android/support/v4/widget/NestedScrollView")]
    public class NestedScrollView : Android.Widget.FrameLayout
    {
        public NestedScrollView(Context context) : base(context) { }
    }

    [Register("android/support/v4/widget/SwipeRefreshLayout")]
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context) { }
    }
}

namespace Android.Graphics
{
    public class Canvas : Java.Lang.Object { }
    public class Rect : Java.Lang.Object { public int Left, Top, Right, Bottom; public void Set(int l, int t, int r, int b) { Left = l; Top = t; Right = r; Bottom = b; } }
    public class Point : Java.Lang.Object { public int X, Y; }
}
