/*
 * ViaCep's answer for one postal code. The locator treats a set Erro flag as a failed lookup and
 * stops there.
 */
namespace Telbedex.Tellato.External
{
    internal class ViaCepResponse
    {
        public string CEP { get; set; }
        public string Logradouro { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string Localidade { get; set; }
        public string UF { get; set; }
        public bool Erro { get; set; }
        /// <summary>
        /// Joins the address parts into the text sent to geocoding. For example, "Rua A", "Centro",
        /// "Campinas" and "SP" give "Rua A, Centro, Campinas - SP". Null parts leave empty slots
        /// between the separators.
        /// </summary>
        public string DisplayName { get { return $"{Logradouro}, {Bairro}, {Localidade} - {UF}"; } }
    }
}
