// Stand-in for Mono.Android's Android.Views: views with state and events, view groups, the layout
// inflater that builds the tree from the app's layout XML, windows and menus.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Res = Android.Content.Res.Resources;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum WindowManagerFlags { KeepScreenOn = 0x80, Fullscreen = 0x400, DrawsSystemBarBackgrounds = unchecked((int)0x80000000), TranslucentStatus = 0x04000000, LayoutNoLimits = 0x200 }

    public enum SoftInput { StateHidden = 2, StateAlwaysHidden = 3, AdjustResize = 16, AdjustPan = 32 }

    public enum GravityFlags { Center = 17, Left = 3, Right = 5, Top = 48, Bottom = 80, CenterHorizontal = 1, CenterVertical = 16, Start = 8388611, End = 8388613 }

    public enum Keycode { Back = 4, Enter = 66 }

    public enum KeyEventActions { Down = 0, Up = 1 }


    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    public interface IViewParent { }

    public class View : Java.Lang.Object, IViewParent
    {
        public const int NoId = -1;

        public View(Context context) { Context = context; }
        public View(Context context, Util.IAttributeSet attrs) : this(context) { }

        public Context Context { get; }
        public int Id { get; set; } = NoId;
        public virtual ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public bool Clickable { get; set; }
        public bool Focusable { get; set; } = true;
        public bool FocusableInTouchMode { get; set; }
        public bool IsFocused { get; private set; }
        /// <summary>
        /// Only this view's own focus counts here; Android's hasFocus is also true when a view
        /// inside this one holds focus.
        /// </summary>
        public bool HasFocus => IsFocused;
        public float Alpha { get; set; } = 1;
        public float TranslationX { get; set; }
        public float TranslationY { get; set; }
        public float Rotation { get; set; }
        /// <summary>
        /// Width and height start at fixed sizes that no layout pass ever changes; on Android they
        /// come from measure and layout and are 0 before it.
        /// </summary>
        public int Width { get; set; } = 1080;
        public int Height { get; set; } = 120;
        public Java.Lang.Object Tag { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public Graphics.Drawables.Drawable Background { get; set; }
        public IViewParent Parent => Pai;
        internal ViewGroup Pai { get; set; }
        public View RootView => Pai?.RootView ?? this;
        /// <summary>
        /// A binder is always present here, even for a view outside any window, where Android
        /// returns null.
        /// </summary>
        public OS.IBinder WindowToken { get; } = new OS.Binder();
        public Android.Content.Res.Resources Resources => Context?.Resources ?? Res.Atual;

        private EventHandler click;

        /// <summary>As on Android, handling taps makes the view clickable; Clickable = false afterwards turns taps off again.</summary>
        public event EventHandler Click { add { click += value; Clickable = true; } remove => click -= value; }
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public class LongClickEventArgs : EventArgs { public bool Handled { get; set; } = true; }
        public class FocusChangeEventArgs : EventArgs { public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; } public bool HasFocus { get; } }

        /// <summary>Whether a tap on this view is handled here rather than by the view around it.</summary>
        internal virtual bool Clicavel => Clickable;

        public virtual bool PerformClick()
        {
            // A disabled view returns false without calling its handler here, whereas Android's
            // performClick calls the click listener whatever the enabled state.
            if (!Enabled)
                return false;
            click?.Invoke(this, EventArgs.Empty);
            return click != null;
        }

        /// <summary>
        /// Focus always moves and true is returned, ignoring Focusable, Enabled and visibility;
        /// Android refuses focus and returns false for a view that cannot take it.
        /// </summary>
        public bool RequestFocus()
        {
            foreach (var outra in RootView.Descendentes().Where(v => v.IsFocused && v != this).ToList())
                outra.MudarFoco(false);
            MudarFoco(true);
            return true;
        }

        internal void MudarFoco(bool foco)
        {
            if (IsFocused == foco)
                return;
            IsFocused = foco;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(foco));
        }

        public View FindViewById(int id) => Descendentes().FirstOrDefault(v => v.Id == id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        public View FindFocus() => Descendentes().FirstOrDefault(v => v.IsFocused);

        public virtual IEnumerable<View> Descendentes() { yield return this; }

        /// <summary>Shown when this view and every view above it is visible.</summary>
        public bool EstaVisivel => Visibility == ViewStates.Visible && (Pai == null || Pai.EstaVisivel);

        /// <summary>What the person types into this view.</summary>
        public virtual void DefinirTexto(string texto) => throw new InvalidOperationException($"{GetType().Name} takes no text.");

        /// <summary>What the device prints for this view.</summary>
        public virtual string TextoParaExibir() => null;

        public void SetBackgroundColor(Graphics.Color color) => Background = new Graphics.Drawables.ColorDrawable(color);
        public void SetBackgroundResource(int resid) => Background = new Graphics.Drawables.Drawable { IdDoRecurso = resid };
        /// <summary>
        /// Padding is ignored in this stub; Android stores it and uses it in layout.
        /// </summary>
        public void SetPadding(int left, int top, int right, int bottom) { }
        public bool Post(Action action) => new OS.Handler().Post(action);
        public bool PostDelayed(Action action, long delayMillis) => new OS.Handler().PostDelayed(action, delayMillis);
        public int GetX() => 0;
    }

    /// <summary>
    /// Each setter applies its value at once and Start does nothing, whereas Android animates the
    /// property over time and starts without an explicit Start call.
    /// </summary>
    public class ViewPropertyAnimator : Java.Lang.Object
    {
        private readonly View view;
        public ViewPropertyAnimator(View view) { this.view = view; }
        public ViewPropertyAnimator Alpha(float value) { view.Alpha = value; return this; }
        public ViewPropertyAnimator TranslationY(float value) { view.TranslationY = value; return this; }
        public ViewPropertyAnimator TranslationX(float value) { view.TranslationX = value; return this; }
        public ViewPropertyAnimator Rotation(float value) { view.Rotation = value; return this; }
        public void Start() { }
    }

    public class ViewGroup : View
    {
        private readonly List<View> filhos = new List<View>();

        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, Util.IAttributeSet attrs) : base(context) { }

        public int ChildCount => filhos.Count;
        public View GetChildAt(int index) => index >= 0 && index < filhos.Count ? filhos[index] : null;

        public virtual void AddView(View child) => AddView(child, filhos.Count);

        public virtual void AddView(View child, int index)
        {
            // A child that already has a parent is moved silently and an out-of-range index
            // appends, where Android throws IllegalStateException and IndexOutOfBoundsException.
            child.Pai?.RemoveView(child);
            child.Pai = this;
            filhos.Insert(index < 0 || index > filhos.Count ? filhos.Count : index, child);
        }

        public void AddView(View child, LayoutParams @params) { child.LayoutParameters = @params; AddView(child); }

        public virtual void RemoveView(View view)
        {
            if (filhos.Remove(view))
                view.Pai = null;
        }

        public virtual void RemoveAllViews()
        {
            foreach (var filho in filhos)
                filho.Pai = null;
            filhos.Clear();
        }

        public int IndexOfChild(View child) => filhos.IndexOf(child);

        public override IEnumerable<View> Descendentes() => new View[] { this }.Concat(filhos.ToList().SelectMany(f => f.Descendentes()));

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }
    }

    /// <summary>Builds views from the app's layout XML: element names map to stand-in or app types.</summary>
    public class LayoutInflater : Java.Lang.Object
    {
        private const string AndroidNs = "http://schemas.android.com/apk/res/android";
        private static Dictionary<string, Type> tipos;
        private readonly Context context;

        public LayoutInflater(Context context) { this.context = context; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var arquivo = Path.Combine(Res.Pasta, "layout", Res.NomeDoId(resource) + ".xml");
            var elemento = XDocument.Load(arquivo).Root;
            // A <merge> root is added to root whether or not attachToRoot is true, and a null root
            // throws NullReferenceException; Android throws InflateException unless root is given
            // and attachToRoot is true.
            if (elemento.Name.LocalName == "merge")
            {
                foreach (var filho in elemento.Elements())
                    root.AddView(Criar(filho));
                return root;
            }
            var view = Criar(elemento);
            if (attachToRoot && root != null)
                root.AddView(view);
            return attachToRoot && root != null ? root : view;
        }

        private View Criar(XElement elemento)
        {
            if (elemento.Name.LocalName == "include")
            {
                var incluido = Inflate(Res.IdDoNome("layout", ((string)elemento.Attribute("layout")).Split('/')[1]), null, false);
                var idIncluido = (string)elemento.Attribute(XName.Get("id", AndroidNs));
                if (idIncluido != null)
                    incluido.Id = Res.IdDoNome("id", idIncluido.Split('/')[1]);
                return incluido;
            }

            var tipo = Tipo(elemento.Name.LocalName);
            var view = (View)(tipo.GetConstructor(new[] { typeof(Context), typeof(Util.IAttributeSet) }) != null
                ? Activator.CreateInstance(tipo, context, new Util.ConjuntoDeAtributos(elemento))
                : Activator.CreateInstance(tipo, context));
            string Atributo(string nome) => (string)elemento.Attribute(XName.Get(nome, AndroidNs));

            // Only id, visibility, enabled, text, hint, checked and src are read; layout size,
            // margins, padding and styling in the XML are ignored, unlike Android's inflater.
            var id = Atributo("id");
            if (id != null)
                view.Id = Res.IdDoNome("id", id.Split('/')[1]);
            view.Visibility = Atributo("visibility") switch { "gone" => ViewStates.Gone, "invisible" => ViewStates.Invisible, _ => ViewStates.Visible };
            if (Atributo("enabled") == "false")
                view.Enabled = false;
            if (view is Widget.TextView texto)
            {
                if (Atributo("text") != null)
                    texto.Text = Res.Resolver(Atributo("text"));
                if (Atributo("hint") != null)
                    texto.Hint = Res.Resolver(Atributo("hint"));
            }
            if (view is Widget.CompoundButton marcavel && Atributo("checked") == "true")
                marcavel.Checked = true;
            if (view is Widget.ImageView imagem && Atributo("src") != null && Atributo("src").Contains('/'))
                imagem.SetImageResource(Res.IdDoNome(Atributo("src").TrimStart('@').Split('/')[0], Atributo("src").Split('/')[1]));
            if (view is ViewGroup grupo)
                foreach (var filho in elemento.Elements())
                    grupo.AddView(Criar(filho));
            return view;
        }

        /// <summary>Plain names are Android.Widget or Android.Views types; dotted names are Java names or the app's C# names.</summary>
        internal static Type Tipo(string nome)
        {
            if (tipos == null || !tipos.ContainsKey(nome))
            {
                var todos = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a =>
                {
                    try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
                }).Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition).ToList();
                tipos = new Dictionary<string, Type>();
                foreach (var t in todos)
                {
                    var registro = t.GetCustomAttribute<RegisterAttribute>(false);
                    if (registro != null)
                        tipos[registro.Name.Replace('/', '.')] = t;
                    tipos[t.FullName] = t;
                    if (t.Namespace == "Android.Widget" || t.Namespace == "Android.Views" || t.Namespace == "Android.Webkit")
                        tipos[t.Name] = t;
                }
            }
            return tipos.TryGetValue(nome, out var tipo) ? tipo : throw new InvalidOperationException($"No view type for layout element <{nome}>.");
        }
    }

    public class Display : Java.Lang.Object
    {
        public void GetMetrics(Util.DisplayMetrics outMetrics) { outMetrics.WidthPixels = Content.Res.Resources.Atual.DisplayMetrics.WidthPixels; outMetrics.HeightPixels = Content.Res.Resources.Atual.DisplayMetrics.HeightPixels; outMetrics.Density = Content.Res.Resources.Atual.DisplayMetrics.Density; }
        public void GetSize(Graphics.Point outSize) { outSize.X = Content.Res.Resources.Atual.DisplayMetrics.WidthPixels; outSize.Y = Content.Res.Resources.Atual.DisplayMetrics.HeightPixels; }
    }

    public interface IWindowManager { Display DefaultDisplay { get; } }

    internal sealed class GerenciadorDeJanelas : Java.Lang.Object, IWindowManager { public Display DefaultDisplay { get; } = new Display(); }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(-1, -1) { }
        public const int MatchParent = -1;
        public const int WrapContent = -2;
    }

    public class Window : Java.Lang.Object
    {
        public WindowManagerFlags Flags { get; private set; }
        public View DecorView { get; internal set; }
        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Flags = (Flags & ~mask) | (flags & mask);
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        string TitleFormatted { get; }
        bool IsVisible { get; }
        IMenuItem SetVisible(bool visible);
        IMenuItem SetTitle(string title);
        IMenuItem SetIcon(int iconRes);
        View ActionView { get; }
    }

    public interface IMenu
    {
        IMenuItem FindItem(int id);
        int Size();
        IMenuItem GetItem(int index);
        void Clear();
    }

    /// <summary>Menus read from the app's menu XML.</summary>
    public class MenuInflater : Java.Lang.Object
    {
        private readonly Context context;
        public MenuInflater(Context context) { this.context = context; }

        public void Inflate(int menuRes, IMenu menu)
        {
            var arquivo = Path.Combine(Res.Pasta, "menu", Res.NomeDoId(menuRes) + ".xml");
            foreach (var item in XDocument.Load(arquivo).Root.Descendants().Where(e => e.Name.LocalName == "item"))
            {
                string Atributo(string ns, string nome) => (string)item.Attribute(XName.Get(nome, ns));
                const string app = "http://schemas.android.com/apk/res-auto";
                // Every <item> in the file goes into the top menu, those in submenus included, and
                // only id, title and action view class are read; Android builds submenus and reads
                // visibility, icon and the rest.
                var acao = Atributo(app, "actionViewClass") ?? Atributo("http://schemas.android.com/apk/res/android", "actionViewClass");
                ((Menu)menu).Itens.Add(new MenuItem
                {
                    ItemId = Res.IdDoNome("id", Atributo("http://schemas.android.com/apk/res/android", "id").Split('/')[1]),
                    TitleFormatted = Res.Resolver(Atributo("http://schemas.android.com/apk/res/android", "title")),
                    ActionView = acao == null ? null : (View)Activator.CreateInstance(LayoutInflater.Tipo(acao), context)
                });
            }
        }
    }

    public class Menu : Java.Lang.Object, IMenu
    {
        internal List<MenuItem> Itens { get; } = new List<MenuItem>();
        public IMenuItem FindItem(int id) => Itens.FirstOrDefault(i => i.ItemId == id);
        public int Size() => Itens.Count;
        public IMenuItem GetItem(int index) => Itens[index];
        public void Clear() => Itens.Clear();
    }

    public class MenuItem : Java.Lang.Object, IMenuItem
    {
        public int ItemId { get; set; }
        public string TitleFormatted { get; set; }
        public bool IsVisible { get; set; } = true;
        public View ActionView { get; set; }
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public IMenuItem SetTitle(string title) { TitleFormatted = title; return this; }
        /// <summary>
        /// The icon is ignored in this stub; Android sets it on the item.
        /// </summary>
        public IMenuItem SetIcon(int iconRes) => this;
    }
}

namespace Android.Animation
{
    public class Animator : Java.Lang.Object
    {
        public interface IAnimatorListener
        {
            void OnAnimationCancel(Animator animation);
            void OnAnimationEnd(Animator animation);
            void OnAnimationRepeat(Animator animation);
            void OnAnimationStart(Animator animation);
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1 }
    public enum ShowFlags { Implicit = 1, Forced = 2 }

    /// <summary>The soft keyboard: the device only records whether it is shown.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        public static bool TecladoVisivel { get; private set; }
        public bool HideSoftInputFromWindow(OS.IBinder windowToken, HideSoftInputFlags flags) { TecladoVisivel = false; return true; }
        public bool ShowSoftInput(View view, ShowFlags flags) { TecladoVisivel = true; return true; }
    }
}

namespace Android.OS
{
    public interface IBinder { }

    internal sealed class Binder : Java.Lang.Object, IBinder { }
}
