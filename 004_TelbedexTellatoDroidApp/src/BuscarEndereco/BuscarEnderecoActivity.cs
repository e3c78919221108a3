/*
 * Hosts the address search screen. It sets the toolbar title, then builds a ViewPager with two
 * tabs, free-text search first and CEP search second, and binds a TabLayout to it. Any
 * options-menu item closes the screen after hiding the keyboard.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.App.BuscarEndereco.Cep;
using Telbedex.Tellato.Droid.App.BuscarEndereco.Busca;
using Telbedex.Tellato.Droid.App.BuscarEndereco.Cep;
using Telbedex.Tellato.Droid.App.ResultadoPesquisaPorEndereco;
using Telbedex.Tellato.Droid.Util;
using Plugin.CurrentActivity;

namespace Telbedex.Tellato.Droid.App.BuscarEndereco
{
    /// <summary>
    /// SingleTop reuses an instance already at the top of the stack instead of creating another.
    /// </summary>
    [Activity(Label = "", LaunchMode = LaunchMode.SingleTop,
        ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateAlwaysHidden)]
    public class BuscarEnderecoActivity : BaseActivity
    {
        protected override int LayoutResource => Resource.Layout.ActivityBuscarEndereco;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            CriarToolbar();

            ViewPager viewPager = FindViewById<ViewPager>(Resource.Id.ViewPagerBuscarEnderecoActivity);
            SetupViewPager(viewPager);

            TabLayout tabLayout = FindViewById<TabLayout>(Resource.Id.TabLayoutBuscarEnderecoActivity);
            // Must follow SetupViewPager, since the TabLayout builds its tabs from the adapter's
            // page titles.
            tabLayout.SetupWithViewPager(viewPager);
        }

        private void SetupViewPager(ViewPager viewPager)
        {
            var adapter = new BuscarEnderecoPagesAdapter(SupportFragmentManager);

            // The order of the AddFragment calls sets the tab order: position 0 is BUSCA and
            // position 1 is CEP.
            adapter.AddFragment(new BuscaDeEnderecoFragment(), "BUSCA");
            adapter.AddFragment(new BuscaDeEnderecoPorCepFragment(), "CEP");

            viewPager.Adapter = adapter;
        }

        private void CriarToolbar()
        {
            toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.ToobarBuscaEnderecoViewId);
            toolbarTitle = toolbar.FindViewById<TextView>(Resource.Id.ToolbarTitle);
            toolbarTitle.SetText(Resource.String.TituloBuscarEnderecoActivity);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // No item id is checked, so any menu item, the up button included, hides the keyboard
            // and finishes; returning true marks the event handled.
            DeviceApp.HideKeyboard(this);
            Finish();
            return true;
        }
    }
}
