/*
 * User summary from the info call: the last service done and flags for services today, services
 * before today and a saved card.
 */
namespace Telbedex.Tellato.Usuario

{
	public class InformacoesDoUsuario
	{
	    public UltimoServicoRealizado UltimoServicoRealizado { get; set; }
	    public bool PossuiServicosNaDataAtual { get; set; }
        public bool PossuiServicosAnterioresADataAtual { get; set; }
        public bool PossuiCartaoCadastrado { get; set; }
	}
}
