namespace Telbedex.Tellato.Enderecos
{
    /// <summary>
    /// The address text sent to geocoding for a chosen city or street.
    /// </summary>
    public static class TextoParaBuscaDeCoordenadas
    {
        public static string DeCidade(string cidade, string siglaUf)
        {
            return $"{cidade} - {siglaUf}";
        }

        public static string DeBairroOuLogradouro(string logradouro, string cidade, string siglaUf)
        {
            return $"{logradouro}, {cidade} - {siglaUf}";
        }
    }
}
