using System;
using System.Linq;
using System.Threading.Tasks;
using Telbedex.Tellato.Agendamentos;
using Telbedex.Tellato.Agendamentos.Api;
using Telbedex.Tellato.Profissionais.Api;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso
{
    /// <summary>
    /// The pages of the user's current or past appointments, requested one after the other, and
    /// the favourite mark of their professionals.
    /// </summary>
    internal class PaginasDeCompromissos
    {
        private const int QuantidadeDeRegistros = 10;

        private readonly bool antigos;
        private readonly IAgendamentosApiClient agendamentosApiClient = new AgendamentosApiClient();
        private int pagina = 1;
        private int recebidos;
        private int? total;

        public PaginasDeCompromissos(bool antigos)
        {
            this.antigos = antigos;
        }

        /// <summary>
        /// The next page, or null when every appointment was already received.
        /// </summary>
        public async Task<PaginaDeAgendamentos> Proxima()
        {
            if (total.HasValue && recebidos >= total)
                return null;
            var resultado = await agendamentosApiClient.ObterAgendamentos(new RequisicaoPaginada { Pagina = pagina, QuantidadeDeRegistros = QuantidadeDeRegistros }, antigos);
            pagina++;
            recebidos += resultado.Registros.Count();
            total = resultado.TotalRegistros;
            return resultado;
        }

        public bool Terminou(PaginaDeAgendamentos pagina) => recebidos >= pagina.TotalRegistros;

        public static async Task AlternarFavorito(AgendamentoProfissional profissional)
        {
            await new ProfissionaisApiClient().MarcarOuDesmarcarComoFavorito(profissional.IdProfissionalEstabelecimento, !profissional.Favorito);
            profissional.Favorito = !profissional.Favorito;
        }
    }
}
