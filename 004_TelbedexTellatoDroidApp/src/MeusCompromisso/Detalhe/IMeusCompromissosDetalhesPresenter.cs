/*
 * Appointment-details presenter contract: build an Uber URL from a name and optional coordinates,
 * notify an establishment that the client is late for a service date, favorite a professional and
 * load one appointment by id.
 */
using Telbedex.Tellato.Agendamentos;
using System;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso.Detalhe
{
    interface IMeusCompromissosDetalhesPresenter
    {        
        void ObterUrlDoUber(string nome, double? latitude, double? longitude, bool uberNaoInstalado);
        void NotificarOhEstabelecimentoSobreOhAtrasoDoCliente(DateTime dataDoAgendamentoDoServico, int idDoEstabelecimento);
        void FavoritarProfissional(int idProfissionalEstabelecimento, bool favorito);
        void ObterAgendamentoPorId(int id);
    }
}
