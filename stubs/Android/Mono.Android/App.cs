// Stand-in for Mono.Android's Android.App: the application, activities on the device's back stack
// with their lifecycle, results and permissions, and dialogs the device shows.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.StandIn;
using Android.Views;

namespace Android.App
{
    public enum Result { Canceled = 0, FirstUser = 1, Ok = -1 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public bool NoHistory { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
        public string Name { get; set; }
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
    }

    public class Application : ContextWrapper
    {
        public static Context Context { get; internal set; }

        public Application() { }
        public Application(IntPtr javaReference, Runtime.JniHandleOwnership transfer) { }

        public virtual void OnCreate() { }
    }

    public class ContextThemeWrapper : ContextWrapper { }

    public class Activity : ContextThemeWrapper
    {
        private View conteudo;
        private readonly Dictionary<int, View> avulsas = new Dictionary<int, View>();

        public Intent Intent { get; set; } = new Intent();
        public Window Window { get; } = new Window();
        public IWindowManager WindowManager { get; } = new GerenciadorDeJanelas();
        public LayoutInflater LayoutInflater => new LayoutInflater(this);
        public virtual MenuInflater MenuInflater => new MenuInflater(this);
        public ScreenOrientation RequestedOrientation { get; set; }
        public string Title { get; set; }
        public bool IsFinishing { get; private set; }
        public bool IsDestroyed { get; private set; }
        public bool Retomada { get; private set; }
        public Activity Parent => null;
        public override Context ApplicationContext => Application.Context;

        internal Activity Chamador { get; set; }
        internal int? CodigoDeRequisicao { get; set; }
        internal Result CodigoDoResultado { get; private set; } = Result.Canceled;
        internal Intent DadosDoResultado { get; private set; }
        internal Menu MenuDeOpcoes { get; private set; }

        /// <summary>The views the activity shows.</summary>
        public View Conteudo => conteudo;

        public View CurrentFocus => conteudo?.FindFocus();

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
        public virtual void OnBackPressed() => Finish();
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        internal void ChamarOnCreate()
        {
            // Saved state is always null in this stub and OnRestoreInstanceState is never called,
            // whereas Android passes the saved Bundle when an activity is recreated.
            OnCreate(null);
            if (IsFinishing)
                return;
            OnStart();
            MenuDeOpcoes = new Menu();
            OnCreateOptionsMenu(MenuDeOpcoes);
            ChamarOnResume();
        }

        internal void ChamarOnResume()
        {
            if (Retomada || IsFinishing)
                return;
            Retomada = true;
            OnResume();
            AvisarFragmentos(true);
            OnPostResume();
        }

        internal void ChamarOnPause()
        {
            if (!Retomada)
                return;
            Retomada = false;
            AvisarFragmentos(false);
            OnPause();
        }

        internal virtual void AvisarFragmentos(bool retomada) { }

        internal void ChamarOnDestroy()
        {
            ChamarOnPause();
            OnStop();
            OnDestroy();
            IsDestroyed = true;
        }

        internal void ChamarOnNewIntent(Intent intent) => OnNewIntent(intent);
        internal void ChamarOnActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        /// <summary>The device's menu key: the option with that id, as the person picks it.</summary>
        public bool EscolherOpcaoDoMenu(int id) => OnOptionsItemSelected(MenuDeOpcoes?.FindItem(id) ?? new MenuItem { ItemId = id });

        public void InvalidateOptionsMenu()
        {
            MenuDeOpcoes = new Menu();
            OnCreateOptionsMenu(MenuDeOpcoes);
        }

        public virtual void SetContentView(int layoutResID) => SetContentView(LayoutInflater.Inflate(layoutResID, null, false));

        public virtual void SetContentView(View view)
        {
            (view.Parent as ViewGroup)?.RemoveView(view);
            conteudo = view;
            Window.DecorView = view;
        }

        public View FindViewById(int id) => conteudo?.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public virtual void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            Dispositivo.Terminar(this);
        }

        public void StartActivityForResult(Intent intent, int requestCode) => Dispositivo.IniciarActivity(this, intent, requestCode);
        public void StartActivityForResult(Type activityType, int requestCode) => StartActivityForResult(new Intent(this, activityType), requestCode);

        public void SetResult(Result resultCode) => SetResult(resultCode, null);

        public void SetResult(Result resultCode, Intent data)
        {
            CodigoDoResultado = resultCode;
            DadosDoResultado = data;
        }

        /// <summary>The device answers as Dispositivo.ConcederPermissoesPedidas says, and remembers the answer.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            // In this stub every requested permission gets the same answer from one device-wide
            // switch, whereas on Android the person answers each one.
            foreach (var permissao in permissions)
                if (Dispositivo.ConcederPermissoesPedidas) Dispositivo.PermissoesNegadas.Remove(permissao); else Dispositivo.PermissoesNegadas.Add(permissao);
            var resultados = permissions.Select(p => Dispositivo.PermissoesNegadas.Contains(p) ? Permission.Denied : Permission.Granted).ToArray();
            new Handler().Post(() => OnRequestPermissionsResult(requestCode, permissions, resultados));
        }

        /// <summary>
        /// Always false in this stub, whereas Android returns true after the person has denied the
        /// permission once without choosing not to be asked again.
        /// </summary>
        public bool ShouldShowRequestPermissionRationale(string permission) => false;

        /// <summary>
        /// A permission never asked for counts as granted in this stub, whereas on Android
        /// dangerous permissions start out denied.
        /// </summary>
        public Permission CheckSelfPermission(string permission) => Dispositivo.PermissoesNegadas.Contains(permission) ? Permission.Denied : Permission.Granted;

        public void OverridePendingTransition(int enterAnim, int exitAnim) { }

        public void RunOnUiThread(Action action) => Dispositivo.Interface.Enfileirar(action);

        public void RunOnUiThread(Java.Lang.IRunnable action) => RunOnUiThread(action.Run);
    }

    /// <summary>A dialog the device shows; the host reads its texts and presses its buttons.</summary>
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        private readonly Context context;
        private DialogoNaTela naTela;

        public Dialog(Context context) { this.context = context; }

        protected Context Context => context;
        public bool IsShowing => naTela != null && Dispositivo.Dialogos.Contains(naTela);
        public View Conteudo { get; private set; }
        public string TituloDoDialogo { get; set; }
        public string MensagemDoDialogo { get; set; }
        internal List<(string Texto, Action Acao)> BotoesDoDialogo { get; } = new List<(string, Action)>();
        public bool Cancelable { get; private set; } = true;

        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;

        public Window Window { get; } = new Window();

        public void SetContentView(View view) => Conteudo = view;
        public void SetContentView(int layoutResID) => Conteudo = new LayoutInflater(context).Inflate(layoutResID, null, false);
        public void SetTitle(string title) => TituloDoDialogo = title;
        public void SetCancelable(bool flag) => Cancelable = flag;
        public T FindViewById<T>(int id) where T : View => Conteudo?.FindViewById<T>(id);

        public virtual void Show()
        {
            if (IsShowing)
                return;
            naTela = new DialogoNaTela { Titulo = TituloDoDialogo, Mensagem = MensagemDoDialogo, Dialogo = this };
            naTela.Botoes.AddRange(BotoesDoDialogo);
            Dispositivo.Dialogos.Add(naTela);
        }

        public void Dismiss()
        {
            if (!IsShowing)
                return;
            Dispositivo.Dialogos.Remove(naTela);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// In this stub Hide dismisses the dialog and raises DismissEvent, whereas on Android Hide
        /// only takes the dialog off the screen and it can be shown again.
        /// </summary>
        public void Hide() => Dismiss();

        public void Cancel()
        {
            // In this stub a non-cancelable dialog ignores Cancel, whereas on Android that flag
            // only stops the back key and outside touches, and calling Cancel still cancels.
            if (!Cancelable || !IsShowing)
                return;
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }
        public bool Indeterminate { get; set; }
        public void SetMessage(string message) => MensagemDoDialogo = message;
        public static ProgressDialog Show(Context context, string title, string message) => Show(context, title, message, true);

        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate)
        {
            var dialogo = new ProgressDialog(context) { TituloDoDialogo = title, MensagemDoDialogo = message, Indeterminate = indeterminate };
            dialogo.Show();
            return dialogo;
        }
    }


    public class AlertDialog : Dialog
    {
        public AlertDialog(Context context) : base(context) { }

        public class Builder : Java.Lang.Object
        {
            private readonly AlertDialog dialogo;
            public Builder(Context context) { dialogo = new AlertDialog(context); }
            /// <summary>
            /// The theme is ignored in this stub.
            /// </summary>
            public Builder(Context context, int themeResId) : this(context) { }

            public Builder SetTitle(string title) { dialogo.TituloDoDialogo = title; return this; }
            public Builder SetTitle(int titleId) => SetTitle(Application.Context.GetString(titleId));
            public Builder SetMessage(string message) { dialogo.MensagemDoDialogo = message; return this; }
            public Builder SetMessage(int messageId) => SetMessage(Application.Context.GetString(messageId));
            public Builder SetCancelable(bool cancelable) { dialogo.SetCancelable(cancelable); return this; }
            public Builder SetView(View view) { dialogo.SetContentView(view); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Botao(text, handler, -1);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Botao(text, handler, -2);
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(Application.Context.GetString(textId), handler);
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(Application.Context.GetString(textId), handler);

            private Builder Botao(string texto, EventHandler<DialogClickEventArgs> handler, int qual)
            {
                dialogo.BotoesDoDialogo.Add((texto, () => handler?.Invoke(dialogo, new DialogClickEventArgs(qual))));
                return this;
            }

            public AlertDialog Create() => dialogo;

            public AlertDialog Show()
            {
                dialogo.Show();
                return dialogo;
            }
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }
        public string Name { get; set; }
    }

    /// <summary>A service the device runs when the app starts it.</summary>
    public abstract class Service : ContextWrapper
    {
        public virtual void OnCreate() { }
        public virtual void OnDestroy() { }
        internal abstract void Executar(Intent intent);
    }

    /// <summary>Handles each intent off the UI thread, as Android does; the device waits for it.</summary>
    public abstract class IntentService : Service
    {
        protected IntentService(string name) { }
        protected abstract void OnHandleIntent(Intent intent);

        internal override void Executar(Intent intent)
        {
            OnCreate();
            // In this stub each intent runs on its own task, so two can overlap, and OnDestroy is
            // never called. Android's IntentService handles queued intents one at a time on a
            // single worker thread and calls OnDestroy when it is done.
            var trabalho = System.Threading.Tasks.Task.Run(() => OnHandleIntent(intent));
            Dispositivo.Interface.OperationStarted();
            trabalho.ContinueWith(t =>
            {
                if (t.Exception != null)
                    Dispositivo.FalhasDeServicos.Add(t.Exception.GetBaseException());
                Dispositivo.Interface.OperationCompleted();
            });
        }
    }
}
