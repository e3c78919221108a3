/*
 * Origin codes sent with new bookings; only the values 3 and 5 exist.
 */
using Telbedex.Tellato.Api;

namespace Telbedex.Tellato.Agendamentos.Enums
{
    public enum HorarioOrigemEnum
    {
        MobileTellato = 3,
        MobileRede = 5
    }
}
