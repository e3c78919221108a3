/*
 * Presenter contract to fetch payment methods and to delete one given credit card; both calls
 * return void.
 */
using Telbedex.Tellato.PagamentoOnline.DTO;

namespace Telbedex.Tellato.Droid.App.FormasDePagamento
{
    interface IFormasDePagamentoPresenter
    {
        void ObterFormasDePagamentoAsync();

        void ExcluirCartao(CartaoDeCreditoDTO cartao);
    }
}
