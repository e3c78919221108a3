// Stand-in for the support design library: text input layouts that show their error, the bottom
// sheet dialog the device shows, the coordinator layout.
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Support.Design.Widget
{
    [Register("android/support/design/widget/TextInputLayout")]
    public class TextInputLayout : Android.Widget.LinearLayout
    {
        public TextInputLayout(Context context) : base(context) { }
        public string Error { get; set; }
        public bool ErrorEnabled { get; set; }
        public string Hint { get; set; }
        /// <summary>
        /// ErrorEnabled is ignored here, so the error shows whenever Error is set, though the real
        /// layout hides it once error is disabled.
        /// </summary>
        public override string TextoParaExibir() => string.IsNullOrEmpty(Error) ? null : "error: " + Error;
    }

    [Register("android/support/design/widget/TextInputEditText")]
    public class TextInputEditText : Android.Widget.EditText
    {
        public TextInputEditText(Context context) : base(context) { }
    }

    [Register("android/support/design/widget/CoordinatorLayout")]
    public class CoordinatorLayout : ViewGroup
    {
        public CoordinatorLayout(Context context) : base(context) { }
    }

    [Register("android/support/design/widget/AppBarLayout")]
    public class AppBarLayout : Android.Widget.LinearLayout
    {
        public AppBarLayout(Context context) : base(context) { }
    }

    public class BottomSheetDialog : V7.App.AppCompatDialog
    {
        public BottomSheetDialog(Context context) : base(context) { }
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatDialog : Dialog
    {
        public AppCompatDialog(Context context) : base(context) { }
    }
}
