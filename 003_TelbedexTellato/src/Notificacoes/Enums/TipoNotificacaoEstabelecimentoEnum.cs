/*
 * A single establishment notification type, valued 3, with no members for other numbers.
 */
using Telbedex.Tellato.Notificacoes.Models;

namespace Telbedex.Tellato.Notificacoes.Enums
{
    public enum TipoNotificacaoEstabelecimentoEnum
    {
        VouAtrasar10Minutos = 3
    }
}
