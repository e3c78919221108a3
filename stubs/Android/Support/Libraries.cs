// Stand-ins for the small Android libraries the app binds: Facebook sign-in (a sign-in service, not
// rebuilt: it succeeds only with the token and profile the device holds), Picasso (records what it
// was asked to load), Clans' floating action menu, CircleImageView, ShowCaseCard, FlexboxLayout,
// and the Plugin.CurrentActivity and PCLStorage namespaces the app imports.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.StandIn;
using Android.Views;
using Android.Widget;

namespace Xamarin.Facebook
{
    public class FacebookException : Java.Lang.Exception
    {
        public FacebookException(string message) : base(message) { }
    }

    public class AccessToken : Java.Lang.Object
    {
        public AccessToken(string token) { Token = token; }
        public string Token { get; }
        public static AccessToken CurrentAccessToken { get; set; }
    }

    public class Profile : Java.Lang.Object
    {
        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Name => $"{FirstName} {LastName}".Trim();
        public static Profile CurrentProfile { get; set; }
    }

    public abstract class AccessTokenTracker : Java.Lang.Object
    {
        private static readonly List<AccessTokenTracker> ativos = new List<AccessTokenTracker>();
        protected abstract void OnCurrentAccessTokenChanged(AccessToken oldAccessToken, AccessToken currentAccessToken);
        public void StartTracking() => ativos.Add(this);

        internal static void Mudou(AccessToken antigo, AccessToken atual)
        {
            foreach (var ativo in ativos.ToArray())
                ativo.OnCurrentAccessTokenChanged(antigo, atual);
        }
    }

    public interface IFacebookCallback
    {
        void OnCancel();
        void OnError(FacebookException error);
        void OnSuccess(Java.Lang.Object result);
    }

    public interface ICallbackManager
    {
        bool OnActivityResult(int requestCode, int resultCode, Intent data);
    }

    public static class CallbackManagerFactory
    {
        public static ICallbackManager Create() => new GerenciadorDeRetorno();

        private sealed class GerenciadorDeRetorno : Java.Lang.Object, ICallbackManager
        {
            /// <summary>
            /// This always returns true and does nothing, whereas the real manager hands results to
            /// the registered callbacks and reports whether it handled them.
            /// </summary>
            public bool OnActivityResult(int requestCode, int resultCode, Intent data) => true;
        }
    }

    public class GraphResponse : Java.Lang.Object { }

    public class GraphRequestAsyncTask : Java.Lang.Object { }

    /// <summary>The "me" request answers the profile the device's Facebook account holds, as JSON.</summary>
    public class GraphRequest : Java.Lang.Object
    {
        private AccessToken token;
        private IGraphJSONObjectCallback retorno;

        public interface IGraphJSONObjectCallback
        {
            void OnCompleted(Org.Json.JSONObject @object, GraphResponse response);
        }

        public Bundle Parameters { get; set; }

        public static GraphRequest NewMeRequest(AccessToken accessToken, IGraphJSONObjectCallback callback) =>
            new GraphRequest { token = accessToken, retorno = callback };

        /// <summary>
        /// Parameters are ignored, and a token other than the device's gives a null object rather
        /// than an error response.
        /// </summary>
        public GraphRequestAsyncTask ExecuteAsync()
        {
            var json = token != null && token.Token == ContaDoFacebook.Token ? ContaDoFacebook.PerfilJson : null;
            new Handler().Post(() => retorno.OnCompleted(json == null ? null : new Org.Json.JSONObject(json), new GraphResponse()));
            return new GraphRequestAsyncTask();
        }
    }

    /// <summary>The Facebook account signed in on the device, as the host gives it; none by default.</summary>
    public static class ContaDoFacebook
    {
        public static string Token { get; set; }
        public static string PerfilJson { get; set; }
        public static Profile Perfil { get; set; }
    }
}

namespace Xamarin.Facebook.Login
{
    public class LoginResult : Java.Lang.Object
    {
        public LoginResult(AccessToken accessToken) { AccessToken = accessToken; }
        public AccessToken AccessToken { get; }
    }

    public class LoginManager : Java.Lang.Object
    {
        public static LoginManager Instance { get; } = new LoginManager();

        public void LogOut()
        {
            var antigo = AccessToken.CurrentAccessToken;
            AccessToken.CurrentAccessToken = null;
            Profile.CurrentProfile = null;
            if (antigo != null)
                AccessTokenTrackerAcesso.Mudou(antigo, null);
        }
    }

    internal static class AccessTokenTrackerAcesso
    {
        internal static void Mudou(AccessToken antigo, AccessToken atual) => typeof(AccessTokenTracker)
            .GetMethod("Mudou", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { antigo, atual });
    }
}

namespace Xamarin.Facebook.Login.Widget
{
    /// <summary>Tapping it signs in with the device's Facebook account, or cancels when there is none.</summary>
    [Register("com/facebook/login/widget/LoginButton")]
    public class LoginButton : Button
    {
        private IFacebookCallback retorno;

        public LoginButton(Context context) : base(context) { Clickable = true; }

        public void SetReadPermissions(params string[] permissions) => Permissoes = permissions;
        public string[] Permissoes { get; private set; }
        /// <summary>
        /// The manager is ignored: the outcome comes straight from the tap, not through the
        /// manager's OnActivityResult as in the real SDK.
        /// </summary>
        public void RegisterCallback(ICallbackManager callbackManager, IFacebookCallback callback) => retorno = callback;

        /// <summary>The app's own tap handlers run first, then the sign-in.</summary>
        public override bool PerformClick()
        {
            if (!Enabled)
                return false;
            base.PerformClick();
            Entrar();
            return true;
        }

        private void Entrar()
        {
            if (retorno == null)
                return;
            if (string.IsNullOrEmpty(ContaDoFacebook.Token))
            {
                new Handler().Post(retorno.OnCancel);
                return;
            }
            var token = new AccessToken(ContaDoFacebook.Token);
            // Trackers are not told of this change, unlike the real SDK, which also notifies them
            // on sign-in.
            AccessToken.CurrentAccessToken = token;
            Profile.CurrentProfile = ContaDoFacebook.Perfil;
            new Handler().Post(() => retorno.OnSuccess(new Login.LoginResult(token)));
        }
    }
}

namespace Org.Json
{
    public class JSONObject : Java.Lang.Object
    {
        private readonly string json;
        public JSONObject(string json) { this.json = json; }
        public override string ToString() => json;
    }
}

namespace Square.Picasso
{
    public class Picasso : Java.Lang.Object
    {
        /// <summary>What Picasso was asked to load, for each image view.</summary>
        public static Dictionary<ImageView, string> Carregadas { get; } = new Dictionary<ImageView, string>();

        /// <summary>
        /// This gives a new instance on each call, whereas the real With gives a shared singleton.
        /// </summary>
        public static Picasso With(Context context) => new Picasso();
        public RequestCreator Load(int resourceId) => new RequestCreator("resource:" + resourceId);
        public RequestCreator Load(string path) => new RequestCreator(path);
    }

    public class RequestCreator : Java.Lang.Object
    {
        private readonly string origem;
        internal RequestCreator(string origem) { this.origem = origem; }
        /// <summary>
        /// Placeholder, Error, Fit and CenterCrop change nothing here.
        /// </summary>
        public RequestCreator Placeholder(int placeholderResId) => this;
        public RequestCreator Error(int errorResId) => this;
        public RequestCreator Fit() => this;
        public RequestCreator CenterCrop() => this;
        /// <summary>
        /// This records the source instead of loading an image into the view.
        /// </summary>
        public void Into(ImageView target) => Picasso.Carregadas[target] = origem;
    }
}

namespace Clans.Fab
{
    [Register("com/github/clans/fab/FloatingActionButton")]
    public class FloatingActionButton : ImageButton
    {
        public FloatingActionButton(Context context) : base(context) { }
        public string LabelText { get; set; }
        public override string TextoParaExibir() => LabelText;
    }

    [Register("com/github/clans/fab/FloatingActionMenu")]
    public class FloatingActionMenu : ViewGroup
    {
        public FloatingActionMenu(Context context) : base(context) { }
        public bool IsOpened { get; private set; }
        public void Close(bool animate) => IsOpened = false;
    }
}

namespace DE.Hdodenhof.Circleimageview
{
    [Register("de/hdodenhof/circleimageview/CircleImageView")]
    public class CircleImageView : ImageView
    {
        public CircleImageView(Context context) : base(context) { }
    }
}

namespace RU.Dimorinny.ShowCaseCard
{
    /// <summary>A one-time hint card over a view; the device records it as shown.</summary>
    public class ShowCaseView : FrameLayout
    {
        public ShowCaseView(Context context) : base(context) { }
        public string Conteudo { get; private set; }
        public static List<string> Exibidos { get; } = new List<string>();

        /// <summary>
        /// This only records the text, whereas the real card is drawn over the activity.
        /// </summary>
        public void Show(Activity activity) => Exibidos.Add(Conteudo);

        public class Builder : Java.Lang.Object
        {
            private readonly ShowCaseView view;
            public Builder(Context context) { view = new ShowCaseView(context); }
            public Builder WithContent(string cardText) { view.Conteudo = cardText; return this; }
            public Builder WithTypedPosition(Position.ShowCasePosition position) => this;
            public Builder WithTypedRadius(Radius.Radius radius) => this;
            public ShowCaseView Build() => view;
        }
    }
}

namespace RU.Dimorinny.ShowCaseCard.Position
{
    public abstract class ShowCasePosition : Java.Lang.Object { }
    public class ViewPosition : ShowCasePosition { public ViewPosition(View view) { } }
}

namespace RU.Dimorinny.ShowCaseCard.Radius
{
    public abstract class Radius : Java.Lang.Object { }
    public class ViewRadius : Radius { public ViewRadius(View view) { } }
}

namespace Com.Google.Android.Flexbox
{
    [Register("com/google/android/flexbox/FlexboxLayout")]
    public class FlexboxLayout : ViewGroup
    {
        public FlexboxLayout(Context context) : base(context) { }
    }
}

namespace Plugin.CurrentActivity
{
    public static class CrossCurrentActivity
    {
    }
}

namespace PCLStorage
{
    public static class FileSystem
    {
    }
}

namespace Java.Interop
{
    public interface IJavaPeerable { }
}

namespace Firebase.Iid
{
    /// <summary>Stand-in for Firebase's instance id: the push token is made from the device's identity.</summary>
    public class FirebaseInstanceId : Java.Lang.Object
    {
        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();
        /// <summary>
        /// This is never null, whereas the real token can be null until registration ends.
        /// </summary>
        public string Token => "push-" + Dispositivo.IdDoAparelho;
    }
}
