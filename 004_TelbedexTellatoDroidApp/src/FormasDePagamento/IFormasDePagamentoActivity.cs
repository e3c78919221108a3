/*
 * View contract for the payment-methods screen: loading toggles, a no-cards state, a list builder
 * taking credit card DTOs, messages, closing the screen and a card-deleted callback.
 */
using Telbedex.Tellato.PagamentoOnline.DTO;
using System.Collections.Generic;

namespace Telbedex.Tellato.Droid.App.FormasDePagamento
{
    interface IFormasDePagamentoActivity
    {
        void AbrirLoad();
        void FecharLoad();
        void ConstruirSemCartoes();
        void MontarListaDeFormasDePagamento(ICollection<CartaoDeCreditoDTO> _formasDePagamento);
        void MostrarMensagem(string msg);
        void FinalizarActivity();

        void CartaoExcluido();
    }
}
