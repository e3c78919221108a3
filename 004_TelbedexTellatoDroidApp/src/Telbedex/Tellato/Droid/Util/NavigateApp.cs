/*
 * Starts screens from activities or fragments and carries values between them as text in intents
 * and bundles. Escrever stores a string as it is and any other value as JSON; Ler reverses this. A
 * value should therefore be read back as the type it was written with. The ToIntent helpers start
 * an intent already built, and ToIntentForResult always passes CodigoDeRequisicao as the request
 * code.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Newtonsoft.Json;
using Fragment = Android.Support.V4.App.Fragment;

namespace Telbedex.Tellato.Droid.Util
{
    /// <summary>
    /// Navigation between screens; extras that are not text travel as JSON.
    /// </summary>
    public static class NavigateApp
    {
        /// <summary>
        /// Request code of the screens started for a result.
        /// </summary>
        public const int CodigoDeRequisicao = 1;

        /// <summary>
        /// Only the runtime type of the target instance goes into the intent.
        /// </summary>
        public static void ActivityToActivity<TFrom, TTo>(this TFrom from, TTo to) where TFrom : Activity where TTo : Activity
        {
            from.StartActivity(new Intent(from, to.GetType()));
        }

        public static void FragmentToActivity(Fragment from, Activity to)
        {
            from.StartActivity(new Intent(from.Activity, to.GetType()));
        }

        /// <summary>
        /// An absent key gives null (or the type's default).
        /// </summary>
        public static T GetExtra<T>(this Intent intent, string key) => Ler<T>(intent?.GetStringExtra(key));

        public static void PutExtra<T>(Intent intent, string key, T value)
        {
            intent.PutExtra(key, Escrever(value));
        }

        public static void PutArgument<T>(Bundle bundle, string key, T value)
        {
            bundle.PutString(key, Escrever(value));
        }

        /// <summary>
        /// Reads back what PutArgument stored; an absent key gives the type's default.
        /// </summary>
        public static T GetArgument<T>(Bundle bundle, string key) => Ler<T>(bundle?.GetString(key));

        /// <summary>
        /// A string such as "abc" is stored as abc, not as the JSON text with quotes; an int 5 is
        /// stored as "5".
        /// </summary>
        private static string Escrever<T>(T value) => value as string ?? JsonConvert.SerializeObject(value);

        /// <summary>
        /// A missing key gives default(T); a string comes back unchanged, and any other type is
        /// parsed from JSON, so "5" read as int gives 5.
        /// </summary>
        private static T Ler<T>(string valor) =>
            valor == null ? default(T) : typeof(T) == typeof(string) ? (T)(object)valor : JsonConvert.DeserializeObject<T>(valor);

        public static void ToIntent(this Activity activity, Intent intent)
        {
            activity.StartActivity(intent);
        }

        public static void ToIntent<TActivity, TIntent>(TActivity activity, TIntent intent) where TActivity : Activity where TIntent : Intent
        {
            activity.StartActivity(intent);
        }

        public static void ToIntentForResult(Activity activity, Intent intent)
        {
            // The result comes back to OnActivityResult with request code 1.
            activity.StartActivityForResult(intent, CodigoDeRequisicao);
        }

        public static void ToFragmentIntent(Fragment fragment, Intent intent)
        {
            fragment.StartActivity(intent);
        }

        public static void ToFragmentIntent<TFragment, TIntent>(TFragment fragment, TIntent intent) where TFragment : Fragment where TIntent : Intent
        {
            fragment.StartActivity(intent);
        }
    }
}
