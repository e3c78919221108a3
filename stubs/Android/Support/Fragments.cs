// Stand-in for the Android support library v4 fragments: fragments get their lifecycle from the
// manager's transactions and from pager adapters, and are resumed and paused with their activity.
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
    public class Fragment : Java.Lang.Object
    {
        public Android.App.Activity Activity { get; internal set; }
        public Context Context => Activity;
        public Bundle Arguments { get; set; }
        public Android.Views.View View { get; internal set; }
        public FragmentManager FragmentManager { get; internal set; }
        private FragmentManager filhos;
        /// <summary>The manager of the fragments nested in this one.</summary>
        public FragmentManager ChildFragmentManager => filhos ??= new FragmentManager { Activity = Activity };
        public Android.Content.Res.Resources Resources => Android.Content.Res.Resources.Atual;

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(Android.Views.View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnAttach(Context context) { }
        public virtual void SetMenuVisibility(bool menuVisible) { }
        public virtual void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }

        public string GetString(int resId) => Resources.GetString(resId);
        public void StartActivity(Intent intent) => Activity.StartActivity(intent);
        /// <summary>
        /// The request code goes to the activity unchanged, whereas the support library tags it so
        /// the result comes back to this fragment.
        /// </summary>
        public void StartActivityForResult(Intent intent, int requestCode) => Activity.StartActivityForResult(intent, requestCode);
        public void RequestPermissions(string[] permissions, int requestCode) => Activity.RequestPermissions(permissions, requestCode);

        /// <summary>Attaches the fragment to the activity and runs its lifecycle up to resumed, inside the container when there is one.</summary>
        internal void Anexar(Android.App.Activity activity, ViewGroup container, FragmentManager gerenciador)
        {
            Activity = activity;
            FragmentManager = gerenciador;
            OnAttach(activity);
            // Arguments is passed here as the saved state, unlike the support library, which gives
            // null on first creation.
            OnCreate(Arguments);
            View = OnCreateView(new LayoutInflater(activity), container, null);
            if (View != null)
            {
                container?.AddView(View);
                OnViewCreated(View, null);
            }
            OnActivityCreated(null);
            OnStart();
            Retomar();
        }

        private bool retomado;

        /// <summary>Resumes the fragment, then the fragments nested in it, unless already resumed.</summary>
        internal void Retomar()
        {
            if (!retomado)
            {
                retomado = true;
                OnResume();
            }
            filhos?.Fragments.ToList().ForEach(f => f.Retomar());
        }

        internal void Pausar()
        {
            filhos?.Fragments.ToList().ForEach(f => f.Pausar());
            if (retomado)
            {
                retomado = false;
                OnPause();
            }
        }

        internal void Desanexar()
        {
            Pausar();
            OnStop();
            OnDestroyView();
            (View?.Parent as ViewGroup)?.RemoveView(View);
            OnDestroy();
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal List<(int Container, Fragment Fragment, string Tag)> Fragmentos { get; } = new List<(int, Fragment, string)>();
        internal Android.App.Activity Activity { get; set; }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public IList<Fragment> Fragments => Fragmentos.ConvertAll(f => f.Fragment);
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager gerenciador;
        private readonly List<System.Action<Android.App.Activity>> passos = new List<System.Action<Android.App.Activity>>();

        internal FragmentTransaction(FragmentManager gerenciador) { this.gerenciador = gerenciador; }

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            passos.Add(activity =>
            {
                gerenciador.Fragmentos.Add((containerViewId, fragment, tag));
                fragment.Anexar(activity, activity.FindViewById<ViewGroup>(containerViewId), gerenciador);
            });
            return this;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            passos.Add(activity =>
            {
                foreach (var antigo in gerenciador.Fragmentos.FindAll(f => f.Container == containerViewId))
                {
                    antigo.Fragment.Desanexar();
                    gerenciador.Fragmentos.Remove(antigo);
                }
            });
            return Add(containerViewId, fragment, tag);
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            passos.Add(activity =>
            {
                fragment.Desanexar();
                gerenciador.Fragmentos.RemoveAll(f => f.Fragment == fragment);
            });
            return this;
        }

        public int Commit()
        {
            var activity = gerenciador.Activity ?? Android.StandIn.Dispositivo.Atual;
            new Handler().Post(() => passos.ForEach(p => p(activity)));
            // This always returns 0, whereas the real commit returns a negative number when the
            // transaction was not added to the back stack.
            return 0;
        }
    }
}
