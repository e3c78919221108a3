/*
 * Clickable text span that takes its color and underline from the caller instead of the default
 * link style. When a click arrives, the clicked view is passed to the supplied action.
 */
using System;
using Android.Graphics;
using Android.Text.Style;
using Android.Views;

namespace Telbedex.Tellato.Droid.App.Core
{
    public class ClickableSpanWithForegroundColor : ClickableSpan
    {
        private readonly Color _color;
        private readonly bool _underlineText;
        private readonly Action<View> _action;

        public ClickableSpanWithForegroundColor(Color color, bool underlineText, Action<View> action)
        {
            _color = color;
            _underlineText = underlineText;
            _action = action;
        }

        public override void OnClick(View widget)
        {
            // With a null action, the click does nothing.
            _action?.Invoke(widget);
        }

        public override void UpdateDrawState(Android.Text.TextPaint ds)
        {
            // The base call runs first so that the two assignments below override the default link
            // color and underline.
            base.UpdateDrawState(ds);

            ds.Color = _color;
            ds.UnderlineText = _underlineText;
        }
    }
}
