// Stand-in for Mono.Android's Android.Content, Android.OS and Android.Content.PM: contexts, intents
// with real extras, bundles, SharedPreferences, the UI looper and handlers, device facts.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.StandIn;

namespace Android.Content
{
    /// <summary>
    /// Android's content, OS and package types kept in memory. Intents and bundles store their
    /// extras in a plain dictionary. SharedPreferences read and write dictionaries that the device
    /// holds for the whole process, not files on disk, so stored values last only while the process
    /// runs.
    /// </summary>
    public enum FileCreationMode { Private = 0 }

    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000, ClearTop = 0x04000000, SingleTop = 0x20000000, ClearTask = 0x00008000, NoHistory = 0x40000000 }

    public class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string LocationService = "location";
        public const string LayoutInflaterService = "layout_inflater";

        public virtual Res.Resources Resources => Res.Resources.Atual;
        public virtual Context ApplicationContext => App.Application.Context;
        public virtual PM.PackageManager PackageManager { get; } = new PM.PackageManager();
        public virtual ContentResolver ContentResolver { get; } = new ContentResolver();
        public virtual string PackageName => "com.telbedex.tellato";

        public string GetString(int resId) => Resources.GetString(resId);
        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);
        public Graphics.Drawables.Drawable GetDrawable(int id) => Resources.GetDrawable(id);

        /// <summary>The values the attribute set gives to the attributes named by their ids.</summary>
        public Res.TypedArray ObtainStyledAttributes(Util.IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new Res.TypedArray(set, attrs);

        public virtual void StartActivity(Intent intent) => Dispositivo.IniciarActivity(this, intent, null);
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
        /// <summary>The device creates the service the intent names and hands it the intent.</summary>
        public virtual ComponentName StartService(Intent service)
        {
            // A new service object is created and run on every call, unlike Android, which keeps
            // one running instance and hands later intents to it.
            var servico = (App.Service)Activator.CreateInstance(service.Componente);
            servico.Executar(service);
            return new ComponentName();
        }
        public virtual object GetSystemService(string name) => name == LayoutInflaterService ? new Views.LayoutInflater(this) : name == InputMethodService ? new Views.InputMethods.InputMethodManager() : name == LocationService ? new Locations.LocationManager() : (object)null;
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => new SharedPreferences(Preferencias.Arquivo(name));
        public virtual void SendBroadcast(Intent intent) => Support.V4.Content.LocalBroadcastManager.Entregar(intent);
    }

    public class ContextWrapper : Context { }

    public class ComponentName : Java.Lang.Object { }

    public class ContentResolver : Java.Lang.Object
    {
        /// <summary>Content the device hands the app for an address (pictures from the camera or the gallery).</summary>
        public static Dictionary<string, byte[]> Conteudos { get; } = new Dictionary<string, byte[]>();

        public System.IO.Stream OpenInputStream(Net.Uri uri) =>
            Conteudos.TryGetValue(uri.ToString(), out var bytes) ? new System.IO.MemoryStream(bytes) : throw new System.IO.FileNotFoundException(uri.ToString());
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ExtraText = "android.intent.extra.TEXT";

        public Intent() { }
        public Intent(Context packageContext, Type type) { Componente = type; }
        public Intent(string action) { Action = action; }
        public Intent(string action, Net.Uri uri) { Action = action; Data = uri; }

        public Type Componente { get; private set; }
        public string Action { get; set; }
        public Net.Uri Data { get; set; }
        public string Type { get; set; }
        public ActivityFlags Flags { get; set; }
        private readonly OS.Bundle extras = new OS.Bundle();

        /// <summary>Null while the intent carries no extra, as on Android.</summary>
        public OS.Bundle Extras => extras.Valores.Count == 0 ? null : extras;

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent PutExtra(string name, string value) { extras.Valores[name] = value; return this; }
        public Intent PutExtra(string name, int value) { extras.Valores[name] = value; return this; }
        public Intent PutExtra(string name, long value) { extras.Valores[name] = value; return this; }
        public Intent PutExtra(string name, bool value) { extras.Valores[name] = value; return this; }
        public Intent PutExtra(string name, double value) { extras.Valores[name] = value; return this; }
        public Intent PutExtra(string name, Java.Lang.Object value) { extras.Valores[name] = value; return this; }
        public string GetStringExtra(string name) => extras.GetString(name);
        /// <summary>
        /// Gives back the target itself and ignores the title, unlike Android, which wraps the
        /// target in a new chooser intent.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title) => target;
    }

    public class IntentFilter : Java.Lang.Object
    {
        public IntentFilter() { }
        public IntentFilter(string action) { Actions.Add(action); }
        public List<string> Actions { get; } = new List<string>();
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public interface IDialogInterface { void Dismiss(); void Cancel(); }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        bool GetBoolean(string key, bool defValue);
        bool Contains(string key);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor Clear();
        bool Commit();
        void Apply();
    }

    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences, ISharedPreferencesEditor
    {
        private readonly Dictionary<string, object> arquivo;
        private readonly Dictionary<string, object> mudancas = new Dictionary<string, object>();
        private bool limpar;

        public SharedPreferences(Dictionary<string, object> arquivo) { this.arquivo = arquivo; }

        private T Ler<T>(string key, T padrao)
        {
            lock (Preferencias.Arquivos)
                return arquivo.TryGetValue(key, out var valor) ? (T)valor : padrao;
        }

        public string GetString(string key, string defValue) => Ler(key, defValue);
        public int GetInt(string key, int defValue) => Ler(key, defValue);
        public long GetLong(string key, long defValue) => Ler(key, defValue);
        public bool GetBoolean(string key, bool defValue) => Ler(key, defValue);
        public bool Contains(string key) { lock (Preferencias.Arquivos) return arquivo.ContainsKey(key); }
        public ISharedPreferencesEditor Edit() => new SharedPreferences(arquivo);
        public ISharedPreferencesEditor PutString(string key, string value) { mudancas[key] = value; return this; }
        public ISharedPreferencesEditor PutInt(string key, int value) { mudancas[key] = value; return this; }
        public ISharedPreferencesEditor PutLong(string key, long value) { mudancas[key] = value; return this; }
        public ISharedPreferencesEditor PutBoolean(string key, bool value) { mudancas[key] = value; return this; }
        public ISharedPreferencesEditor Remove(string key) { mudancas[key] = null; return this; }
        public ISharedPreferencesEditor Clear() { limpar = true; return this; }
        public void Apply() => Commit();

        public bool Commit()
        {
            lock (Preferencias.Arquivos)
            {
                if (limpar)
                    arquivo.Clear();
                foreach (var par in mudancas)
                    if (par.Value == null) arquivo.Remove(par.Key); else arquivo[par.Key] = par.Value;
            }
            mudancas.Clear();
            return true;
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission { Granted = 0, Denied = -1 }
    public enum LaunchMode { Standard = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }
    [Flags] public enum ConfigChanges { Orientation = 128, ScreenSize = 1024, KeyboardHidden = 32 }
    [Flags] public enum PackageInfoFlags { Activities = 1, MetaData = 128 }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        /// <summary>Other apps installed on the device, by package name.</summary>
        public static HashSet<string> PacotesInstalados { get; } = new HashSet<string>();

        public class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string message) : base(message) { }
        }

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != "com.telbedex.tellato" && !PacotesInstalados.Contains(packageName))
                throw new NameNotFoundException(packageName);
            return new PackageInfo { PackageName = packageName };
        }
    }
}

namespace Android.OS
{
    public enum BuildVersionCodes { Lollipop = 21, M = 23, N = 24, O = 26, P = 28 }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.P;
        }
        public static string Model => "StandIn";
    }

    public class Bundle : Java.Lang.Object
    {
        internal Dictionary<string, object> Valores { get; } = new Dictionary<string, object>();

        public bool ContainsKey(string key) => Valores.ContainsKey(key);
        public void Remove(string key) => Valores.Remove(key);
        public void PutString(string key, string value) => Valores[key] = value;
        /// <summary>
        /// Any stored value comes back as its text, so a stored int 5 gives "5". Android instead
        /// returns null for a value that is not a string.
        /// </summary>
        public string GetString(string key) => Valores.TryGetValue(key, out var v) ? v?.ToString() : null;
        public string GetString(string key, string defaultValue) => Valores.TryGetValue(key, out var v) ? v?.ToString() : defaultValue;
        /// <summary>
        /// Convert.ToInt32 turns a stored "12" or long 12 into 12 and throws on text it cannot
        /// read. Android instead gives the default for a value of another type.
        /// </summary>
        public int GetInt(string key, int defaultValue) => Valores.TryGetValue(key, out var v) ? Convert.ToInt32(v) : defaultValue;
        /// <summary>
        /// A stored value that is not a Java object comes back as a Java string of its text, unlike
        /// Android, which returns the boxed value itself.
        /// </summary>
        public Java.Lang.Object Get(string key) => Valores.TryGetValue(key, out var v) ? v as Java.Lang.Object ?? (v == null ? null : new Java.Lang.String(v.ToString())) : null;
        public void PutInt(string key, int value) => Valores[key] = value;
        public int GetInt(string key) => Valores.TryGetValue(key, out var v) ? Convert.ToInt32(v) : 0;
        public void PutBoolean(string key, bool value) => Valores[key] = value;
        public bool GetBoolean(string key) => Valores.TryGetValue(key, out var v) && Convert.ToBoolean(v);
    }

    public sealed class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();
    }

    /// <summary>Posts work to the UI thread's queue.</summary>
    public class Handler : Java.Lang.Object
    {
        public Handler() { }
        /// <summary>
        /// The looper is ignored, so every post goes to the device's single UI queue, as with the
        /// parameterless constructor. On Android, a handler posts to its own looper's thread.
        /// </summary>
        public Handler(Looper looper) { }

        public bool Post(Action action) { Dispositivo.Interface.Enfileirar(action); return true; }
        public bool Post(Java.Lang.IRunnable r) => Post(r.Run);
        public bool PostDelayed(Action action, long delayMillis) { Dispositivo.Interface.EnfileirarDepois(action, delayMillis); return true; }
        public bool PostDelayed(Java.Lang.IRunnable r, long delayMillis) => PostDelayed(r.Run, delayMillis);
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        private readonly string texto;
        private Uri(string texto) { this.texto = texto; }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public string Path => texto.Contains("://") ? "/" + texto.Substring(texto.IndexOf("://", StringComparison.Ordinal) + 3).Split(new[] { '/' }, 2).ElementAtOrDefault(1) : texto;
        public override string ToString() => texto;
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) { AbsolutePath = path; }
        public File(File dir, string name) { AbsolutePath = System.IO.Path.Combine(dir.AbsolutePath, name); }
        public string AbsolutePath { get; }
        public string Path => AbsolutePath;
        public bool Exists() => System.IO.File.Exists(AbsolutePath) || System.IO.Directory.Exists(AbsolutePath);
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string Camera = "android.permission.CAMERA";
            public const string CallPhone = "android.permission.CALL_PHONE";
        }
    }
}
