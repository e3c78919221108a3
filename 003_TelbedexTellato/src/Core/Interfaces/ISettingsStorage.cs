/*
 * Keyed settings store whose methods are generic, so each call picks its own type.
 */
namespace Telbedex.Tellato.Core.Interfaces
{
    public interface ISettingsStorage
    {
        void Save<T>(string key, T objeto);

        T Get<T>(string key);
    }
}
