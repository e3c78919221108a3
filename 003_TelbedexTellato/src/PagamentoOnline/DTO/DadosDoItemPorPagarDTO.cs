namespace Telbedex.Tellato.PagamentoOnline.DTO
{
    /// <summary>
    /// One line item bound to a booking in the online payment.
    /// </summary>
    public class DadosDoItemPorPagarDTO
    {
        /// <summary>
        /// Campo que guarda o Id do Agendamento a ser vinculado no pagamento online;
        /// </summary>
        public int IdAgendamento { get; set; }

        /// <summary>
        /// Campo que guarda o Id serviço escolhido pelo cliente;
        /// </summary>
        public string IdServico { get; set; }

        /// <summary>
        /// Campo que guarda o nome do serviço escolhido pelo cliente;
        /// </summary>
        public string NomeServico { get; set; }

        /// <summary>
        /// Campo que guarda o preco do serviço escolhido pelo cliente;
        /// </summary>
        public decimal Preco { get; set; }

        /// <summary>
        /// Campo que guarda a quantidade de servicos escolhido pelo cliente;
        /// </summary>
        public int Quantidade { get; set; }

        /// <summary>
        /// Campo que indica se o item é um serviço ou não;
        /// </summary>
        public bool Servico { get; set; }
    }
}
