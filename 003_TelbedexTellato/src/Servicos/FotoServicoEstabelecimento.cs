namespace Telbedex.Tellato.Servicos
{
    /// <summary>
    /// Classe que representa uma foto de um serviço do estabelecimento.
    /// </summary>
    public class FotoServicoEstabelecimento
    {
        /// <summary>
        /// Informa a url de uma foto que compõe uma das vitrines de imagens do servico do estabelecimento.
        /// </summary>      
        public string Url { get; set; }
    }
}
