/*
 * Holds the address filter the user is building in one shared instance: a UF, a city, a CEP and a
 * street, kept in a private model and written only through the Definir and Limpar methods. The
 * getters never return null: UF and city fall back to the "Selecione" placeholder when unset, and
 * CEP and street fall back to an empty string. Choosing a different UF wipes the city, so a city
 * from the old UF never survives the switch.
 */
namespace Telbedex.Tellato.Enderecos
{
    using System;

    public sealed class BuscaDeEndereco
    {
        /// <summary>
        /// Single shared instance. The constructor is private, so all callers read and write the
        /// same selection.
        /// </summary>
        public static readonly BuscaDeEndereco Current = new BuscaDeEndereco();

        private readonly BuscaDeEnderecoModel model;

        /// <summary>
        /// Placeholder shown for an unset UF or city. InformouCidade also treats a city equal to
        /// this text as not informed.
        /// </summary>
        private const string textoParaInformacaoNaoSelecionada = "Selecione";

        private BuscaDeEndereco()
        {
            this.model = new BuscaDeEnderecoModel();
        }

        /// <summary>
        /// A UF object with a blank Sigla counts as unselected, so its Id is hidden and null is
        /// returned.
        /// </summary>
        public int? IdUf
        {
            get
            {
                if (this.model.Uf == null || string.IsNullOrWhiteSpace(this.model.Uf.Sigla))
                    return null;

                return this.model.Uf.Id;
            }
        }

        public string SiglaUf
        {
            get
            {
                if (this.model.Uf == null || string.IsNullOrWhiteSpace(this.model.Uf.Sigla))
                    return textoParaInformacaoNaoSelecionada;

                return this.model.Uf.Sigla;
            }
        }

        public string SiglaENomeUf
        {
            get
            {
                if (this.model.Uf == null || string.IsNullOrWhiteSpace(this.model.Uf.Sigla))
                    return textoParaInformacaoNaoSelecionada;

                // Sigla "SP" and Nome "São Paulo", for example, give "SP - São Paulo".
                return $"{SiglaUf} - {this.model.Uf.Nome}";
            }
        }

        public string Cidade
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.model.Cidade))
                    return textoParaInformacaoNaoSelecionada;

                return this.model.Cidade;
            }
        }

        /// <summary>
        /// False for blank text and for the placeholder in any letter case, such as "selecione".
        /// </summary>
        public bool InformouCidade => (!string.IsNullOrWhiteSpace(this.model.Cidade) && !this.model.Cidade.Equals(textoParaInformacaoNaoSelecionada, StringComparison.CurrentCultureIgnoreCase));

        public string CEP
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.model.CEP))
                    return string.Empty;

                return this.model.CEP;
            }
        }

        public string Logradouro
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.model.Logradouro))
                    return string.Empty;

                return this.model.Logradouro;
            }
        }

        public void DefinirLogradouro(string logradouro)
        {
            this.model.Logradouro = logradouro;
        }

        public void DefinirCEP(string cep)
        {
            this.model.CEP = cep;
        }

        public void LimparCEP()
        {
            this.model.CEP = string.Empty;
        }

        /// <summary>
        /// The comparison ignores case, so "sp" after "SP" changes nothing and keeps the city. Any
        /// other Sigla, or no UF yet, stores the new UF and clears the city.
        /// </summary>
        public void DefinirUF(Ufs.Uf uf)
        {
            if (!uf.Sigla.Equals(this.model.Uf?.Sigla, StringComparison.CurrentCultureIgnoreCase))
            {
                this.model.Uf = uf;
                this.model.Cidade = string.Empty;
            }
        }

        public void DefinirCidade(string cidade)
        {
            this.model.Cidade = cidade;
        }

        /// <summary>
        /// Raw values as set. The outer getters apply the fallbacks.
        /// </summary>
        private class BuscaDeEnderecoModel
        {
            public Ufs.Uf Uf { get; set; }

            public string Cidade { get; set; }

            public string CEP { get; set; }

            public string Logradouro { get; set; }
        }
    }
}
