namespace Telbedex.Tellato.Servicos
{
    /// <summary>
    /// Days of the week on which the service can be booked; DetalheServicoEstabelecimento reads all
    /// seven flags to decide NaoDisponivelEmNenhumDia.
    /// </summary>
    public class DisponibilidadeServico
    {
        /// <summary>
        /// Obtém se o profissional toma serviços no domingo.
        /// </summary>
        /// <value>
        ///   <c>true</c> se [tem serviço no domingo]; se não, <c>false</c>.
        /// </value>
        public bool Domingo { get; set; }

        /// <summary>
        /// Obtém se o profissional toma serviços na segunda feira.
        /// </summary>
        /// <value>
        ///   <c>true</c> se [tem serviço na segunda feira]; se não, <c>false</c>.
        /// </value>
        public bool SegundaFeira { get; set; }

        /// <summary>
        /// Obtém se o profissional toma serviços na terça feira.
        /// </summary>
        /// <value>
        ///   <c>true</c> se [tem serviço na terça feira]; se não, <c>false</c>.
        /// </value>
        public bool TercaFeira { get; set; }

        /// <summary>
        /// Obtém se o profissional toma serviços na quarta feira.
        /// </summary>
        /// <value>
        ///   <c>true</c> se [tem serviço na quarta feira]; se não, <c>false</c>.
        /// </value>
        public bool QuartaFeira { get; set; }

        /// <summary>
        /// Obtém se o profissional toma serviços na quinta feira.
        /// </summary>
        /// <value>
        ///   <c>true</c> se [tem serviço na quinta feira]; se não, <c>false</c>.
        /// </value>
        public bool QuintaFeira { get; set; }

        /// <summary>
        /// Obtém se o profissional toma serviços na sexta feira.
        /// </summary>
        /// <value>
        ///   <c>true</c> se [tem serviço na sexta feira]; se não, <c>false</c>.
        /// </value>
        public bool SextaFeira { get; set; }

        /// <summary>
        /// Obtém se o profissional toma serviços no sabado.
        /// </summary>
        /// <value>
        ///   <c>true</c> se [tem serviço no sabado]; se não, <c>false</c>.
        /// </value>
        public bool Sabado { get; set; }
    }
}
