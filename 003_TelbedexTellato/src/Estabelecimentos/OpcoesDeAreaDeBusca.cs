/*
 * Supplies search-area choices for a location type; the keys are distances and key 0 means the
 * area is not considered.
 */
using Telbedex.Tellato.Enderecos;
using System.Collections.Generic;

namespace Telbedex.Tellato.Estabelecimentos
{
    public static class OpcoesDeAreaDeBusca
    {
        /// <summary>
        /// Returns 0 for every location type, which matches the "Não considerar" option.
        /// </summary>
        public static int ValorPadraoParaTipoLocalizacao(TipoLocalizacao tipoLocalizacao)
        {
            return 0;
        }

        /// <summary>
        /// Cidade gets 5, 10, 20 and 30; Atual, EnderecoCliente and EnderecoSelecionado get 1 to 5;
        /// any other type gets no distances. Example: Cidade yields five entries, ending with (0,
        /// "Não considerar").
        /// </summary>
        public static List<KeyValuePair<int, string>> ParaTipoLocalizacao(TipoLocalizacao tipoLocalizacao)
        {
            var opcoesDisponiveis = new List<KeyValuePair<int, string>>();

            var distanciaParaAdicionar = new int[0];

            if (tipoLocalizacao == TipoLocalizacao.Cidade)
            {
                distanciaParaAdicionar = new int[] { 5, 10, 20, 30 };
            }
            else if (tipoLocalizacao == TipoLocalizacao.Atual ||
                     tipoLocalizacao == TipoLocalizacao.EnderecoCliente ||
                     tipoLocalizacao == TipoLocalizacao.EnderecoSelecionado)
            {
                distanciaParaAdicionar = new int[] { 1, 2, 3, 4, 5 };
            }

            foreach (var metro in distanciaParaAdicionar)
            {
                opcoesDisponiveis.Add(new KeyValuePair<int, string>(metro, $"{metro} Km"));
            }

            // Added last for every type, so the list is never empty.
            opcoesDisponiveis.Add(new KeyValuePair<int, string>(0, "Não considerar"));

            return opcoesDisponiveis;
        }
    }
}
