/*
 * Card sign-up presenter contract with one awaitable call that takes a new credit card DTO.
 */
using Telbedex.Tellato.PagamentoOnline.DTO;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Droid.App.PagamentoOnline.Cadastrar
{
    interface ICadastroCartaoPresenter
    {
        Task CadastrarCartao(NovoCartaoDeCreditoDTO CartaoDeCredito);
    }
}
