using System.Collections.Concurrent;
using System.Linq;
using Newtonsoft.Json;

namespace CacheManager
{
    /// <summary>
    /// an in-memory cache per cache manager and enterprise partner: values are kept as JSON text and handed back as that text
    /// </summary>
    public class ManageCache : ICacheManager
    {
        private static readonly ConcurrentDictionary<string, string> entries = new ConcurrentDictionary<string, string>();
        private readonly string prefix;

        public ManageCache(int cacheManagerId, int enterprisePartnerId, int region = 0)
        {
            prefix = cacheManagerId + ":" + enterprisePartnerId + ":" + region + ":";
        }

        public T Get<T>(string key)
        {
            string value;
            return entries.TryGetValue(prefix + key, out value) ? (T)(object)value : default(T);
        }

        public void Set<T>(string key, T value)
        {
            entries[prefix + key] = JsonConvert.SerializeObject(value);
        }

        public bool Remove()
        {
            string value;
            return entries.Keys.Where(k => k.StartsWith(prefix)).ToList().Select(k => entries.TryRemove(k, out value)).ToList().Any();
        }
    }
}
