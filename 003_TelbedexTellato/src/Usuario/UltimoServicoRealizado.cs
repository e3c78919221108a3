/*
 * The last service the user had done: the ids and names of the establishment, service and
 * professional, the establishment's address, and two hotsite permission flags.
 */
namespace Telbedex.Tellato.Usuario
{
	public class UltimoServicoRealizado
	{
		public int IdServicoEstabelecimento { get; set; }
		public int IdEstabelecimento { get; set; }
		public string NomeEstabelecimento { get; set; }
		public string NomeServico { get; set; }
        public string EnderecoEstabelecimento { get; set; }
        public int IdProfissionalEstabelecimento { get; set; }
        public string NomeProfissional { get; set; }
        public bool PermiteAgendamentoHotsite { get; set; }
        public bool PermiteBuscaHotsite { get; set; }
    }
}
