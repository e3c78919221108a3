using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Telbedex.Tellato.Droid.App.Home
{
    /// <summary>
    /// The hub of the app, where the tour and the other screens lead.
    /// </summary>
    [Activity(Label = "Estudio Exemplo", Icon = "@drawable/ic_tellato", LaunchMode = LaunchMode.SingleTask, ScreenOrientation = ScreenOrientation.Portrait)]
    public class HomeActivity : BaseActivity
    {
        protected override int LayoutResource => Resource.Layout.home_activity;
    }
}
