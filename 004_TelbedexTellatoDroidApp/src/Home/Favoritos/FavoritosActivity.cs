using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Telbedex.Tellato.Droid.App.Home.Favoritos.Lugares;

namespace Telbedex.Tellato.Droid.App.Home.Favoritos
{
    /// <summary>
    /// The user's favourite places.
    /// </summary>
    [Activity(Label = "Estudio Exemplo", Icon = "@drawable/ic_tellato", ScreenOrientation = ScreenOrientation.Portrait)]
    public class FavoritosActivity : BaseActivity
    {
        protected override int LayoutResource => Resource.Layout.favoritos_activity;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SupportFragmentManager.BeginTransaction().Add(Resource.Id.favoritos_conteudo, new LugaresFavoritosFragment()).Commit();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            Finish();
            return true;
        }
    }
}
