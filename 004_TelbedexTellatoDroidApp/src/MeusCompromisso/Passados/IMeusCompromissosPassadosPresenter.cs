/*
 * Past-appointments presenter contract: request the list, and keep a professional favorite from an
 * AgendamentoProfissional.
 */
using Telbedex.Tellato.Agendamentos;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso.Passados
{
    public interface IMeusCompromissosPassadosPresenter
    {
        void RequisitarCompromissosPassados();
        void ManterFavoritoDeProfissional(AgendamentoProfissional agendamentoProfissional);
    }
}
