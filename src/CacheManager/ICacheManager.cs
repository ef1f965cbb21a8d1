/*
 * Contract for a keyed cache: typed Get and Set per key, and a Remove that takes no key.
 */
namespace CacheManager
{
    public interface ICacheManager
    {
        T Get<T>(string key);

        void Set<T>(string key, T value);

        bool Remove();
    }
}
