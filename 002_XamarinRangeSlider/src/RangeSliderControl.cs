using System;
using System.Globalization;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Xamarin.RangeSlider.Common;

namespace Xamarin.RangeSlider.Common
{
    /// <summary>
    /// The thumb a label is drawn for; None is the label of a value outside the thumbs.
    /// </summary>
    public enum Thumb
    {
        None,
        Lower,
        Upper
    }
}

namespace Xamarin.RangeSlider
{
    /// <summary>
    /// A slider with two thumbs that select a range between an absolute minimum and maximum; the
    /// labels of the values are formatted by FormatLabel, or by TextFormat.
    /// </summary>
    [Register("xamarin/rangeslider/RangeSliderControl")]
    public class RangeSliderControl : View
    {
        private float selectedMinValue;
        private float selectedMaxValue;

        public RangeSliderControl(Context context) : base(context)
        {
        }

        /// <summary>
        /// The bounds come from the layout's attributes; the thumbs start at them.
        /// </summary>
        public RangeSliderControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var atributos = context.ObtainStyledAttributes(attrs, Resource.Styleable.RangeSliderControl, 0, 0);
            AbsoluteMinValue = atributos.GetFloat(Resource.Styleable.RangeSliderControl_absoluteMinValue, 0);
            AbsoluteMaxValue = atributos.GetFloat(Resource.Styleable.RangeSliderControl_absoluteMaxValue, 0);
            atributos.Recycle();
            selectedMinValue = AbsoluteMinValue;
            selectedMaxValue = AbsoluteMaxValue;
        }

        public float AbsoluteMinValue { get; set; }

        public float AbsoluteMaxValue { get; set; }

        public Func<Thumb, float, string> FormatLabel { get; set; }

        public string TextFormat { get; set; } = "F0";

        public event EventHandler LowerValueChanged;

        public event EventHandler UpperValueChanged;

        public float GetSelectedMinValue() => selectedMinValue;

        public float GetSelectedMaxValue() => selectedMaxValue;

        public void SetSelectedMinValue(float value, bool notify)
        {
            selectedMinValue = Math.Max(AbsoluteMinValue, Math.Min(value, selectedMaxValue));
            if (notify)
                LowerValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public void SetSelectedMaxValue(float value, bool notify)
        {
            selectedMaxValue = Math.Min(AbsoluteMaxValue, Math.Max(value, selectedMinValue));
            if (notify)
                UpperValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public string Label(Thumb thumb, float value) =>
            FormatLabel != null ? FormatLabel(thumb, value) : value.ToString(TextFormat, CultureInfo.CurrentCulture);

        /// <summary>
        /// The person drags the thumbs to "min-max".
        /// </summary>
        public override void DefinirTexto(string texto)
        {
            var partes = texto.Split('-');
            SetSelectedMaxValue(AbsoluteMaxValue, false);
            SetSelectedMinValue(float.Parse(partes[0], CultureInfo.InvariantCulture), true);
            SetSelectedMaxValue(float.Parse(partes[1], CultureInfo.InvariantCulture), true);
        }

        public override string TextoParaExibir() => $"{Label(Thumb.Lower, selectedMinValue)} - {Label(Thumb.Upper, selectedMaxValue)}";
    }
}
