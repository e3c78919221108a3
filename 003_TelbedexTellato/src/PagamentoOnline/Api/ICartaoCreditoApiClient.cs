/*
 * Credit card calls for the user: list the cards, register a new one, and delete one by id, with
 * deletion returning a Boolean.
 */
using Telbedex.Tellato.PagamentoOnline.DTO;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Telbedex.Tellato.PagamentoOnline.Api
{
    public interface ICartaoCreditoApiClient
    {
        Task<ICollection<CartaoDeCreditoDTO>> ObterCartoesDoUsuario();
        Task<CartaoDeCreditoCadastradoDTO> CadastrarCartaoDeCredito(NovoCartaoDeCreditoDTO cartaoDeCredito);
        Task<Boolean> ExcluirCartaoDeCredito(int id_cartao);
    }
}
