using System.Collections.Generic;
using Newtonsoft.Json;
using Telbedex.Tellato.Core.Interfaces;

namespace Tellato.Tests.Core
{
    /// <summary>Settings kept in memory as JSON, as the app's storage keeps them.</summary>
    public class MemorySettingsStorage : ISettingsStorage
    {
        private readonly Dictionary<string, string> valores = new Dictionary<string, string>();

        public void Save<T>(string key, T objeto) => valores[key] = JsonConvert.SerializeObject(objeto);

        public T Get<T>(string key) => valores.TryGetValue(key, out var json) ? JsonConvert.DeserializeObject<T>(json) : default;
    }
}
