// Stand-in for the Android support libraries v4 (compat helpers, local broadcasts) and v7 AppCompat
// (AppCompatActivity, its action bar, Toolbar).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.StandIn;
using Android.Views;

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        /// <summary>
        /// Grants every permission except those listed in Dispositivo.PermissoesNegadas, whereas
        /// the real check asks the system.
        /// </summary>
        public static Permission CheckSelfPermission(Context context, string permission) =>
            Dispositivo.PermissoesNegadas.Contains(permission) ? Permission.Denied : Permission.Granted;

        public static int GetColor(Context context, int id) => context.Resources.GetColor(id);

        public static Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id);
    }

    /// <summary>Broadcasts inside the app, delivered to the receivers registered for their action.</summary>
    public class LocalBroadcastManager : Java.Lang.Object
    {
        private static readonly List<(BroadcastReceiver Receptor, IntentFilter Filtro)> receptores = new List<(BroadcastReceiver, IntentFilter)>();
        private static readonly LocalBroadcastManager instancia = new LocalBroadcastManager();

        public static LocalBroadcastManager GetInstance(Context context) => instancia;

        public void RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) => receptores.Add((receiver, filter));

        public void UnregisterReceiver(BroadcastReceiver receiver) => receptores.RemoveAll(r => r.Receptor == receiver);

        public bool SendBroadcast(Intent intent) => Entregar(intent);

        /// <summary>A new process of the app starts with no receivers.</summary>
        internal static void Limpar() => receptores.Clear();

        internal static bool Entregar(Intent intent)
        {
            // Only the action is matched here, whereas the real manager matches the whole
            // IntentFilter, including categories and data.
            var destinos = receptores.Where(r => r.Filtro.Actions.Contains(intent.Action)).Select(r => r.Receptor).ToList();
            foreach (var receptor in destinos)
                new OS.Handler().Post(() => receptor.OnReceive(Application.Context, intent));
            return destinos.Any();
        }
    }
}


namespace Android.Support.V4.Graphics.Drawable
{
    public static class DrawableCompat
    {
        public static Android.Graphics.Drawables.Drawable Wrap(Android.Graphics.Drawables.Drawable drawable) => drawable;
        public static void SetTint(Android.Graphics.Drawables.Drawable drawable, int tint) => drawable.Tinta = tint;
    }
}

namespace Android.Support.V7.App
{
    public class ActionBar : Java.Lang.Object
    {
        public string Title { get; set; }
        public bool MostraVoltar { get; private set; }
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => MostraVoltar = showHomeAsUp;
        public void SetHomeButtonEnabled(bool enabled) { }
        public void SetHomeAsUpIndicator(Drawable indicator) { }
        public void SetHomeAsUpIndicator(int resId) { }
        public void SetIcon(int resId) { }
        /// <summary>
        /// Hide and Show do nothing here, unlike the real action bar, which hides and shows itself.
        /// </summary>
        public void Hide() { }
        public void Show() { }
    }

    public class AppCompatActivity : Activity
    {
        public AppCompatActivity() { SupportFragmentManager = new V4.App.FragmentManager { Activity = this }; }

        public ActionBar SupportActionBar { get; private set; }
        public V4.App.FragmentManager SupportFragmentManager { get; }

        /// <summary>The fragments follow the activity: resumed after it, paused before it.</summary>
        internal override void AvisarFragmentos(bool retomada) =>
            SupportFragmentManager.Fragments.ToList().ForEach(f => { if (retomada) f.Retomar(); else f.Pausar(); });

        /// <summary>The toolbar whose up arrow the person taps.</summary>
        internal V7.Widget.Toolbar BarraDeAcao { get; private set; }

        public void SetSupportActionBar(V7.Widget.Toolbar toolbar)
        {
            BarraDeAcao = toolbar;
            // The Title of this ActionBar is not tied to the toolbar, whereas the real one sets
            // the toolbar's title.
            SupportActionBar = new ActionBar();
            toolbar.NavigationClick += (s, e) => OnSupportNavigateUp();
        }

        /// <summary>
        /// Here Home is sent to OnOptionsItemSelected and then falls back to OnBackPressed; the
        /// real method navigates to the parent activity and returns false when there is none.
        /// </summary>
        public virtual bool OnSupportNavigateUp()
        {
            if (!OnOptionsItemSelected(new MenuItem { ItemId = Resource.Id.Home }))
                OnBackPressed();
            return true;
        }
    }

    public class AlertDialog : Android.App.AlertDialog
    {
        public AlertDialog(Context context) : base(context) { }
    }
}

namespace Android
{
    /// <summary>Android's own resource ids the app names.</summary>
    public static class Resource
    {
        public static class Id
        {
            public const int Home = 16908332;
            public const int Content = 16908290;
        }

        public static class Layout
        {
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }
    }
}

namespace Android.Support.V7.Widget
{
    [Register("android/support/v7/widget/Toolbar")]
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
        public event EventHandler<NavigationClickEventArgs> NavigationClick;
        public class NavigationClickEventArgs : EventArgs { }
        public string Title { get; set; }
        public int? IconeDeNavegacao { get; private set; }
        public void SetNavigationIcon(int resId) => IconeDeNavegacao = resId;
        public void SetNavigationIcon(Drawable icon) => IconeDeNavegacao = icon?.IdDoRecurso;
        public IMenu Menu { get; } = new Menu();
        /// <summary>The items' action views are shown in the toolbar, under the items' ids.</summary>
        public void InflateMenu(int resId)
        {
            new MenuInflater(Context).Inflate(resId, Menu);
            for (var i = 0; i < Menu.Size(); i++)
                if (Menu.GetItem(i).ActionView is Android.Views.View acao && acao.Parent == null)
                {
                    acao.Id = Menu.GetItem(i).ItemId;
                    AddView(acao);
                }
        }

        /// <summary>The navigation (up) button, as the person taps it.</summary>
        public void TocarNavegacao() => NavigationClick?.Invoke(this, new NavigationClickEventArgs());
    }
}
