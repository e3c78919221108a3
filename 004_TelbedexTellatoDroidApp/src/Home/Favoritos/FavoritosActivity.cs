/*
 * Shows the user's favourites in two tabs over a pager: the places first, then the professionals.
 * The tabs take their titles from the names given to AddFragment, in the order the pages are
 * added.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Views;
using Telbedex.Tellato.Droid.App.Home.Favoritos.Lugares;
using Telbedex.Tellato.Droid.App.Home.Favoritos.Profissionais;
using Telbedex.Tellato.Droid.App.MeusCompromisso;

namespace Telbedex.Tellato.Droid.App.Home.Favoritos
{
    /// <summary>
    /// The user's favourites: the places, then the professionals.
    /// </summary>
    [Activity(Label = "Estudio Exemplo", Icon = "@drawable/ic_tellato", ScreenOrientation = ScreenOrientation.Portrait)]
    public class FavoritosActivity : BaseActivity
    {
        protected override int LayoutResource => Resource.Layout.favoritos_activity;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            var paginas = FindViewById<ViewPager>(Resource.Id.favoritos_paginas);
            // The tabs are bound to the pager before it has an adapter, and their titles come from
            // the adapter assigned below.
            FindViewById<TabLayout>(Resource.Id.favoritos_abas).SetupWithViewPager(paginas);
            // The pager adapter from the appointments screen is reused here to hold these two
            // pages.
            var adapter = new MeusCompromissosPagesAdapter(SupportFragmentManager);
            adapter.AddFragment(new LugaresFavoritosFragment(), "Lugares");
            adapter.AddFragment(new ProfissionaisFavoritosFragment(), "Profissionais");
            paginas.Adapter = adapter;
        }

        /// <summary>
        /// Every menu item, including the Up arrow, closes the screen.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            Finish();
            return true;
        }
    }
}
