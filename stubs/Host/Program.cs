// Stand-in for the device's part: starts the app as the launcher does, prints the screen and reads
// typed commands (the back-end stand-in must be running: dotnet run --project stubs/Server).
using Android.Content;
using Android.StandIn;
using Telbedex.Tellato.Droid.App;

var aplicativo = typeof(MainApplication).Assembly;
const string ajuda = "commands: tap <id> | type <id> <text> | scroll <id> | back | up | menu <id> | dialog <button> | open <Activity> [key=value ...] | deny-permissions | grant-permissions | facebook <token> <first name> <last name> <e-mail> | camera <picture file|none> | gallery <picture file|none> | screen | quit";

void Fazer(Action acao)
{
    try { acao(); }
    catch (Exception e) { Console.WriteLine($"! {e.GetBaseException().Message}"); }
}

Fazer(() => Dispositivo.Iniciar(aplicativo));
Console.WriteLine(ajuda);
while (true)
{
    Console.WriteLine(Dispositivo.DescreverTela());
    Console.Write("> ");
    var linha = Console.ReadLine();
    if (linha == null)
        break;
    var partes = linha.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    if (partes.Length == 0)
        continue;
    var argumento = partes.Length > 1 ? partes[1] : null;
    switch (partes[0])
    {
        case "tap": Fazer(() => Dispositivo.Tocar(argumento)); break;
        case "type": Fazer(() => Dispositivo.Digitar(argumento, partes.Length > 2 ? partes[2] : "")); break;
        case "back": Fazer(Dispositivo.Voltar); break;
        case "scroll": Fazer(() => Dispositivo.Rolar(argumento)); break;
        case "up": Fazer(Dispositivo.Subir); break;
        case "menu": Fazer(() => Dispositivo.EscolherOpcaoDoMenu(Android.Content.Res.Resources.IdDoNome("id", argumento))); break;
        case "dialog": Fazer(() => Dispositivo.PressionarBotaoDoDialogo(linha.Trim().Substring(7))); break;
        case "open":
            Fazer(() =>
            {
                var tipo = aplicativo.GetTypes().First(t => t.Name == argumento || t.FullName == argumento);
                var intent = new Intent(Android.App.Application.Context, tipo);
                foreach (var extra in (partes.Length > 2 ? partes[2] : "").Split(' ', StringSplitOptions.RemoveEmptyEntries))
                    intent.PutExtra(extra.Split('=', 2)[0], extra.Split('=', 2)[1]);
                Dispositivo.Abrir(intent);
            });
            break;
        case "deny-permissions": Dispositivo.ConcederPermissoesPedidas = false; Dispositivo.PermissoesNegadas.UnionWith(new[] { Android.Manifest.Permission.AccessCoarseLocation, Android.Manifest.Permission.AccessFineLocation, Android.Manifest.Permission.Camera, Android.Manifest.Permission.CallPhone }); break;
        case "grant-permissions": Dispositivo.ConcederPermissoesPedidas = true; Dispositivo.PermissoesNegadas.Clear(); break;
        case "facebook":
            var conta = linha.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            Xamarin.Facebook.ContaDoFacebook.Token = conta.ElementAtOrDefault(1);
            Xamarin.Facebook.ContaDoFacebook.Perfil = new Xamarin.Facebook.Profile { FirstName = conta.ElementAtOrDefault(2), LastName = conta.ElementAtOrDefault(3) };
            Xamarin.Facebook.ContaDoFacebook.PerfilJson = Newtonsoft.Json.JsonConvert.SerializeObject(new { first_name = conta.ElementAtOrDefault(2), last_name = conta.ElementAtOrDefault(3), email = conta.ElementAtOrDefault(4) });
            break;
        case "camera": Dispositivo.FotoDaCamera = argumento == null || argumento == "none" ? null : File.ReadAllBytes(argumento); break;
        case "gallery": Dispositivo.FotoDaGaleria = argumento == null || argumento == "none" ? null : File.ReadAllBytes(argumento); break;
        case "screen": break;
        case "quit": return;
        default: Console.WriteLine(ajuda); break;
    }
}
