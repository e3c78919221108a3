namespace Telbedex.Tellato.Agendamentos
{
	/// <summary>
	/// Informações do profissional que será realizado o serviço.
	/// </summary>
	public class AgendamentoProfissional
	{
		/// <summary>
		/// Identificador do profissional.
		/// </summary>
		/// <returns>The identifier profissional estabelecimento.</returns>
		public int IdProfissionalEstabelecimento { get; set; }

		/// <summary>
		/// Primeiro nome do profissional.
		/// </summary>
		/// <returns>The nome.</returns>
		public string Nome { get; set; }

		/// <summary>
		/// Endereço da imagem do profissional.
		/// </summary>
		/// <returns>The URL foto.</returns>
		public string UrlFoto { get; set; }

		/// <summary>
		/// Quantidado de recomendações/likes recebidas do profissional.
		/// </summary>
		/// <returns>The recomendacoes.</returns>
		public int Recomendacoes { get; set; }

		/// <summary>
		/// Indica se é um profissional favorito.
		/// </summary>
		/// <returns>The favorito.</returns>
		public bool Favorito { get; set; }
    }
}
