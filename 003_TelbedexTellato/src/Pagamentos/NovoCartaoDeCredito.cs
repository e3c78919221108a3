using System;

namespace Telbedex.Tellato.Pagamentos
{
    /// <summary>
    /// Dados de cartão de credito.
    /// </summary>
    public class NovoCartaoDeCredito
    {
        /// <summary>
        /// Número cartão.
        /// </summary>
        /// <returns>The numero.</returns>
        public string Numero { get; set; }

        /// <summary>
        /// Mês de validade do cartão.
        /// </summary>
        /// <returns>The mes validade.</returns>
        public int MesValidade { get; set; }

        /// <summary>
        /// Ano de validade do cartão.
        /// </summary>
        /// <returns>The ano validade.</returns>
        public int AnoValidade { get; set; }

        /// <summary>
        /// Código de 3 dígitos do verso do cartão.
        /// </summary>
        /// <returns>The codigo verificacao.</returns>
        public string CodigoVerificacao { get; set; }

        /// <summary>
        /// Nome do titular do cartão.
        /// </summary>
        /// <returns>The titular.</returns>
        public string Titular { get; set; }

        /// <summary>
        /// Data de nascimento.
        /// </summary>
        /// <returns>The data nascimento.</returns>
        public DateTime DataNascimento { get; set; }

        /// <summary>
        /// CPF do cliente.
        /// </summary>
        /// <returns>The cpf.</returns>
        public string Cpf { get; set; }

        /// <summary>
        /// Se informado true, informa ao serviço que o cartão deverá ser armazenado para usos futuros.
        /// </summary>
        /// <returns>The cartao.</returns>
        public bool SalvarCartao { get; set; }
    }
}
