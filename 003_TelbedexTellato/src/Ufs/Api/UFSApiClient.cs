/*
 * Client for the "ufs" API resource: it lists the Ufs and the PaginaDeCidades of one Uf. The Uf
 * list is cached on the device with Akavache and fetched again once its cached copy is older than
 * the configured long cache duration, while cities always come from the server. Both public calls
 * turn a 400 with validation errors into ValidationException and rethrow other HTTP failures
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Flurl;
using Flurl.Http;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.Api.Exceptions;
using Telbedex.Tellato.Core;

namespace Telbedex.Tellato.Ufs.Api
{
    public class UfsApiClient : BaseApiClient, IUfsApiClient
    {
        /// <summary>
        /// Obtém as Cidades de uma Uf
        /// </summary>
        /// <exception cref="ValidationException"></exception>
        public async Task<PaginaDeCidades> ObterCidades(int idUf)
        {
            try
            {
                // Requests ufs/{idUf}/cidades with no caching.
                return await Executar(ResourceUrl.AppendPathSegment($"{idUf}").AppendPathSegment("cidades").GetJsonAsync<PaginaDeCidades>());
            }
            catch (FlurlHttpException fe)
            {
                if (fe.Call.HttpStatus.HasValue)
                    switch (fe.Call.HttpStatus.Value)
                    {
                        case System.Net.HttpStatusCode.BadRequest:
                            var erroDeValidacao = fe.GetResponseJson<List<ErroDeValidacao>>();
                            if (erroDeValidacao != null && erroDeValidacao.Any())
                                throw new ValidationException(erroDeValidacao);

                            throw;
                        default:
                            throw;
                    }

                throw;
            }
        }

        /// <summary>
        /// Requests the bare ufs resource; the cache in ObterUfs calls this as its fetch function.
        /// </summary>
        private async Task<IEnumerable<Uf>> ObterUfsDoServidor()
        {
            return await Executar(ResourceUrl.GetJsonAsync<IEnumerable<Uf>>());
        }

        /// <summary>
        /// Obtém as Ufs
        /// </summary>
        /// <exception cref="ValidationException"></exception>
        public async Task<IEnumerable<Uf>> ObterUfs()
        {
            try
            {
                // GetAndFetchLatest first emits the cached list, if there is one, and fetches
                // again when the predicate finds the entry stale. For example, with a setting of
                // 60, an entry written 90 minutes ago is stale. FirstOrDefaultAsync keeps only the
                // first emitted value, so a cached list is returned even when stale, and the
                // server result is returned only when nothing is cached.
                return await
                    BlobCache.LocalMachine.GetAndFetchLatest("Ufs", ObterUfsDoServidor, offset => DateTimeOffset.Now - offset > TimeSpan.FromMinutes(Configuracoes.MinutosDeDuracaoDoCacheLocalLongo))
                        .FirstOrDefaultAsync();
            }
            catch (FlurlHttpException fe)
            {
                // Exceptions without an HTTP status skip the switch and are rethrown as they are.
                if (fe.Call.HttpStatus.HasValue)
                    switch (fe.Call.HttpStatus.Value)
                    {
                        case System.Net.HttpStatusCode.BadRequest:
                            var erroDeValidacao = fe.GetResponseJson<List<ErroDeValidacao>>();
                            if (erroDeValidacao != null && erroDeValidacao.Any())
                                throw new ValidationException(erroDeValidacao);

                            throw;
                        default:
                            throw;
                    }

                throw;
            }
        }

        /// <summary>
        /// Gives BaseApiClient the resource name "ufs".
        /// </summary>
        protected override string ResourceName => "ufs";
    }
}
