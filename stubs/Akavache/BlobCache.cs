// Stand-in for the Akavache library (not served by NuGet here): an in-memory object cache with
// expiry, holding just the members the core library calls.
using System;
using System.Collections.Concurrent;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace Akavache
{
    public interface IBlobCache
    {
        bool TryGet<T>(string key, out T value, out DateTimeOffset createdAt);
        void Insert<T>(string key, T value, DateTimeOffset? absoluteExpiration);
    }

    public static class BlobCache
    {
        public static IBlobCache LocalMachine { get; } = new InMemoryBlobCache();
    }

    internal class InMemoryBlobCache : IBlobCache
    {
        private readonly ConcurrentDictionary<string, (object Value, DateTimeOffset CreatedAt, DateTimeOffset? Expiration)> entries =
            new ConcurrentDictionary<string, (object, DateTimeOffset, DateTimeOffset?)>();

        /// <summary>An entry is kept per key and per type of object.</summary>
        private static string Chave<T>(string key) => $"{key} ({typeof(T).Name})";

        public bool TryGet<T>(string key, out T value, out DateTimeOffset createdAt)
        {
            value = default;
            createdAt = default;
            if (!entries.TryGetValue(Chave<T>(key), out var entry))
                return false;
            if (entry.Expiration.HasValue && entry.Expiration.Value <= DateTimeOffset.UtcNow)
            {
                entries.TryRemove(Chave<T>(key), out _);
                return false;
            }
            value = (T)entry.Value;
            createdAt = entry.CreatedAt;
            return true;
        }

        public void Insert<T>(string key, T value, DateTimeOffset? absoluteExpiration)
        {
            entries[Chave<T>(key)] = (value, DateTimeOffset.Now, absoluteExpiration);
        }
    }

    /// <summary>The cache's reads that fall back to a fetch, as the core library calls them.</summary>
    public static class ObjetosEmCache
    {
        /// <summary>
        /// The cached object while it has not expired; else runs the fetch and caches its result.
        /// </summary>
        public static IObservable<T> GetOrFetchObject<T>(this IBlobCache cache, string key, Func<Task<T>> fetchFunc, DateTimeOffset? absoluteExpiration = null)
        {
            return Observable.FromAsync(async () =>
            {
                if (cache.TryGet(key, out T value, out _))
                    return value;
                value = await fetchFunc();
                cache.Insert(key, value, absoluteExpiration);
                return value;
            });
        }

        /// <summary>
        /// The cached object first (when there is one), then the fetched one when there is none or
        /// fetchPredicate says the cached copy is too old.
        /// </summary>
        public static IObservable<T> GetAndFetchLatest<T>(this IBlobCache cache, string key, Func<Task<T>> fetchFunc, Func<DateTimeOffset, bool> fetchPredicate = null, DateTimeOffset? absoluteExpiration = null)
        {
            return Observable.Defer(() =>
            {
                var cached = cache.TryGet(key, out T value, out var createdAt);
                var fetch = Observable.FromAsync(async () =>
                {
                    var fetched = await fetchFunc();
                    cache.Insert(key, fetched, absoluteExpiration);
                    return fetched;
                });
                if (!cached)
                    return fetch;
                var first = Observable.Return(value);
                return fetchPredicate == null || fetchPredicate(createdAt) ? first.Concat(fetch) : first;
            });
        }
    }
}

namespace Akavache.Sqlite3
{
    /// <summary>
    /// Named by the core library only; the stand-in keeps its cache in memory.
    /// </summary>
    public class SQLitePersistentBlobCache
    {
    }
}
