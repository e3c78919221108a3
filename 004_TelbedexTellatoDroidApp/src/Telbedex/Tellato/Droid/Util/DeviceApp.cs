/*
 * Static helpers the screens call directly, with no state shared among them: a toast from the
 * application context, a progress dialog set up as a wait indicator, showing and hiding the soft
 * keyboard through the InputMethodManager, a progress bar added to a layout, and an alert builder
 * preset with a title and a message.
 */
using Android.App;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Fragment = Android.Support.V4.App.Fragment;

namespace Telbedex.Tellato.Droid.Util
{
    /// <summary>
    /// Device helpers shared by the screens: messages, loading indicators, keyboard, alerts.
    /// </summary>
    public static class DeviceApp
    {
        public static void ToastShow(this string message, ToastLength length = ToastLength.Short)
        {
            // Application.Context lets a toast show without an activity at hand, and as a string
            // extension it is called as message.ToastShow().
            Toast.MakeText(Application.Context, message, length).Show();
        }

        /// <summary>
        /// Shows the dialog as a "please wait" indicator the user cannot dismiss.
        /// </summary>
        public static void ConfigStartLoading(this ProgressDialog progressDialog)
        {
            progressDialog.Indeterminate = true;
            progressDialog.SetMessage(Mensagens.PorFavorAguarde);
            // With cancel turned off, neither the back key nor a touch outside closes the dialog,
            // so the caller must call Dismiss when the work ends.
            progressDialog.SetCancelable(false);
            progressDialog.Show();
        }

        public static void HideKeyboard(Activity activity)
        {
            var view = activity.CurrentFocus;
            // Without a focused view there is no window token to pass, so nothing is hidden.
            if (view != null)
                ((InputMethodManager)activity.GetSystemService(Android.Content.Context.InputMethodService))?.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
        }

        /// <summary>
        /// The fragment must be attached, since its Activity supplies the input method service.
        /// </summary>
        public static void ShowKeyboardFragment(Fragment fragment, View view)
        {
            ((InputMethodManager)fragment.Activity.GetSystemService(Android.Content.Context.InputMethodService))?.ShowSoftInput(view, ShowFlags.Implicit);
        }

        public static void HideKeyboardFragment(Fragment fragment, View view)
        {
            ((InputMethodManager)fragment.Activity.GetSystemService(Android.Content.Context.InputMethodService))?.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
        }

        /// <summary>
        /// Puts a spinning progress bar of the given size in the container and returns it.
        /// </summary>
        public static ProgressBar ProgressBarLoading(Activity activity, LinearLayout container, int size)
        {
            // The size is in pixels and sets both width and height, so the bar is square: for
            // example, 48 gives a 48×48 bar.
            var progressBar = new ProgressBar(activity) { Indeterminate = true, LayoutParameters = new LinearLayout.LayoutParams(size, size) };
            container.AddView(progressBar);
            return progressBar;
        }

        public static AlertDialog.Builder SimpleAlertDialog(Activity activity, string title, string message)
        {
            return new AlertDialog.Builder(activity).SetTitle(title).SetMessage(message);
        }
    }
}
