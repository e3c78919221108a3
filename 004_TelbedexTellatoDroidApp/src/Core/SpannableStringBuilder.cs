/*
 * Wraps a string in an Android SpannableString so chained calls can attach clickable coloured
 * spans to substrings. FromSource starts the chain, each WithHighlight returns the same builder,
 * and Build returns the underlying SpannableString.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;


namespace Telbedex.Tellato.Droid.App.Core
{
    public class SpannableStringBuilder
    {
        string _sourceText;
        Android.Text.SpannableString _spannableString;

        /// <summary>
        /// Private, so instances come only from FromSource.
        /// </summary>
        SpannableStringBuilder(string text)
        {
            _sourceText = text;
            _spannableString = new Android.Text.SpannableString(text);
        }

        public static SpannableStringBuilder FromSource(string text)
        {
            return new SpannableStringBuilder(text);
        }

        public SpannableStringBuilder WithHighlight(
            string highlightedText,
            Color highlightColor,
            bool underline = false,
            Action<View> onClickAction = null)
        {
            // Marks only the first match: "terms" in "Read terms" gives start 5 and end 10, and no
            // match leaves the text unchanged.
            var start = _sourceText.IndexOf(highlightedText);
            if (start >= 0)
            {
                var end = start + highlightedText.Length;
                _spannableString.SetSpan(
                    new ClickableSpanWithForegroundColor(highlightColor, underline, onClickAction),
                    start, end, SpanTypes.ExclusiveExclusive);
            }
            return this;
        }

        /// <summary>
        /// Returns the same instance each time, so later WithHighlight calls still change it.
        /// </summary>
        public Android.Text.SpannableString Build()
        {
            return _spannableString;
        }
    }
}
