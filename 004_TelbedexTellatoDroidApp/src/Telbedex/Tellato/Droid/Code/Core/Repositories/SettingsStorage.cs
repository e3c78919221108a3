using Android.App;
using Android.Content;
using Newtonsoft.Json;
using Telbedex.Tellato.Core.Interfaces;

namespace Telbedex.Tellato.Droid.Code.Core.Repositories
{
    /// <summary>
    /// Settings kept in the app's SharedPreferences, each value stored as JSON under its key.
    /// </summary>
    public class SettingsStorage : ISettingsStorage
    {
        private const string NomeDoArquivo = "TellatoSettings";

        private static ISharedPreferences Preferencias => Application.Context.GetSharedPreferences(NomeDoArquivo, FileCreationMode.Private);

        public void Save<T>(string key, T objeto)
        {
            var editor = Preferencias.Edit();
            editor.PutString(key, JsonConvert.SerializeObject(objeto));
            editor.Apply();
        }

        /// <summary>
        /// A key never saved gives the type's default value.
        /// </summary>
        public T Get<T>(string key)
        {
            var json = Preferencias.GetString(key, null);
            return json == null ? default(T) : JsonConvert.DeserializeObject<T>(json);
        }
    }

    /// <summary>
    /// Keys of the app's own settings.
    /// </summary>
    public static class AppDefaults
    {
        public const string TutorialConcluido = "TutorialConcluido";
        public const string RedirecionarParaPesquisa = "RedirecionarParaPesquisa";
    }
}
