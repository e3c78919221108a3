/*
 * View contract for an establishment photo carousel: build it from a list of strings, show errors,
 * toggle a loading popup and clear the favorite check.
 */
using System.Collections.Generic;

namespace Telbedex.Tellato.Droid.App.HotSite.CarouselFotosEstabelecimento
{
    public interface ICarouselDeFotosDoEstabelecimentoFragment
    {
        void ConstruirCarrosselDeFotos(IList<string> list);
        void ExibirErro(string mensagem);
        void ErroAoObterFotosDoEstabelecimento(string message);
        void AbrirPopupCarregando();
        void FecharPopupCarregando();      
        void DesmarcarCheckDeFavorito();
    }
}
