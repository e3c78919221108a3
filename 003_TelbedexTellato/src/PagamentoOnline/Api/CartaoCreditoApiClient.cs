/*
 * Lists, registers and deletes the user's credit cards under the "cartoes" resource. Error bodies
 * from some HTTP statuses are turned into ValidationException, and other Flurl errors are rethrown
 * unchanged. Deletion reports failure by returning false instead of throwing.
 */
using Flurl;
using Flurl.Http;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.PagamentoOnline.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Telbedex.Tellato.PagamentoOnline.Api
{
    public class CartaoCreditoApiClient : BaseApiClient, ICartaoCreditoApiClient
    {
        protected override string ResourceName
        {
            get { return "cartoes"; }
        }


        public async Task<ICollection<CartaoDeCreditoDTO>> ObterCartoesDoUsuario()
        {
            try
            {
                return await Executar(ResourceUrl.GetJsonAsync<List<CartaoDeCreditoDTO>>());
            }
            catch (FlurlHttpException ex)
            {
                // On a 404, the body is read as a list of validation errors. A non-empty list
                // becomes a ValidationException; otherwise the original exception is rethrown with
                // its stack.
                if (ex.Call.HttpStatus.HasValue && ex.Call.HttpStatus.Value == HttpStatusCode.NotFound)
                {
                    var errosDeValidacao = ex.GetResponseJson<List<ErroDeValidacao>>();

                    if (errosDeValidacao != null && errosDeValidacao.Any())
                    {
                        throw new ValidationException(errosDeValidacao);
                    }
                    throw;
                }
                throw;
            }
        }


        public async Task<CartaoDeCreditoCadastradoDTO> CadastrarCartaoDeCredito(NovoCartaoDeCreditoDTO cartaoDeCredito)
        {
            try
            {
                return await Executar(ResourceUrl.PostJsonAsync(cartaoDeCredito).ReceiveJson<CartaoDeCreditoCadastradoDTO>());
            }
            catch (FlurlHttpException ex)
            {
                // A 500 carries a single error object, and only a non-empty Mensagem is turned
                // into a ValidationException.
                if (ex.Call.HttpStatus.HasValue && ex.Call.HttpStatus.Value == HttpStatusCode.InternalServerError)
                {
                    var erroDeValidacao = ex.GetResponseJson<ErroDeValidacao>();

                    if (erroDeValidacao != null && !string.IsNullOrEmpty(erroDeValidacao.Mensagem))
                    {
                        throw new ValidationException(erroDeValidacao.Mensagem);
                    }
                    throw;
                }

                // A 400 carries a list of errors; only the first message is raised and the rest
                // are dropped.
                if (ex.Call.HttpStatus.HasValue && ex.Call.HttpStatus.Value == HttpStatusCode.BadRequest)
                {
                    var errosDeValidacao = ex.GetResponseJson<List<ErroDeValidacao>>();

                    if (errosDeValidacao != null && errosDeValidacao.Count > 0)
                    {
                        throw new ValidationException(errosDeValidacao.First().Mensagem);
                    }

                    throw;
                }
                throw;
            }
        }


        public async Task<bool> ExcluirCartaoDeCredito(int id_cartao)
        {
            try
            {
                // The DELETE goes to cartoes/{id_cartao}. Any Flurl HTTP error becomes false,
                // while other exceptions still propagate.
                await Executar(ResourceUrl.AppendPathSegment(id_cartao).DeleteAsync());

                return true;
            }
            catch (FlurlHttpException)
            {
                return false;
            }
        }
    }
}
