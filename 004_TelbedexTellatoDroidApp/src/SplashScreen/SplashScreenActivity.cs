/*
 * Launcher activity that shows the splash layout, saves one setting and then routes the user.
 * OnCreate stores the theme's redirect flag, reads whether the tutorial was completed, waits 200
 * ms, starts HomeActivity and then navigates through NavigateApp to a tutorial or to Home. A
 * pending tutorial leads to the location tutorial only on Android 6.0 or later, with a location
 * permission missing and an establishment id of zero or less; every other pending case goes to the
 * scheduling tutorial.
 */
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Views;
using Telbedex.Tellato.Droid.App.Home;
using Telbedex.Tellato.Droid.App.Tutorial.Agendamento;
using Telbedex.Tellato.Droid.App.Tutorial.Localizacao;
using Telbedex.Tellato.Droid.Code.Core.Repositories;
using Telbedex.Tellato.Droid.Util;
using D = Android.Support.V7.App;

namespace Telbedex.Tellato.Droid.App.SplashScreen
{
    [Activity(Label = "Estudio Exemplo", Theme = "@style/Theme.Transparent", MainLauncher = true, Icon = "@drawable/ic_tellato"
        , LaunchMode = LaunchMode.SingleTop
    )]
    public class SplashScreenActivity : BaseActivity
    {
        protected override int LayoutResource
        {
            get { return Resource.Layout.splash_screen_activity; }
        }

        /// <summary>
        /// The method is async void, so the delay does not block the UI thread, and the code after
        /// the await runs again on it.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Window.AddFlags(WindowManagerFlags.Fullscreen);
            Window.AddFlags(WindowManagerFlags.KeepScreenOn);
            var view = FindViewById<View>(Resource.Id.splash_activity_background_layout);
            SetContentView(view);

            SettingsStorage settingsStorage = new SettingsStorage();
            // Written on every launch, so the stored value always follows the current theme
            // setting.
            settingsStorage.Save(AppDefaults.RedirecionarParaPesquisa, MainApplication.AppTheme.RedirecionarAutomaticamenteParaPesquisa);


            // Decides the route below: false leads to a tutorial, true to Home.
            bool tutorialConcluido = settingsStorage.Get<bool>(AppDefaults.TutorialConcluido);

            await Task.Delay(200);
            // HomeActivity is started here on every launch, before the branch below runs.
            StartActivity(new Intent(this, typeof(HomeActivity)));
            if (!tutorialConcluido)
            {
                NavegarParaTutorial();
            }
            else
            {
                NavegarParaHome();
            }

        }

        private void NavegarParaTutorial()
        {
            // Runtime permission checks apply from Android 6.0 (API 23); on older versions the
            // flow goes straight to the scheduling tutorial.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                // Missing either permission is enough; both must be granted to skip the location
                // tutorial.
                if (ContextCompat.CheckSelfPermission(this, Manifest.Permission.AccessCoarseLocation) != Permission.Granted || ContextCompat.CheckSelfPermission(this, Manifest.Permission.AccessFineLocation) != Permission.Granted)
                {
                    NavegarParaTutorialComPermissoes();
                    return;
                }
            }
            NavegarParaTutorialSemPermissoes();
        }

        private void NavegarParaTutorialComPermissoes()
        {
            // A theme with a positive establishment id goes to the scheduling tutorial even
            // without location permission.
            if (MainApplication.AppTheme.IdEstabelecimento <= 0)
            {
                NavigateApp.ActivityToActivity<SplashScreenActivity, TutorialLocalizacaoActivity>(this, new TutorialLocalizacaoActivity());
                return;
            }

            NavegarParaTutorialSemPermissoes();
        }

        private void NavegarParaTutorialSemPermissoes()
        {
            NavigateApp.ActivityToActivity<SplashScreenActivity, TutorialAgendamentoActivity>(this, new TutorialAgendamentoActivity());
        }

        private void NavegarParaHome()
        {
            NavigateApp.ActivityToActivity<SplashScreenActivity, HomeActivity>(this, new HomeActivity());
        }
    }
}
