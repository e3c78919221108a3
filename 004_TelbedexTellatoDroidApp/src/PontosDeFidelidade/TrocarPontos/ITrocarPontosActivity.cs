namespace Telbedex.Tellato.Droid.App.PontosDeFidelidade.TrocarPontos
{
    /// <summary>
    /// View side of the points exchange screen.
    /// </summary>
    public interface ITrocarPontosActivity
    {
    }
}
