// Stand-in for the Android device: the host-side API that launches the app, runs its single UI
// thread until idle, keeps the activity back stack and lets a person or a test use the screen.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using DiagnosticListener = System.Diagnostics.DiagnosticListener;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;

namespace Android.StandIn
{
    /// <summary>Counts the app's HTTP requests in flight, through the runtime's diagnostic events.</summary>
    internal sealed class ObservadorDeRequisicoes : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        private static int emAndamento;
        private static long ultimaAtividade;
        private static readonly ObservadorDeRequisicoes instancia = new ObservadorDeRequisicoes();

        static ObservadorDeRequisicoes() => DiagnosticListener.AllListeners.Subscribe(instancia);

        public static void Garantir() { }
        public static bool Ocioso(TimeSpan folga) => Volatile.Read(ref emAndamento) <= 0 && DateTime.UtcNow.Ticks - Interlocked.Read(ref ultimaAtividade) > folga.Ticks;
        public static void Atividade() => Interlocked.Exchange(ref ultimaAtividade, DateTime.UtcNow.Ticks);

        public void OnNext(DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener")
                listener.Subscribe(this, (nome, a, b) => true);
        }

        public void OnNext(KeyValuePair<string, object> evento)
        {
            if (evento.Key == "System.Net.Http.HttpRequestOut.Start")
                Interlocked.Increment(ref emAndamento);
            else if (evento.Key == "System.Net.Http.HttpRequestOut.Stop")
                Interlocked.Decrement(ref emAndamento);
            else
                return;
            Atividade();
        }

        public void OnCompleted() { }
        public void OnError(Exception error) { }
    }

    /// <summary>The app's single UI thread: a queue of work run by the pump, with async-void operations and HTTP requests counted.</summary>
    public sealed class LinhaDaInterface : SynchronizationContext
    {
        private static readonly TimeSpan folga = TimeSpan.FromMilliseconds(60);
        private readonly BlockingCollection<Action> fila = new BlockingCollection<Action>();
        private int pendentes;

        public LinhaDaInterface() => ObservadorDeRequisicoes.Garantir();

        public override void Post(SendOrPostCallback d, object state) => fila.Add(() => d(state));

        public override void Send(SendOrPostCallback d, object state) => d(state);

        public override void OperationStarted() => Interlocked.Increment(ref pendentes);

        public override void OperationCompleted() => Interlocked.Decrement(ref pendentes);

        public override SynchronizationContext CreateCopy() => this;

        public void Enfileirar(Action acao) => fila.Add(acao);

        /// <summary>Work that is posted after a delay counts as pending until it is queued.</summary>
        public void EnfileirarDepois(Action acao, long milissegundos)
        {
            Interlocked.Increment(ref pendentes);
            new Timer(_ => { fila.Add(acao); Interlocked.Decrement(ref pendentes); }, null, milissegundos, Timeout.Infinite);
        }

        /// <summary>Runs the queue on this thread until it is empty and no operation is outstanding.</summary>
        public void Bombear(TimeSpan limite)
        {
            var anterior = Current;
            SetSynchronizationContext(this);
            try
            {
                var fim = DateTime.UtcNow + limite;
                while (true)
                {
                    if (fila.TryTake(out var acao))
                    {
                        acao();
                        ObservadorDeRequisicoes.Atividade();
                        continue;
                    }
                    if (Volatile.Read(ref pendentes) <= 0 && ObservadorDeRequisicoes.Ocioso(folga))
                        return;
                    var restante = fim - DateTime.UtcNow;
                    if (restante <= TimeSpan.Zero)
                        throw new TimeoutException("The app's UI thread did not become idle in time.");
                    if (fila.TryTake(out acao, restante < TimeSpan.FromMilliseconds(50) ? restante : TimeSpan.FromMilliseconds(50)))
                        acao();
                }
            }
            finally
            {
                SetSynchronizationContext(anterior);
            }
        }
    }

    /// <summary>A dialog as the device shows it: its texts and buttons.</summary>
    public sealed class DialogoNaTela
    {
        public string Titulo { get; set; }
        public string Mensagem { get; set; }
        public List<(string Texto, Action Acao)> Botoes { get; } = new List<(string, Action)>();
        public Dialog Dialogo { get; set; }
    }

    public static class Dispositivo
    {
        public static LinhaDaInterface Interface { get; private set; } = new LinhaDaInterface();
        public static TimeSpan LimiteDeEspera { get; set; } = TimeSpan.FromSeconds(20);
        public static List<Activity> Pilha { get; } = new List<Activity>();
        public static List<string> Toasts { get; } = new List<string>();
        public static List<DialogoNaTela> Dialogos { get; } = new List<DialogoNaTela>();
        public static List<Intent> IntentsExternas { get; } = new List<Intent>();
        /// <summary>Errors of the services the app started, which Android would log.</summary>
        public static List<Exception> FalhasDeServicos { get; } = new List<Exception>();
        /// <summary>This device's identity, from which its push token is made.</summary>
        public static string IdDoAparelho { get; set; } = "aparelho-standin-01";
        /// <summary>Permissions not granted; every other permission is.</summary>
        public static HashSet<string> PermissoesNegadas { get; } = new HashSet<string>();
        /// <summary>The picture the camera takes, or null when the person gives up.</summary>
        public static byte[] FotoDaCamera { get; set; }
        /// <summary>The picture picked in the gallery, or null when the person gives up.</summary>
        public static byte[] FotoDaGaleria { get; set; }
        /// <summary>The person's answer when the app asks for permissions.</summary>
        public static bool ConcederPermissoesPedidas { get; set; } = true;
        public static Assembly Aplicativo { get; private set; }

        public static Activity Atual => Pilha.LastOrDefault(a => !a.IsFinishing);
        public static string UltimoToast => Toasts.LastOrDefault();
        public static DialogoNaTela DialogoAberto => Dialogos.LastOrDefault();

        /// <summary>Starts the app as the launcher does: its Application, then its MainLauncher activity. Keeps the stored preferences when asked.</summary>
        public static void Iniciar(Assembly aplicativo, bool manterDados = false)
        {
            Aplicativo = aplicativo;
            Interface = new LinhaDaInterface();
            Pilha.Clear();
            Toasts.Clear();
            Dialogos.Clear();
            IntentsExternas.Clear();
            FalhasDeServicos.Clear();
            Android.Support.V4.Content.LocalBroadcastManager.Limpar();
            if (!manterDados)
                Preferencias.Limpar();
            Android.Content.Res.Resources.Carregar(aplicativo);

            var tipoDaAplicacao = aplicativo.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ApplicationAttribute>() != null && typeof(Application).IsAssignableFrom(t));
            var aplicacao = tipoDaAplicacao == null ? new Application()
                : (Application)Activator.CreateInstance(tipoDaAplicacao, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { IntPtr.Zero, Runtime.JniHandleOwnership.DoNotTransfer }, null);
            Application.Context = aplicacao;
            Executar(aplicacao.OnCreate);

            var principal = aplicativo.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                ?? throw new InvalidOperationException("The app has no MainLauncher activity.");
            Abrir(new Intent(aplicacao, principal));
        }

        /// <summary>Opens an activity as another app would, with the intent's extras.</summary>
        public static void Abrir(Intent intent)
        {
            Interface.Enfileirar(() => IniciarActivity(Application.Context, intent, null));
            Bombear();
        }

        public static void Bombear() => Interface.Bombear(LimiteDeEspera);

        /// <summary>Runs an action on the UI thread, then lets the app settle.</summary>
        public static void Executar(Action acao)
        {
            Interface.Enfileirar(acao);
            Bombear();
        }

        /// <summary>The views of the screen: the open dialog's, else the current activity's.</summary>
        public static View Raiz => (DialogoAberto?.Dialogo as Dialog)?.Conteudo ?? Atual?.Conteudo;

        /// <summary>The visible view with that id name (or number, for an id set in code); "name#2" is the second of several.</summary>
        public static View Encontrar(string idNome)
        {
            if (idNome.Contains('/'))
            {
                var caminho = idNome.Split(new[] { '/' }, 2);
                return Encontrar(caminho[0])?.Descendentes().FirstOrDefault(v => v.Id <= 0 && v.EstaVisivel && v.Clicavel && string.Equals(v.TextoParaExibir()?.Trim(), caminho[1], StringComparison.OrdinalIgnoreCase));
            }
            var partes = idNome.Split('#');
            var id = int.TryParse(partes[0], out var idDadoNoCodigo) ? idDadoNoCodigo : Android.Content.Res.Resources.IdDoNome("id", partes[0]);
            var ordem = partes.Length > 1 ? int.Parse(partes[1]) : 1;
            return Raiz?.Descendentes().Where(v => v.Id == id && v.EstaVisivel).Skip(ordem - 1).FirstOrDefault();
        }

        public static T Encontrar<T>(string idNome) where T : View => (T)Encontrar(idNome);

        /// <summary>A view the person can touch: a modal dialog with no views of its own takes the touch.</summary>
        private static View Exigir(string idNome)
        {
            if (DialogoAberto != null && DialogoAberto.Dialogo?.Conteudo == null)
                throw new InvalidOperationException($"A dialog is open ({DialogoAberto.Mensagem}): press one of its buttons, or back if it can be cancelled.");
            return Encontrar(idNome) ?? throw new InvalidOperationException($"No visible view '{idNome}' on {Atual?.GetType().Name}.");
        }

        /// <summary>A tap reaches the view, or the nearest view around it that handles taps.</summary>
        public static void Tocar(string idNome)
        {
            var view = Exigir(idNome);
            while (!view.Clicavel && view.Parent is View pai)
                view = pai;
            Executar(() => view.PerformClick());
        }

        public static void Digitar(string idNome, string texto)
        {
            var view = Exigir(idNome);
            Executar(() =>
            {
                view.RequestFocus();
                view.DefinirTexto(texto);
            });
        }

        /// <summary>A finger swipes: a list scrolls to its end, a pager turns to its next page.</summary>
        public static void Rolar(string idNome)
        {
            var view = Exigir(idNome);
            if (view is Android.Support.V7.Widget.RecyclerView lista)
                Executar(lista.Rolar);
            else if (view is Android.Support.V4.View.ViewPager paginas)
                Executar(() => paginas.CurrentItem++);
            else
                throw new InvalidOperationException($"'{idNome}' does not scroll.");
        }

        /// <summary>The up arrow of the toolbar the screen gave its action bar.</summary>
        public static void Subir()
        {
            var barra = (Atual as Android.Support.V7.App.AppCompatActivity)?.BarraDeAcao
                ?? throw new InvalidOperationException($"{Atual?.GetType().Name} gives no toolbar to its action bar: it has no up arrow.");
            Executar(barra.TocarNavegacao);
        }

        /// <summary>An option the screen's menu shows, as the person picks it.</summary>
        public static void EscolherOpcaoDoMenu(int id)
        {
            if (Atual?.MenuDeOpcoes?.Itens.Any(i => i.ItemId == id && i.IsVisible) != true)
                throw new InvalidOperationException($"The menu shows no option '{Android.Content.Res.Resources.NomeDoId(id)}'.");
            Executar(() => Atual.EscolherOpcaoDoMenu(id));
        }

        public static void Voltar()
        {
            if (DialogoAberto != null)
                Executar(() => DialogoAberto.Dialogo.Cancel());
            else
                Executar(() => Atual?.OnBackPressed());
        }

        public static void PressionarBotaoDoDialogo(string texto)
        {
            var dialogo = DialogoAberto ?? throw new InvalidOperationException("No dialog is open.");
            var botao = dialogo.Botoes.FirstOrDefault(b => string.Equals(b.Texto?.Trim(), texto.Trim(), StringComparison.OrdinalIgnoreCase));
            if (botao.Acao == null)
                throw new InvalidOperationException($"The dialog has no button '{texto}'.");
            Executar(() => { dialogo.Dialogo.Dismiss(); botao.Acao(); });
        }

        /// <summary>Starts the activity an intent names, after the code that asked for it has run.</summary>
        internal static void IniciarActivity(Context origem, Intent intent, int? requestCode)
        {
            var tipo = intent.Componente;
            var chamador = origem as Activity;
            if (tipo == null)
            {
                IntentsExternas.Add(intent);
                if (requestCode.HasValue && chamador != null)
                    Interface.Enfileirar(() => ResponderIntentExterna(chamador, intent, requestCode.Value));
                return;
            }
            Interface.Enfileirar(() =>
            {
                var atributo = tipo.GetCustomAttribute<ActivityAttribute>();
                var topo = Atual;
                if (topo != null && topo.GetType() == tipo && (atributo?.LaunchMode == LaunchMode.SingleTop || (intent.Flags & ActivityFlags.SingleTop) != 0))
                {
                    topo.Intent = intent;
                    topo.ChamarOnNewIntent(intent);
                    return;
                }
                var existente = Pilha.LastOrDefault(a => a.GetType() == tipo && !a.IsFinishing);
                if (existente != null && (atributo?.LaunchMode == LaunchMode.SingleTask || (intent.Flags & ActivityFlags.ClearTop) != 0))
                {
                    foreach (var acima in Pilha.Skip(Pilha.IndexOf(existente) + 1).Reverse().ToList())
                        Remover(acima);
                    existente.Intent = intent;
                    existente.ChamarOnNewIntent(intent);
                    existente.ChamarOnResume();
                    return;
                }
                if ((intent.Flags & ActivityFlags.ClearTask) != 0)
                    foreach (var antiga in Pilha.AsEnumerable().Reverse().ToList())
                        Remover(antiga);

                topo = Atual;
                topo?.ChamarOnPause();
                if (topo != null && topo.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                    Remover(topo);
                var nova = (Activity)Activator.CreateInstance(tipo);
                nova.Intent = intent;
                nova.Chamador = chamador;
                nova.CodigoDeRequisicao = requestCode;
                Pilha.Add(nova);
                nova.ChamarOnCreate();
            });
        }

        /// <summary>The camera and the gallery hand back the picture the device holds; anything else comes back cancelled.</summary>
        private static void ResponderIntentExterna(Activity chamador, Intent intent, int requestCode)
        {
            Intent dados = null;
            if (intent.Action == Android.Provider.MediaStore.ActionImageCapture && FotoDaCamera != null)
                dados = new Intent().PutExtra("data", Android.Graphics.BitmapFactory.DecodeByteArray(FotoDaCamera, 0, FotoDaCamera.Length));
            else if (intent.Action == Intent.ActionGetContent && FotoDaGaleria != null)
            {
                var endereco = Android.Net.Uri.Parse($"content://media/galeria/{ContentResolver.Conteudos.Count + 1}");
                ContentResolver.Conteudos[endereco.ToString()] = FotoDaGaleria;
                dados = new Intent { Data = endereco };
            }
            chamador.ChamarOnActivityResult(requestCode, dados == null ? Result.Canceled : Result.Ok, dados);
        }

        /// <summary>Takes a finishing activity off the stack; the one below resumes and gets its result.</summary>
        internal static void Terminar(Activity activity)
        {
            Interface.Enfileirar(() =>
            {
                var eraTopo = Pilha.LastOrDefault() == activity;
                Remover(activity);
                if (activity.CodigoDeRequisicao.HasValue && activity.Chamador != null && Pilha.Contains(activity.Chamador))
                    activity.Chamador.ChamarOnActivityResult(activity.CodigoDeRequisicao.Value, activity.CodigoDoResultado, activity.DadosDoResultado);
                if (eraTopo)
                    Atual?.ChamarOnResume();
            });
        }

        private static void Remover(Activity activity)
        {
            if (!Pilha.Remove(activity))
                return;
            activity.ChamarOnDestroy();
        }

        /// <summary>A view made in code, with no id, that a person can still tap by its text.</summary>
        private static bool SemNome(View view) => view.Id <= 0 && view.Clicavel && !string.IsNullOrWhiteSpace(view.TextoParaExibir()) && view.Parent is View;

        /// <summary>The screen as text: the activity, then each visible view with an id and its text.</summary>
        public static string DescreverTela()
        {
            var linhas = new List<string> { $"== {Atual?.GetType().Name ?? "(no activity)"}" };
            if (Raiz != null)
            {
                var visiveis = Raiz.Descendentes().Where(v => v.Id > 0 && v.EstaVisivel).ToList();
                var vistas = new Dictionary<int, int>();
                foreach (var view in Raiz.Descendentes().Where(v => v.EstaVisivel && (v.Id > 0 || SemNome(v))))
                {
                    if (view.Id <= 0)
                    {
                        var dono = view.Parent as View;
                        while (dono != null && dono.Id <= 0)
                            dono = dono.Parent as View;
                        linhas.Add($"  {(dono == null ? "" : Android.Content.Res.Resources.NomeDoId(dono.Id))}/{view.TextoParaExibir().Trim()} [{view.GetType().Name}]");
                        continue;
                    }
                    vistas[view.Id] = vistas.TryGetValue(view.Id, out var n) ? n + 1 : 1;
                    var nome = Android.Content.Res.Resources.NomeDoId(view.Id) + (visiveis.Count(v => v.Id == view.Id) > 1 ? "#" + vistas[view.Id] : "");
                    var texto = view.TextoParaExibir();
                    if (view is ImageView imagem && Square.Picasso.Picasso.Carregadas.TryGetValue(imagem, out var endereco))
                        texto = "image " + endereco;
                    linhas.Add($"  {nome} [{view.GetType().Name}]{(string.IsNullOrEmpty(texto) ? "" : ": " + texto)}");
                }
            }
            var menu = Atual?.MenuDeOpcoes?.Itens.Where(i => i.IsVisible).ToList();
            if (menu?.Any() == true && DialogoAberto == null)
                linhas.Add($"  menu: {string.Join(", ", menu.Select(i => Android.Content.Res.Resources.NomeDoId(i.ItemId) + " (" + i.TitleFormatted + ")"))}");
            if (DialogoAberto != null)
                linhas.Add($"  dialog: {DialogoAberto.Titulo} | {DialogoAberto.Mensagem} | buttons: {string.Join(", ", DialogoAberto.Botoes.Select(b => b.Texto))}");
            if (UltimoToast != null)
                linhas.Add($"  toast: {UltimoToast}");
            if (IntentsExternas.Any())
                linhas.Add($"  sent to another app: {IntentsExternas.Last().Action} {IntentsExternas.Last().Data}");
            return string.Join(Environment.NewLine, linhas);
        }
    }

    /// <summary>The device's SharedPreferences store, shared by the whole process.</summary>
    internal static class Preferencias
    {
        internal static readonly Dictionary<string, Dictionary<string, object>> Arquivos = new Dictionary<string, Dictionary<string, object>>();

        internal static void Limpar()
        {
            lock (Arquivos)
                Arquivos.Clear();
        }

        internal static Dictionary<string, object> Arquivo(string nome)
        {
            lock (Arquivos)
            {
                if (!Arquivos.TryGetValue(nome, out var arquivo))
                    Arquivos[nome] = arquivo = new Dictionary<string, object>();
                return arquivo;
            }
        }
    }
}
