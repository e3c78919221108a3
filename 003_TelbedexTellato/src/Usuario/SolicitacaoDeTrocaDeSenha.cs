/*
 * PATCH body carrying the current password and the new one.
 */
namespace Telbedex.Tellato.Usuario
{
    public class SolicitacaoDeTrocaDeSenha
	{
        public string SenhaAtual { get; set; }
        public string NovaSenha { get; set; }
	}
}
