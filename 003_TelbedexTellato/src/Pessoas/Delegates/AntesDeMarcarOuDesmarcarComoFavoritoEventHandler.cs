
/*
 * Handler that receives AntesDeMarcarOuDesmarcarComoFavoritoEventArgs and returns nothing.
 */
namespace Telbedex.Tellato.Pessoas.Delegates
{
    public delegate void AntesDeMarcarOuDesmarcarComoFavoritoEventHandler(AntesDeMarcarOuDesmarcarComoFavoritoEventArgs args);
}
