// Stand-in for Mono.Android's Android.Widget: widgets that keep their state (text, error, checked,
// image) and raise their events; toasts recorded by the device.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.StandIn;
using Android.Views;

namespace Android.Widget
{
    public enum ToastLength { Short = 0, Long = 1 }

    public enum ImeAction { Done = 6, Go = 2, Next = 5, Search = 3, Send = 4 }

    public class Toast : Java.Lang.Object
    {
        private readonly string texto;
        private Toast(string texto) { this.texto = texto; }
        /// <summary>
        /// The duration is ignored and Show only records the text; Android displays it on screen
        /// for the short or long time.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);
        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context.GetString(resId));
        public void Show() => Dispositivo.Toasts.Add(texto);
    }

    public class TextView : View
    {
        private string texto = "";

        public TextView(Context context) : base(context) { }
        public TextView(Context context, Util.IAttributeSet attrs) : base(context) { }

        public enum BufferType { Normal, Spannable, Editable }

        public class AfterTextChangedEventArgs : EventArgs { }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(ImeAction actionId) { ActionId = actionId; }
            public ImeAction ActionId { get; }
            public bool Handled { get; set; } = true;
        }

        public interface IOnEditorActionListener { bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e); }

        public event EventHandler<Text.TextChangedEventArgs> TextChanged;
        public event EventHandler<Text.TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;
        private IOnEditorActionListener ouvinteDeAcao;

        public virtual string Text
        {
            get => texto;
            set
            {
                var novo = value ?? "";
                // Setting the same text again raises no events here, whereas Android's setText
                // notifies its watchers on every call; the event arguments also lack Android's
                // start, before and count.
                if (novo == texto)
                    return;
                BeforeTextChanged?.Invoke(this, new Text.TextChangedEventArgs(texto));
                texto = novo;
                TextChanged?.Invoke(this, new Text.TextChangedEventArgs(texto));
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs());
            }
        }

        private Text.ISpanned formatado;

        /// <summary>The text with its spans, while the text is the one they were given with.</summary>
        public Text.ISpanned TextFormatted
        {
            // Spans are dropped as soon as the text changes, while Android keeps them on the
            // current text.
            get => formatado != null && formatado.ToString() == Text ? formatado : new Text.SpannableString(Text);
            set { Text = value?.ToString(); formatado = value; }
        }
        public string Hint { get; set; }
        public string Error { get; set; }
        public Graphics.PaintFlags PaintFlags { get; set; }
        public float TextSize { get; set; }
        public int CorDoTexto { get; private set; }
        public ImeAction ImeOptions { get; set; }
        public Text.InputTypes InputType { get; set; }
        public int Length() => Text.Length;

        public void SetText(string text, BufferType type) => Text = text;
        public void SetText(int resid) => Text = Context.GetString(resid);
        public void SetText(Java.Lang.ICharSequence text, BufferType type) => Text = text?.ToString();
        public void SetTextColor(Graphics.Color color) => CorDoTexto = color.ToArgb();
        public void SetTextColor(int color) => CorDoTexto = color;
        /// <summary>
        /// The unit and size are ignored here, so TextSize keeps its old value; Android converts
        /// the size to pixels and applies it.
        /// </summary>
        public void SetTextSize(Util.ComplexUnitType unit, float size) { }
        public void SetOnEditorActionListener(IOnEditorActionListener l) => ouvinteDeAcao = l;
        public void Append(string text) => Text += text;

        /// <summary>The keyboard's action key, as the person presses it.</summary>
        public void OnEditorAction(ImeAction actionCode)
        {
            EditorAction?.Invoke(this, new EditorActionEventArgs(actionCode));
            ouvinteDeAcao?.OnEditorAction(this, actionCode, null);
        }

        public override void DefinirTexto(string texto) => Text = texto;

        public override string TextoParaExibir() => string.IsNullOrEmpty(Error) ? Text : $"{Text} (error: {Error})";
    }

    public class EditText : TextView
    {
        internal override bool Clicavel => true;
        public EditText(Context context) : base(context) { }
        public EditText(Context context, Util.IAttributeSet attrs) : base(context) { }
        /// <summary>
        /// Does nothing here, even for an index beyond the text, where Android moves the cursor or
        /// throws IndexOutOfBoundsException.
        /// </summary>
        public void SetSelection(int index) { }
        public override string TextoParaExibir() => string.IsNullOrEmpty(Text) && !string.IsNullOrEmpty(Hint) ? $"({Hint})" + (Error == null ? "" : $" (error: {Error})") : base.TextoParaExibir();
    }

    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context) : base(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, Util.IAttributeSet attrs) : base(context) { }
        /// <summary>
        /// Ignored in this stub; Android shows the text in capitals when allCaps is true.
        /// </summary>
        public void SetAllCaps(bool allCaps) { }
    }

    public class CompoundButton : Button
    {
        private bool marcado;
        public CompoundButton(Context context) : base(context) { }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public bool Checked
        {
            get => marcado;
            set
            {
                if (marcado == value)
                    return;
                marcado = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                if (value && Pai is RadioGroup grupo)
                    grupo.Marcado(this);
            }
        }

        internal override bool Clicavel => true;

        public override bool PerformClick()
        {
            if (Enabled)
                Checked = this is RadioButton || !Checked;
            return base.PerformClick();
        }

        public override string TextoParaExibir() => $"[{(Checked ? "x" : " ")}] {base.TextoParaExibir()}";
    }

    public class CheckBox : CompoundButton { public CheckBox(Context context) : base(context) { } }
    public class RadioButton : CompoundButton { public RadioButton(Context context) : base(context) { } }
    public class Switch : CompoundButton { public Switch(Context context) : base(context) { } }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, Util.IAttributeSet attrs) : base(context) { }

        public enum ScaleType { CenterCrop, FitCenter, FitXy, CenterInside }

        public int? ImagemDoRecurso { get; private set; }
        public Graphics.Bitmap Bitmap { get; private set; }
        public Graphics.Drawables.Drawable Drawable { get; private set; }
        public int? Tinta { get; private set; }

        public void SetImageResource(int resId) { ImagemDoRecurso = resId; Bitmap = null; Drawable = null; }
        public void SetImageDrawable(Graphics.Drawables.Drawable drawable) { Drawable = drawable; ImagemDoRecurso = drawable?.IdDoRecurso; }
        public void SetColorFilter(Graphics.Color color) => Tinta = color.ToArgb();
        /// <summary>
        /// Ignored here; Android changes how the image is scaled.
        /// </summary>
        public void SetScaleType(ScaleType scaleType) { }
    }

    public class ImageButton : ImageView { public ImageButton(Context context) : base(context) { } }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, Util.IAttributeSet attrs) : base(context) { }
        public Orientation Orientation { get; set; }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public float Weight { get; set; }
        }
    }

    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public enum LayoutRules { LeftOf = 0, RightOf = 1, Above = 2, Below = 3, AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12, CenterInParent = 13, CenterHorizontal = 14, CenterVertical = 15, AlignParentStart = 20, AlignParentEnd = 21 }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, Util.IAttributeSet attrs) : base(context) { }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public Dictionary<LayoutRules, int> Regras { get; } = new Dictionary<LayoutRules, int>();
            public void AddRule(LayoutRules verb) => Regras[verb] = -1;
            public void AddRule(LayoutRules verb, int subject) => Regras[verb] = subject;
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, Util.IAttributeSet attrs) : base(context) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
    }


    public class HorizontalScrollView : FrameLayout { public HorizontalScrollView(Context context) : base(context) { } }

    public class Space : View { public Space(Context context) : base(context) { } }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId) { CheckedId = checkedId; }
            public int CheckedId { get; }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        public int CheckedRadioButtonId { get; private set; } = -1;

        internal void Marcado(CompoundButton botao)
        {
            foreach (var outro in Descendentes())
                if (outro is RadioButton radio && radio != botao)
                    radio.Checked = false;
            CheckedRadioButtonId = botao.Id;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(botao.Id));
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, Util.IAttributeSet attrs, int defStyleAttr) : base(context) { }
        public bool Indeterminate { get; set; }
        /// <summary>
        /// Progress is stored as given, without Android's clamping to the range from 0 to Max.
        /// </summary>
        public int Progress { get; set; }
        public int Max { get; set; } = 100;
    }

    public class RatingBar : View
    {
        public RatingBar(Context context) : base(context) { }
        public float Rating { get; set; }
        public override void DefinirTexto(string texto) => Rating = float.Parse(texto, System.Globalization.CultureInfo.InvariantCulture);
        public override string TextoParaExibir() => $"{Rating} stars";
    }
}

namespace Android.Util
{
    public enum ComplexUnitType { Dip = 1, Px = 0, Sp = 2 }
}
