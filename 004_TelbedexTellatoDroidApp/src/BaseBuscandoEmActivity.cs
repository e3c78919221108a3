/*
 * Base for activities whose toolbar title shows the current location text. OnCreate always locks
 * portrait, inflates the subclass layout and, when a toolbar exists, makes it the action bar with
 * a tinted back arrow. OnResume then writes Localizacao.Current.TextoParaExibicao into the toolbar
 * title, so the title is refreshed each time the activity comes back to the foreground.
 * PossuiLocalSelecionado compares that same text with the selecione_o_local string resource to
 * decide whether a location has been chosen.
 */
using System;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Enderecos;

namespace Telbedex.Tellato.Droid.App
{
    public abstract class BaseBuscandoEmActivity : AppCompatActivity
    {
        protected abstract int LayoutResource { get; }

        public Android.Support.V7.Widget.Toolbar toolbar
        { get; set; }
        public TextView toolbarTitle
        { get; set; }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            RequestedOrientation = ScreenOrientation.Portrait;

            SetContentView(LayoutResource);

            toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                var drawable = DrawableCompat.Wrap(GetDrawable(Resource.Drawable.ic_arrow_back));
                DrawableCompat.SetTint(drawable, ContextCompat.GetColor(this, Resource.Color.colorActionbarBuscandoEmBackArrow));
                // The title view is looked up before SetSupportActionBar, so it is ready when
                // OnResume first writes to it.
                toolbarTitle = toolbar.FindViewById<TextView>(Resource.Id.toolbarTitle);
                SetSupportActionBar(toolbar);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.SetHomeButtonEnabled(true);
                SupportActionBar.SetHomeAsUpIndicator(drawable);
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Runs on every resume, not only the first, so a location changed on another screen
            // shows here on return.
            SetTextEnderecoDeBuscarEm();
        }

        public void SetTextEnderecoDeBuscarEm(string texto = null)
        {
            if (toolbar != null)
            {
                // The title always comes from Localizacao.Current.TextoParaExibicao; any value
                // passed in texto is replaced before use.
                texto = Localizacao.Current.TextoParaExibicao;
                if (toolbarTitle != null)
                {
                    // Nothing is written when the layout has no toolbar or the toolbar has no
                    // title view.
                    toolbarTitle.SetText(texto, TextView.BufferType.Spannable);
                }
            }
        }

        public Boolean PossuiLocalSelecionado()
        {
            // Exact, case-sensitive comparison: when the location text equals the resource string,
            // Equals is true and the method returns false.
            return !GetString(Resource.String.selecione_o_local).Equals(Localizacao.Current.TextoParaExibicao);
        }

        protected int ActionBarIcon
        {
            // Requires a toolbar found in OnCreate; toolbar is null otherwise.
            set { toolbar.SetNavigationIcon(value); }
        }
    }
}
