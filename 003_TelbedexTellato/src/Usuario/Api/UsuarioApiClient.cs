/*
 * Client for the "usuario" resource. Each method builds a URL from the base ResourceUrl, sends one
 * HTTP call through the base Executar wrapper and maps the reply. The photo calls also keep a
 * counter in TellatoApp.SettingsStorage that is bumped after each new photo and added as an "id"
 * query parameter to every photo URL this class returns, so a changed photo gets a different URL.
 * The write calls turn a 400 reply whose body is a non-empty ErroDeValidacao list into a
 * ValidationException and rethrow other HTTP failures. The info read and the notification reset
 * swallow errors instead.
 */
using System;
using System.Threading.Tasks;
using System.IO;
using Flurl;
using Flurl.Http;
using Telbedex.Tellato.Api;
using Telbedex.Tellato.Core;
using System.Linq;

namespace Telbedex.Tellato.Usuario.Api
{
    public class UsuarioApiClient : BaseApiClient, IUsuarioApiClient
    {
        /// <summary>
        /// Settings key under which the photo counter is stored.
        /// </summary>
        const string chaveIdFotoUsuario = "IdFotoUsuarioKey";

        public UsuarioApiClient() : base(null)
        {
        }

        protected override string ResourceName { get { return "usuario"; } }

        public async Task<InformacoesDoUsuario> ObterInformacoesDoUsuario()
        {
            // Any exception, from the network or from deserialization, makes this return null, so
            // callers must handle a null result.
            try
            {
                return await Executar(ResourceUrl.AppendPathSegment("info").GetJsonAsync<InformacoesDoUsuario>());
            }
            catch
            {
                return null;
            }
        }

        public async Task<bool> SolicitarExclusaoDaConta()
        {
            // AllowAnyHttpStatus keeps error statuses from throwing, so the outcome is read from
            // the status: true only for a 2xx reply.
            var result = await Executar(ResourceUrl.AppendPathSegment("solicitacaoDeExclusao").AllowAnyHttpStatus().PostAsync(null));
            return result.IsSuccessStatusCode;
        }

        /// <summary>
        /// GETs the resource root and, in a continuation, tags UrlFoto with the current photo
        /// counter, so the URL matches the one the last photo change returned.
        /// </summary>
        public async Task<Perfil> ObterPerfilDoUsuario()
        {
            return
            (
                await Executar
                (
                    ResourceUrl.GetJsonAsync<Perfil>()
                    .ContinueWith(x =>
                    {
                        // If the GET failed, x.Result rethrows its error wrapped in an
                        // AggregateException.
                        var perfil = x.Result;
                        perfil.UrlFoto = IncluirIdDaFotoDoUsuarioNaUrl(perfil.UrlFoto);
                        return perfil;
                    })
                )
            );
        }

        /// <summary>
        /// Uploads the bytes as the multipart field "foto" under the given filename. On success it
        /// bumps the counter and tags the returned URL with the new value.
        /// </summary>
        public async Task<NovaFotoUsuario> AtualizarFotoDoPerfil(byte[] fotoBytes, string filename)
        {
            // The stream wraps the caller's array and is disposed in the finally block once the
            // upload has finished or failed.
            var ms = new MemoryStream(fotoBytes);
            try
            {
                return
                (
                    await Executar(ResourceUrl
                    .AppendPathSegment("foto")
                    .PostMultipartAsync(mp => mp.AddFile("foto", ms, filename))
                    .ReceiveJson<NovaFotoUsuario>()
                    .ContinueWith(x =>
                    {
                        var novaFoto = x.Result;
                        // The bump comes before the tagging, so the new URL carries the new value:
                        // a stored 0 counts as 1, 2 is saved, and the URL gets id=2.
                        IncrementarIdDaFotoDoUsuario();
                        novaFoto.UrlFoto = IncluirIdDaFotoDoUsuarioNaUrl(novaFoto.UrlFoto);
                        return novaFoto;
                    })
                    )
                );
            }
            catch (Flurl.Http.FlurlHttpException ex)
            {
                // HttpStatus is null when no response came back; such failures, and every status
                // other than 400, reach the final rethrow.
                if (ex.Call.HttpStatus != null)
                {
                    if (ex.Call.HttpStatus.Value == System.Net.HttpStatusCode.BadRequest)
                    {
                        // A 400 body is read as an ErroDeValidacao list. A non-empty list becomes
                        // a ValidationException, while a null or empty one rethrows the original
                        // error with its stack intact.
                        var errosDeValidacao = ex.GetResponseJson<System.Collections.Generic.List<ErroDeValidacao>>();

                        if (errosDeValidacao != null && errosDeValidacao.Any())
                        {
                            throw new ValidationException(errosDeValidacao);
                        }

                        throw;
                    }
                }

                throw;
            }
            finally
            {
                ms.Dispose();
                ms = null;
            }
        }
        /// <summary>
        /// POSTs with no body to "foto/fb" and handles the reply like an upload: the counter is
        /// bumped and the returned URL is tagged. Errors are mapped the same way.
        /// </summary>
        public async Task<NovaFotoUsuario> ObterFotoDeProvedorExterno()
        {
            try
            {
                return
                (
                    await Executar(
                        ResourceUrl.AppendPathSegment("foto")
                        .AppendPathSegment("fb")
                        .PostAsync(null)
                        .ReceiveJson<NovaFotoUsuario>()
                        .ContinueWith(x =>
                        {
                            var novaFoto = x.Result;
                            IncrementarIdDaFotoDoUsuario();
                            novaFoto.UrlFoto = IncluirIdDaFotoDoUsuarioNaUrl(novaFoto.UrlFoto);
                            return novaFoto;
                        })
                    )
                );
            }
            catch (Flurl.Http.FlurlHttpException ex)
            {
                if (ex.Call.HttpStatus != null)
                {
                    if (ex.Call.HttpStatus.Value == System.Net.HttpStatusCode.BadRequest)
                    {
                        var errosDeValidacao = ex.GetResponseJson<System.Collections.Generic.List<ErroDeValidacao>>();

                        if (errosDeValidacao != null && errosDeValidacao.Any())
                            throw new ValidationException(errosDeValidacao);

                        throw;
                    }
                }

                throw;
            }
        }

        /// <summary>
        /// Read, adjust and save. A stored 0 is raised to 1 before the increment, so the first bump
        /// saves 2 and 1 is never stored.
        /// </summary>
        void IncrementarIdDaFotoDoUsuario()
        {
            var id = TellatoApp.SettingsStorage.Get<int>(chaveIdFotoUsuario);
            if (id == 0)
            {
                id = 1;
            }

            id++;

            TellatoApp.SettingsStorage.Save(chaveIdFotoUsuario, id);
        }

        /// <summary>
        /// Maps a stored 0 to 1, so URLs carry id=1 until the first photo change, matching the
        /// floor used by IncrementarIdDaFotoDoUsuario.
        /// </summary>
        int ObterIdDaFotoDoUsuario()
        {
            var id = TellatoApp.SettingsStorage.Get<int>(chaveIdFotoUsuario);
            if(id == 0)
            {
                id = 1;
            }

            return id;
        }

        /// <summary>
        /// A null or empty URL comes back unchanged. Otherwise SetQueryParam adds "id" or
        /// overwrites an existing one, e.g. id=2 becomes id=3 when the counter is 3.
        /// </summary>
        string IncluirIdDaFotoDoUsuarioNaUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }

            var idImagem = ObterIdDaFotoDoUsuario();

            return new Flurl.Url(url).SetQueryParam("id", idImagem).ToString();
        }

        /// <summary>
        /// POSTs {"email": email} to "recuperarSenha"; a 400 is mapped to validation errors as in
        /// the photo upload.
        /// </summary>
        public async Task RecuperarSenha(string email)
        {
            try
            {
                await Executar(ResourceUrl
                    .AppendPathSegment("recuperarSenha")
                    .PostJsonAsync(new
                    {
                        email = email
                    }));
            }
            catch (Flurl.Http.FlurlHttpException ex)
            {
                if (ex.Call.HttpStatus != null)
                {
                    if (ex.Call.HttpStatus.Value == System.Net.HttpStatusCode.BadRequest)
                    {
                        var errosDeValidacao = ex.GetResponseJson<System.Collections.Generic.List<ErroDeValidacao>>();

                        if (errosDeValidacao != null && errosDeValidacao.Any())
                        {
                            throw new ValidationException(errosDeValidacao);
                        }

                        throw;
                    }
                }

                throw;
            }
        }

        public async Task AtualizarPerfil(Perfil perfil)
        {
            // Only these seven fields are sent; UrlFoto and FacebookAssociado stay out of the
            // PATCH body.
            var perfilParaAtualizacao = new PerfilParaAtualizacao
            {
                DataNascimento = perfil.DataNascimento,
                Email = perfil.Email,
                Newsletter = perfil.Newsletter,
                Nome = perfil.Nome,
                Sexo = perfil.Sexo,
                Cpf = perfil.Cpf,
                Telefones = perfil.Telefones
			};

            try
            {
                // PATCH on the resource root; a 400 with validation errors becomes a
                // ValidationException.
                await Executar(ResourceUrl.PatchJsonAsync(perfilParaAtualizacao));
            }
            catch (Flurl.Http.FlurlHttpException ex)
            {
                if (ex.Call.HttpStatus != null)
                {
                    if (ex.Call.HttpStatus.Value == System.Net.HttpStatusCode.BadRequest)
                    {
                        var errosDeValidacao = ex.GetResponseJson<System.Collections.Generic.List<ErroDeValidacao>>();

                        if (errosDeValidacao != null && errosDeValidacao.Any())
                        {
                            throw new ValidationException(errosDeValidacao);
                        }

                        throw;
                    }
                }

                throw;
            }
        }

		public async Task SolicitarTrocaDeSenha(string senhaAtual, string novaSenha)
		{
			var solicitacaoDeTrocaDeSenha = new SolicitacaoDeTrocaDeSenha
			{
				SenhaAtual = senhaAtual,
				NovaSenha = novaSenha
			};

			try
			{
				// PATCHes "senha" with both passwords in the JSON body; a 400 is mapped as in the
				// other write calls.
				await Executar(ResourceUrl
						.AppendPathSegment("senha")
						.PatchJsonAsync(solicitacaoDeTrocaDeSenha)
					);
			}
			catch (Flurl.Http.FlurlHttpException ex)
			{
				if (ex.Call.HttpStatus != null)
				{
					if (ex.Call.HttpStatus.Value == System.Net.HttpStatusCode.BadRequest)
					{
						var errosDeValidacao = ex.GetResponseJson<System.Collections.Generic.List<ErroDeValidacao>>();

						if (errosDeValidacao != null && errosDeValidacao.Any())
						{
							throw new ValidationException(errosDeValidacao);
						}

						throw;
					}
				}

				throw;
			}
		}

        public async Task ZerarQtdNotificacoes()
        {
            try
            {
                // A 401 reply is allowed and does not throw, and the empty catch swallows every
                // other error, so this method never reports a failure to the caller.
                await Executar(ResourceUrl.AppendPathSegment("zerarqtdnotificacoes").AllowHttpStatus(System.Net.HttpStatusCode.Unauthorized).PostAsync(null));
            }
            catch
            {
            }
        }
    }
}
