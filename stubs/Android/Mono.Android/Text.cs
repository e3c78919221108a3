// Stand-in for Mono.Android's Android.Text: character sequences, spans kept beside their text, HTML
// reduced to its text, input types.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Android.Text
{
    [Flags]
    public enum InputTypes { ClassText = 1, ClassNumber = 2, ClassPhone = 3, TextVariationPassword = 128, TextVariationEmailAddress = 32 }

    public enum SpanTypes { ExclusiveExclusive = 33, InclusiveExclusive = 17 }

    public enum FromHtmlOptions { ModeLegacy = 0 }

    public interface ISpanned : Java.Lang.ICharSequence { }

    public interface IEditable : ISpanned { }

    public class SpannableString : Java.Lang.Object, ISpanned
    {
        private readonly string texto;
        public SpannableString(string texto) { this.texto = texto ?? ""; }
        public List<(object Span, int Inicio, int Fim)> Spans { get; } = new List<(object, int, int)>();
        /// <summary>As on Android, a span outside the text throws.</summary>
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end > texto.Length || start > end)
                throw new IndexOutOfRangeException($"setSpan ({start} ... {end}) ends beyond length {texto.Length}");
            Spans.Add((what, start, end));
        }
        public int Length() => texto.Length;
        public override string ToString() => texto;
    }

    public static class Html
    {
        /// <summary>
        /// Tags are stripped and only &lt;br&gt; becomes a line break, so the result has no spans.
        /// Android's fromHtml turns tags such as &lt;b&gt; and &lt;a&gt; into spans and paragraphs
        /// into line breaks.
        /// </summary>
        public static ISpanned FromHtml(string source) => new SpannableString(System.Net.WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(source ?? "", "<br\\s*/?>", "\n"), "<[^>]+>", "")));
        public static ISpanned FromHtml(string source, FromHtmlOptions flags) => FromHtml(source);
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text) { Text = text; }
        public IEnumerable<char> Text { get; }
        /// <summary>
        /// Start is always 0 in this stub, whereas Android reports the index where the change
        /// begins.
        /// </summary>
        public int Start => 0;
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod { }

    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static IMovementMethod Instance { get; } = new LinkMovementMethod();
    }

    public class PasswordTransformationMethod : Java.Lang.Object
    {
        public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod();
    }
}

namespace Android.Text.Style
{
    public abstract class ClickableSpan : Java.Lang.Object
    {
        public abstract void OnClick(Views.View widget);
        public virtual void UpdateDrawState(TextPaint ds) { }
    }

    public class ForegroundColorSpan : Java.Lang.Object
    {
        public ForegroundColorSpan(Graphics.Color color) { Cor = color; }
        public Graphics.Color Cor { get; }
    }

    public class StyleSpan : Java.Lang.Object
    {
        public StyleSpan(Graphics.TypefaceStyle style) { }
    }
}

namespace Android.Text
{
    public class TextPaint : Java.Lang.Object
    {
        public int Color { get; set; }
        public bool UnderlineText { get; set; }
    }
}
