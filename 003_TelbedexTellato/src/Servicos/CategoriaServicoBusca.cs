namespace Telbedex.Tellato.Servicos
{
    /// <summary>
    /// Classe que representa as categorias de serviços para a tela de agendamento.
    /// </summary>
    public class CategoriaServicoBusca
    {
        /// <summary>
        /// Informa o código da categoria.
        /// </summary>      
        public int Id { get; set; }

        /// <summary>
        /// Informa o nome da categoria.
        /// </summary>      
        public string Nome { get; set; }

        /// <summary>
        /// Informa o ícone da categoria.
        /// </summary>
        public string Icone { get; set; }

        /// <summary>
        /// Informa a Url do ícone da categoria.
        /// </summary>
        public string UrlIcone { get; set; }
    }
}
