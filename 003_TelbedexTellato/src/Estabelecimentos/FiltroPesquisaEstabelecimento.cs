/*
 * Holds the criteria of an establishment search: location, category or text, price range, search
 * area, facilities and sort order. Instances come only from the static Criar factories, which run
 * the private constructor to seed defaults from Localizacao.Current and then replace a few fields
 * in an object initializer. Prices at the range limits are stored as null, and
 * NumeroDeFiltrosAplicados counts the criteria that differ from those defaults.
 */
using Telbedex.Tellato.Enderecos;
using Telbedex.Tellato.Estabelecimentos.Enums;
using System.Collections.Generic;

namespace Telbedex.Tellato.Estabelecimentos
{
    public class FiltroPesquisaEstabelecimento
    {
        private decimal? precoInicial;
        private decimal? precoFinal;

        /// <summary>
        /// Every factory goes through here first, so location, price limits, sort order and the
        /// empty facility list are set before any initializer values replace them; NomeLocal is
        /// left null.
        /// </summary>
        private FiltroPesquisaEstabelecimento()
        {
            Latitude = Localizacao.Current.Latitude;
            Longitude = Localizacao.Current.Longitude;
            TipoLocalizacao = Localizacao.Current.Tipo;
            IdCategoria = null;
            NomeDoEstabelecimentoOuServico = null;
            // Both assignments go through the setters, so a fresh filter holds null for
            // PrecoInicial and PrecoFinal, not 0 and 200.
            PrecoInicial = ValorMinimoFaixaPreco;
            PrecoFinal = ValorMaximoFaixaPreco;
            SomenteComDesconto = false;
            SomenteComPagamentoOnline = false;
            Ordenacao = ModoOrdenacao.MaisProximos;
            Facilidades = new List<int>();
            AreaDeBusca = OpcoesDeAreaDeBusca.ValorPadraoParaTipoLocalizacao(Localizacao.Current.Tipo);
        }

        public int? IdCategoria { get; private set; }

        public string NomeDoEstabelecimentoOuServico { get; private set; }

        public ModoOrdenacao Ordenacao { get; set; }

        public const decimal ValorMaximoFaixaPreco = 200;

        public const decimal ValorMinimoFaixaPreco = 0;

        /// <summary>
        /// A value equal to 0 is stored as null, meaning no lower bound; any other value, including
        /// a negative one, is stored as given. Example: setting 0 gives null, setting 50 gives 50.
        /// </summary>
        public decimal? PrecoInicial
        {
            get => precoInicial;
            set
            {
                if (value.HasValue)
                {
                    if (ValorMinimoFaixaPreco.Equals(value.Value))
                    {
                        precoInicial = null;
                        return;
                    }
                }

                precoInicial = value;
            }
        }

        /// <summary>
        /// Mirror of PrecoInicial: a value equal to 200 is stored as null, so 200 and null both
        /// mean no upper bound; 150 is kept as 150.
        /// </summary>
        public decimal? PrecoFinal
        {
            get => precoFinal;
            set
            {
                if (value.HasValue)
                {
                    if (ValorMaximoFaixaPreco.Equals(value.Value))
                    {
                        precoFinal = null;
                        return;
                    }
                }

                precoFinal = value;
            }
        }

        public int? AreaDeBusca { get; set; }

        public bool SomenteComDesconto { get; set; }

        public bool SomenteComPagamentoOnline { get; set; }

        public List<int> Facilidades { get; set; }

        public double? Latitude { get; set; }

        public double? Longitude { get; set; }

        public TipoLocalizacao TipoLocalizacao { get; private set; }

        public string NomeLocal { get; private set; }

        public int Dimensao { get; set; }

        /// <summary>
        /// Adds the facility count, one for a non-default area, one for the discount flag and one
        /// for each price inside the range. Example: two facilities, area 5 and PrecoFinal 150 give
        /// 2 + 1 + 1 = 4.
        /// </summary>
        public int NumeroDeFiltrosAplicados
        {
            get
            {
                var resultado = 0;

                resultado += Facilidades.Count;

                // Compares against the default for the current location type, which is 0, so any
                // non-null nonzero area counts.
                if (AreaDeBusca.HasValue &&
                    AreaDeBusca.Value != OpcoesDeAreaDeBusca.ValorPadraoParaTipoLocalizacao(Localizacao.Current.Tipo))
                {
                    resultado++;
                }

                if (SomenteComDesconto)
                    resultado++;

                if (PrecoInicial.HasValue)
                {
                    if (PrecoInicial.Value > ValorMinimoFaixaPreco)
                        resultado++;
                }

                if (PrecoFinal.HasValue)
                {
                    if (PrecoFinal.Value < ValorMaximoFaixaPreco)
                        resultado++;
                }

                return resultado;
            }
        }

        public static FiltroPesquisaEstabelecimento CriarFiltroPorLocalSelecionado()
        {
            return new FiltroPesquisaEstabelecimento();
        }

        public static FiltroPesquisaEstabelecimento CriarFiltroPorCategoria(int idCategoria)
        {
            return new FiltroPesquisaEstabelecimento
            {
                IdCategoria = idCategoria
            };
        }

        public static FiltroPesquisaEstabelecimento CriarFiltroPorTexto(string nomeDoEstabelecimentoOuServico)
        {
            return new FiltroPesquisaEstabelecimento
            {
                NomeDoEstabelecimentoOuServico = nomeDoEstabelecimentoOuServico
            };
        }

        /// <summary>
        /// Replaces the current location with the given one and resets the area to that type's
        /// default; textoParaExibicao becomes NomeLocal.
        /// </summary>
        public static FiltroPesquisaEstabelecimento CriarFiltroPorCoordenadas(double latitude, double longitude, TipoLocalizacao tipoLocalizacao, string textoParaExibicao)
        {
            return new FiltroPesquisaEstabelecimento
            {
                Latitude = latitude,
                Longitude = longitude,
                TipoLocalizacao = tipoLocalizacao,
                AreaDeBusca = OpcoesDeAreaDeBusca.ValorPadraoParaTipoLocalizacao(tipoLocalizacao),
                NomeLocal = textoParaExibicao
            };
        }

        public void AplicarTipoLocalizacao(TipoLocalizacao tipoLocalizacao)
        {
            TipoLocalizacao = tipoLocalizacao;
        }

        public void AplicarIdCategoria(int? idCategoria)
        {
            IdCategoria = idCategoria;
        }

        public void AtualizarTexto(string texto)
        {
            NomeDoEstabelecimentoOuServico = texto;
        }
    }
}
