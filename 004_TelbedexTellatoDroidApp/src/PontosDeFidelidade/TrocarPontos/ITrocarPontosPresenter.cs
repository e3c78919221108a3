/*
 * Contract that returns weekday text typed only as object.
 */
namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos
{
    interface ITrocarPontosPresenter
    {
        object ObterTextoDiasDaSemana();
    }
}
