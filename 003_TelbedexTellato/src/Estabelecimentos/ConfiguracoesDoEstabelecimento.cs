namespace Telbedex.Tellato.Estabelecimentos
{
    /// <summary>
    /// Flags that switch salon features in the app on or off.
    /// </summary>
    public class ConfiguracoesDoEstabelecimento
    {
        public bool PermiteAgendamentoHotsite { get; set; }
        public bool PermiteBuscaHotsite { get; set; }

        public bool PossuiPacotes { get; set; }

        public bool PossuiProgramaFidelidade { get; set; }


        /// <summary>
        /// Indica se o estabelecimento permite o cliente ver as avalições de outros clientes para o estabelecimento.
        /// </summary>
        public bool ExibeAvaliacoesEstabelecimento { get; set; }

        public bool PermiteAvaliarEstabelecimento { get; set; }

        public bool PermiteAvaliarProfissionais { get; set; }

        public bool PermiteExibicaoPrecoHotsite { get; set; }
    }
}
