/*
 * Concrete page type, so notification pages deserialize as RespostaPaginada of Notificacao.
 */
namespace Telbedex.Tellato.Notificacoes
{
    public class PaginaDeNotificacoes : RespostaPaginada<Notificacao>
    {
    }
}
