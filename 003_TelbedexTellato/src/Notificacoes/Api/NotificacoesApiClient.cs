/*
 * Reads pages of notifications with a GET that carries page and page-size query parameters. It
 * also posts establishment notifications as JSON. Both go to the "notificacoes" resource through
 * Executar.
 */
using Flurl;
using Flurl.Http;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.Notificacoes.Models;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Notificacoes.Api
{
    public class NotificacoesApiClient : BaseApiClient, INotificacoesApiClient
    {
        protected override string ResourceName
        {
            get { return "notificacoes"; }
        }

        #region Methods

        /// <summary>
        /// Builds the paged GET; the query-string keys come from QueryStringParameters.Paginacao.
        /// </summary>
        private async Task<PaginaDeNotificacoes> ObterNotificacoes(RequisicaoPaginada parametros)
        {
            return await Executar(ResourceUrl.SetQueryParam(QueryStringParameters.Paginacao.Pagina, parametros.Pagina)
                .SetQueryParam(QueryStringParameters.Paginacao.QuantidadeDeRegistros, parametros.QuantidadeDeRegistros)
                .GetJsonAsync<PaginaDeNotificacoes>());
        }

        /// <summary>
        /// By default it asks for page 1 with 10 records.
        /// </summary>
        public async Task<PaginaDeNotificacoes> ObterNotificacoes(int pagina = 1, int quantidadeDeRegistros = 10)
        {
            var parametros = new RequisicaoPaginada
            {
                Pagina = pagina,
                QuantidadeDeRegistros = quantidadeDeRegistros
            };

            // The task from the private overload, already wrapped by Executar, is passed to
            // Executar again.
            return await Executar(ObterNotificacoes(parametros));
        }

        public async Task CriarNotificacaoEstabelecimento(NotificacaoEstabelecimento notificacaoEstabelecimento)
        {
            await Executar(ResourceUrl.PostJsonAsync(notificacaoEstabelecimento));
        }
        #endregion
    }
}
