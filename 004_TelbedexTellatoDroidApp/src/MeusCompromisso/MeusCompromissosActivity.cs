/*
 * Hosts the user's appointments in two tabs, current and past, backed by a ViewPager. `OnCreate`
 * reads an extra that decides the starting tab, sets the toolbar title, and fills the pager with
 * the two fragments. NoHistory keeps the activity off the back stack once the user leaves it. Any
 * options item finishes it.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.App.MeusCompromisso.Atuais;
using Telbedex.Tellato.Droid.App.MeusCompromisso.Passados;
using Telbedex.Tellato.Droid.Util;
using Telbedex.Tellato.Droid.App.MeusCompromisso;
using Telbedex.Tellato.Droid.App.MeusCompromisso.Detalhe;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso
{
    [Activity(Label = "", LaunchMode = LaunchMode.SingleTop, ScreenOrientation = ScreenOrientation.Portrait, NoHistory = true)]
	public class MeusCompromissosActivity : BaseActivity
    {
		private ProgressDialog _progressDialog;
		/// <summary>
		/// Read from the intent. The text "0" opens the past tab; any other value or none keeps the
		/// current tab.
		/// </summary>
		private string isActual;

		protected override int LayoutResource
		{
			get
			{
				return Resource.Layout.meus_compromissos;
			}
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			_progressDialog = new ProgressDialog(this);

			GetIntent();

			CriarToolbar();

			ConstruirTabLayout();
		}

		/// <summary>
		/// Shadows the platform's `GetIntent` name, but it only stores the extra into `isActual`.
		/// </summary>
		private void GetIntent()
		{
			isActual = NavigateApp.GetExtra<string>(Intent, $"{nameof(MeusCompromissosDetalhesActivity)}.{nameof(isActual)}");
		}

		public void ExibirLoad()
		{
			DeviceApp.ConfigStartLoading(_progressDialog);
		}

		public void OcultarLoad()
		{
			_progressDialog.Dismiss();
		}

		private void ConstruirTabLayout()
		{
			var tabLayout = FindViewById<TabLayout>(Resource.Id.meus_compromissos_tab_layout);
			var meusCompromissosViewPager = FindViewById<ViewPager>(Resource.Id.meus_compromissos_view_pager);

			tabLayout.SetupWithViewPager(meusCompromissosViewPager);

			SetupViewPager(meusCompromissosViewPager);
		}

		private void SetupViewPager(ViewPager meusCompromissosViewPager)
		{ 
			var adapter = new MeusCompromissosPagesAdapter(SupportFragmentManager);

			// The current tab's fragment receives the pager itself. Order matters: index 0 is
			// "Atuais" and index 1 is "Passados", which the tab selection below relies on.
			adapter.AddFragment(new MeusCompromissosAtuaisFragment(meusCompromissosViewPager), "Atuais");
			adapter.AddFragment(new MeusCompromissosPassadosFragment(), "Passados");

			meusCompromissosViewPager.Adapter = adapter;

			if (!string.IsNullOrEmpty(isActual) && isActual.Equals("0"))
			{
				// Jumps straight to index 1 ("Passados") without animation, e.g. when `isActual`
				// is "0".
				meusCompromissosViewPager.SetCurrentItem(1, false);
			}
		}

		private void CriarToolbar()
		{
			toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.meus_compromissos_toolbar);

			if(toolbar != null)
			{
				toolbarTitle = toolbar.FindViewById<TextView>(Resource.Id.meus_compromissos_toolbar_title);
				toolbarTitle.SetText(Resource.String.meus_agendamentos_page_title);
			}
		}

		/// <summary>
		/// Every menu item, including home/up, closes the screen.
		/// </summary>
		public override bool OnOptionsItemSelected(IMenuItem item)
        {
			this.Finish();
			return true;
        }

	}	
}
