/*
 * Keyed storage for values of one type T: get, save and delete by string key.
 */
namespace Telbedex.Tellato.Core.Interfaces
{
    public interface ISecureStorage<T>
    {
        T Obter(string key);
        void Salvar(string key, T objeto);
        void Excluir(string key);
    }
}
