/*
 * Presenter for the exchange-points screen, holding the view interface it was created with. Its
 * one method, ObterTextoDiasDaSemana, returns null; the activity builds the shown days text
 * itself.
 */
using Telbedex.Tellato.Enderecos;
using Telbedex.Tellato.ProgramaDeFidelidade;
using Telbedex.Tellato.ProgramaDeFidelidade.Api;
using Telbedex.Tellato.ProgramaDeFidelidade.DTO;
using Telbedex.Tellato.ProgramaDeFidelidade.Extensions;

namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos
{
    class TrocarPontosPresenter : ITrocarPontosPresenter
    {
        ITrocarPontosActivity _itrocarPontosActivity;
        public TrocarPontosPresenter(ITrocarPontosActivity iTrocarPontosActivity)
        {
            this._itrocarPontosActivity = iTrocarPontosActivity;
        }
        public object ObterTextoDiasDaSemana()
        {
            return null;
        }
    }
}
