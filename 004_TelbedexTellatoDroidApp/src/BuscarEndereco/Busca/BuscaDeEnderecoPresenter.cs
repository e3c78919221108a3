/*
 * Drives the address-search tab. It loads the UF list, then the cities of the chosen UF, and
 * writes the user's choices into the shared BuscaDeEndereco.Current state. On search it either
 * opens the address result screen or geocodes the city and UF text into Localizacao.Current. The
 * fragment passed in is the only output channel: each remote call is bracketed by
 * InicializarLoading and FinalizarLoading, and failures are logged and shown through ExibirErro.
 * RecuperarListaDeUfs has to finish before SetUfSelecionada, which matches against the ufs it
 * stores, and city loading needs IdUf already set in the shared state.
 */
using Telbedex.Tellato.Enderecos;
using Telbedex.Tellato.External;
using Telbedex.Tellato.External.Api;
using Telbedex.Tellato.Ufs;
using Telbedex.Tellato.Ufs.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Support.Design.Widget;

namespace Telbedex.Tellato.Droid.App.BuscarEndereco.Busca
{
    public class BuscaDeEnderecoPresenter : IBuscaDeEnderecoPresenter
    {
        private IUfsApiClient _ufsClient;
        private ILocalizacaoApiClient _localizacaoApiClient;
        private IBuscaDeEnderecoFragment _iBuscaDeEnderecoFragment;
        /// <summary>
        /// UFs from the last successful RecuperarListaDeUfs. This is null until then, and
        /// SetUfSelecionada looks up the chosen entry here.
        /// </summary>
        private IEnumerable<Uf> ufs;

        /// <summary>
        /// Creates the UF client on first access and returns that same instance on every later
        /// access.
        /// </summary>
        IUfsApiClient UfsApiClient
        {
            get
            {
                if (_ufsClient == null)
                {
                    _ufsClient = new UfsApiClient();
                }
                
                return _ufsClient;
            }
        }

        /// <summary>
        /// Same lazy pattern as UfsApiClient: one geocoding client, created on first use.
        /// </summary>
        ILocalizacaoApiClient LocalizacaoClient
        {
            get
            {
                if (_localizacaoApiClient == null)
                {
                    _localizacaoApiClient = new LocalizacaoApiClient();
                }

                return _localizacaoApiClient;
            }
        }

        public BuscaDeEnderecoPresenter(IBuscaDeEnderecoFragment iBuscaDeEnderecoFragment)
        {
            _iBuscaDeEnderecoFragment = iBuscaDeEnderecoFragment;
        }

        /// <summary>
        /// FinalizarLoading sits after the catch, so the loading indicator is dismissed whether the
        /// request succeeded or failed.
        /// </summary>
        public async void RecuperarListaDeUfs()
        {
           

            try
            {
                _iBuscaDeEnderecoFragment.InicializarLoading();

                // Kept in the field rather than only converted, because the display strings lose
                // the objects SetUfSelecionada later needs.
                ufs = await UfsApiClient.ObterUfs();
                // Each UF becomes "Sigla - Nome", e.g. Sigla SP and Nome São Paulo give "SP - São
                // Paulo"; SetUfSelecionada parses this exact shape back.
                IList<string> listaDeUfs = ConverterObjetoUfEmString(ufs);

                _iBuscaDeEnderecoFragment.ConstruirListaDeUfs(listaDeUfs);
            }
            catch (Exception exception)
            {
                LogDeErro(exception, "Erro ao recuperar da API a lista de UFs");
                _iBuscaDeEnderecoFragment.ExibirErro(exception.Message);
            }

            _iBuscaDeEnderecoFragment.FinalizarLoading();
        }

        private static void LogDeErro(Exception ex, string mensagem)
        {
            // The message gets a line break and a {0} placeholder, and the stack trace is passed
            // as its format argument.
            Android.Util.Log.Error("BuscaDeEnderecoPresenter", mensagem + "\n{0}", ex.StackTrace);
        }

        public async void RecuperarListaDeCidadesPorUf()
        {
            try
            {
                _iBuscaDeEnderecoFragment.InicializarLoading();

                // A missing UF is turned into an exception so it takes the same log-and-show path
                // as API failures.
                if (!BuscaDeEndereco.Current.IdUf.HasValue)
                    throw new Exception("A UF selecionada não pode ser vazia");

                var paginaDeCidades = await UfsApiClient.ObterCidades(BuscaDeEndereco.Current.IdUf.Value);

                // A null page and a page with no records are reported as the same error, and
                // ConstruirListaDeCidades is not called.
                if(paginaDeCidades == null || !paginaDeCidades.Registros.Any())
                    throw new Exception("Erro ao listar as cidades");

                List<Cidade> cidades = paginaDeCidades.Registros;

                IList<string> listaDeCidades = ConverterObjetoCidadeEmString(cidades);

                _iBuscaDeEnderecoFragment.ConstruirListaDeCidades(listaDeCidades);
                // The city selector is enabled only after a non-empty list was built.
                _iBuscaDeEnderecoFragment.HabilitarEhDesabilitaSelectCidade(true);
            }
            catch (Exception exception)
            {
                LogDeErro(exception, "Erro ao recuperar da API a lista de cidades");
                _iBuscaDeEnderecoFragment.ExibirErro(exception.Message);
            }

            _iBuscaDeEnderecoFragment.FinalizarLoading();
        }

        private IList<string> ConverterObjetoUfEmString(IEnumerable<Uf> ufs)
        {
            return ufs
                .Select(uf => uf.Sigla + " - " + uf.Nome).ToList();
        }

        private IList<string> ConverterObjetoCidadeEmString(List<Cidade> cidades)
        {
            return cidades
                .Select(cidade => cidade.Nome).ToList();
        }

        public void SetCidadeSelecionada(string cidadeSelecionada)
        {
            // A null or empty name is not stored; the user sees an error instead.
            if (!string.IsNullOrEmpty(cidadeSelecionada))
                BuscaDeEndereco.Current.DefinirCidade(cidadeSelecionada);
            else
                _iBuscaDeEnderecoFragment.ExibirErro("Não foi possivel selecionar a cidade.");
        }

        public void SetUfSelecionada(string ufSelecionada)
        {
            try
            {
                // Splitting "SP - São Paulo" on '-' gives "SP " first; TrimEnd removes the
                // trailing space so it equals Sigla "SP". The comparison is case-sensitive.
                var siglaUf = ufSelecionada.Split('-');
                // With no match, FirstOrDefault yields null and that null is passed to DefinirUF.
                // If ufs is still null, Where throws and the catch shows the error.
                Uf uf = ufs.Where(u => u.Sigla.Equals(siglaUf[0].TrimEnd()))
                    .FirstOrDefault();

                BuscaDeEndereco.Current.DefinirUF(uf);
            }
            catch (Exception ex)
            {
                LogDeErro(ex, "Erro ao Setar UF selecionada");
                _iBuscaDeEnderecoFragment.ExibirErro("Não foi possivel selecionar a UF.");
            }
        }

        public void SetLogradouroBuscado(string logradouro)
        {
            try
            {
                // Failures here are only logged; unlike the other setters, nothing is shown to the
                // user.
                BuscaDeEndereco.Current.DefinirLogradouro(logradouro);
            }
            catch (Exception ex)
            {
                LogDeErro(ex, "Erro ao Setar o Logradouro");
            }
        }

        /// <summary>
        /// A non-blank logradouro goes straight to the address result screen with no geocoding.
        /// Otherwise the city and UF sigla form the lookup text, and 0,0 is passed so
        /// ObterCoordenadasEVoltar takes its lookup branch.
        /// </summary>
        public async void BuscarEndereco()
        {
            if (!string.IsNullOrWhiteSpace(BuscaDeEndereco.Current.Logradouro))
            {
                _iBuscaDeEnderecoFragment.NavegarParaResultadoDaBuscaPorEndereco();
            }
            else
            {
                var textoParaBusca = TextoParaBuscaDeCoordenadas.DeCidade(BuscaDeEndereco.Current.Cidade, BuscaDeEndereco.Current.SiglaUf);
                await ObterCoordenadasEVoltar(textoParaBusca, 0d,0d);
            }
        }

        private TipoLocalizacao ObterTipoDeLocalizacao()
        {
            if (!string.IsNullOrWhiteSpace(BuscaDeEndereco.Current.Logradouro))
            {
                return TipoLocalizacao.Logradouro;
            }
            else
            {
                return TipoLocalizacao.Cidade;
            }
        }

        /// <summary>
        /// Coordinates given as arguments win when both are nonzero; otherwise the first geocoding
        /// result is used. A value of exactly 0 on either axis counts as no coordinate throughout,
        /// so a result at latitude 0 is rejected.
        /// </summary>
        private async Task ObterCoordenadasEVoltar(string textoParaBusca, double latitude, double longitude)
        {
            _iBuscaDeEnderecoFragment.InicializarLoading();

            var latitudeSelecionada = 0.0;
            var longitudeSelecionada = 0.0;

            if(latitude != 0 && longitude != 0)
            {
                latitudeSelecionada = latitude;
                longitudeSelecionada = longitude;
            }
            else
            {
                // A failed lookup leaves no coordinate, so the error below is shown.
                try
                {
                    var resultados = await LocalizacaoClient.BuscarLocalizacao(textoParaBusca);

                    if(resultados.Any())
                    {
                        var resultado = resultados.First();

                        if(resultado.Latitude != 0 && resultado.Longitude != 0)
                        {
                            latitudeSelecionada = resultado.Latitude;
                            longitudeSelecionada = resultado.Longitude;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogDeErro(ex, "Erro ao obter as coordenadas do local");
                }
            }
            
            if(latitudeSelecionada != 0 && longitudeSelecionada != 0)
            {
                // ObterTipoDeLocalizacao has to run before the logradouro is cleared below, or it
                // would always report Cidade.
                Localizacao.Current.Selecionar(latitudeSelecionada, longitudeSelecionada, textoParaBusca, ObterTipoDeLocalizacao());

                // Logradouro and CEP are cleared so a later search does not reuse them.
                BuscaDeEndereco.Current.DefinirLogradouro(String.Empty);
                BuscaDeEndereco.Current.DefinirCEP(String.Empty);
                _iBuscaDeEnderecoFragment.NavegarParaResultadoDaBuscaPorEstabelecimentoEhAlterarTextoDoBuscarEm();
            }
            else
            {
                _iBuscaDeEnderecoFragment.ExibirErro("Ocorreu um erro ao obter informações do local selecionado.");
            }

            // Runs after both branches, so the loading dialog closes after success or error.
            _iBuscaDeEnderecoFragment.FinalizarLoading();
        }
    }
}
