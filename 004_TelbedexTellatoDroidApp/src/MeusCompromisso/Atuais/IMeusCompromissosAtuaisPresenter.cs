/*
 * Presenter contract for current appointments: request the list, and keep a professional favorite
 * from an AgendamentoProfissional.
 */
using Telbedex.Tellato.Agendamentos;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso.Atuais
{
    public interface IMeusCompromissosAtuaisPresenter
    {        
        void RequisitarCompromissosAtuais();
        void ManterFavoritoDeProfissional(AgendamentoProfissional agendamentoProfissional);
    }
}
