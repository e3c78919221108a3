/*
 * Card sign-up view contract: loading toggles, reset, messages, closing the screen, and a success
 * callback that receives the registered card DTO.
 */
using Telbedex.Tellato.Droid.App.PagamentoOnline.Cadastrar.Helpers;
using Telbedex.Tellato.PagamentoOnline.DTO;

namespace Telbedex.Tellato.Droid.App.PagamentoOnline.Cadastrar
{
    interface ICadastroCartaoActivity
    {        
        void AbrirLoad();
        void FecharLoad();        
        void Reset();
        void MostrarMensagem(string msg);
        
        void CadastroRealizado(CartaoDeCreditoCadastradoDTO cartaoDeCredito);

        void FecharActivity();
    }
}
