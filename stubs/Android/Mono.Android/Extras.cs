// Stand-in for the rest of Mono.Android the app calls: adapters and spinners, preferences, the
// media store's intents, Java streams and throwables, motion events.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter { int Count { get; } }

    public abstract class BaseAdapter : Java.Lang.Object, IAdapter
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual int GetItemViewType(int position) => 0;
        public virtual int ViewTypeCount => 1;
        public void NotifyDataSetChanged() => Alterado?.Invoke();
        internal event Action Alterado;
    }

    public class ArrayAdapter<T> : BaseAdapter
    {
        private readonly List<T> itens;
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) { itens = new List<T>(objects); Contexto = context; }
        private Context Contexto { get; }
        public override int Count => itens.Count;
        public override Java.Lang.Object GetItem(int position) => itens[position]?.ToString();
        public override long GetItemId(int position) => position;
        /// <summary>
        /// The view is a fresh TextView on each call, with convertView and the textViewResourceId
        /// given to the constructor both ignored; Android's ArrayAdapter inflates that resource and
        /// reuses convertView.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent) => new TextView(Contexto) { Text = itens[position]?.ToString() };
        /// <summary>
        /// Does nothing in this stub; Android's ArrayAdapter uses this layout for the drop-down
        /// rows.
        /// </summary>
        public void SetDropDownViewResource(int resource) { }
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context) { }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemClickEventArgs : ItemSelectedEventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id) { }
        }

    }

    /// <summary>A drop-down list: the device picks an item by its position.</summary>
    public class Spinner : AdapterView
    {
        private BaseAdapter adapter;
        public Spinner(Context context) : base(context) { }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public int SelectedItemPosition { get; private set; } = -1;
        public Java.Lang.Object SelectedItem => SelectedItemPosition >= 0 ? adapter.GetItem(SelectedItemPosition) : null;
        public Java.Lang.Object GetItemAtPosition(int position) => adapter.GetItem(position);

        public BaseAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                adapter.Alterado += Montar;
                Montar();
                SetSelection(adapter.Count > 0 ? 0 : -1);
            }
        }

        private void Montar()
        {
            RemoveAllViews();
            for (var i = 0; i < adapter.Count; i++)
                AddView(adapter.GetView(i, null, this));
        }

        public void SetSelection(int position)
        {
            SelectedItemPosition = position;
            // ItemSelected fires at once on every call, even for the position already selected;
            // Android notifies later, after layout, and only when the selection changes.
            if (position >= 0)
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, GetChildAt(position), position, position));
        }

        public override IEnumerable<View> Descendentes() { yield return this; }

        /// <summary>The person picks the item shown with that text, or at that position.</summary>
        public override void DefinirTexto(string texto)
        {
            for (var i = 0; i < ChildCount; i++)
                if (string.Equals(GetChildAt(i).TextoParaExibir(), texto, StringComparison.OrdinalIgnoreCase))
                {
                    SetSelection(i);
                    return;
                }
            SetSelection(int.Parse(texto) - 1);
        }

        public override string TextoParaExibir() => SelectedItemPosition < 0 ? null
            : (GetChildAt(SelectedItemPosition)?.TextoParaExibir() ?? SelectedItem?.ToString()) + $"  (1-{ChildCount}: {string.Join(", ", Enumerable.Range(0, ChildCount).Select(i => GetChildAt(i).TextoParaExibir()))})";
    }
}

namespace Android.Views
{
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2 }

    public class MotionEvent : Java.Lang.Object
    {
        public MotionEventActions Action { get; set; }
        /// <summary>
        /// Always 0 in this stub; Android gives the touch point's x coordinate.
        /// </summary>
        public float GetX() => 0;
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        /// <summary>
        /// Reads a preferences file named "default"; Android's default file is named after the
        /// package with "_preferences" appended.
        /// </summary>
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => context.GetSharedPreferences("default", FileCreationMode.Private);
    }
}

namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
    }
}

namespace Android.Support.V4.Content.Res
{
    public static class ResourcesCompat
    {
    }
}

namespace Java.IO
{
    public class OutputStream : Java.Lang.Object { }

    public class ByteArrayOutputStream : OutputStream
    {
        private readonly System.IO.MemoryStream memoria = new System.IO.MemoryStream();
        public static implicit operator System.IO.Stream(ByteArrayOutputStream s) => s.memoria;
    }
}

namespace Java.Lang
{
    public class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        /// <summary>
        /// Always null here; Java's Throwable gives the exception's cause.
        /// </summary>
        public virtual Throwable Cause => null;
    }
}
