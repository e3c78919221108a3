/*
 * Base for activities with a shared toolbar setup. A subclass names its layout through
 * LayoutResource, and OnCreate inflates it and locks portrait orientation on every version except
 * Android 8.0 (API 26). When the layout has a toolbar, OnCreate also installs it as the support
 * action bar with a tinted back arrow and looks up its title view.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;

namespace Telbedex.Tellato.Droid.App
{
    public abstract class BaseActivity : AppCompatActivity
    {
        /// <summary>
        /// Layout id passed to SetContentView in OnCreate; each subclass supplies its own.
        /// </summary>
        protected abstract int LayoutResource { get; }

        public Android.Support.V7.Widget.Toolbar toolbar
        {
            get; set;
        }
        public TextView toolbarTitle
        {
            get; set;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            if (Build.VERSION.SdkInt != BuildVersionCodes.O)
            {
                RequestedOrientation = ScreenOrientation.Portrait;
            }

            SetContentView(LayoutResource);

            toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                var drawable = DrawableCompat.Wrap(GetDrawable(Resource.Drawable.ic_arrow_back));
                DrawableCompat.SetTint(drawable, ContextCompat.GetColor(this, Resource.Color.colorActionbarBuscandoEmBackArrow));

                SetSupportActionBar(toolbar);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.SetHomeButtonEnabled(true);
                SupportActionBar.SetHomeAsUpIndicator(drawable);

                // Stays null when the layout has no toolbar, because this lookup only runs inside
                // the null check above.
                toolbarTitle = toolbar.FindViewById<TextView>(Resource.Id.toolbarTitle);
            }
        }

        protected int ActionBarIcon
        {
            // Usable only after OnCreate found a toolbar; otherwise toolbar is null here.
            set { toolbar.SetNavigationIcon(value); }
        }
    }
}
