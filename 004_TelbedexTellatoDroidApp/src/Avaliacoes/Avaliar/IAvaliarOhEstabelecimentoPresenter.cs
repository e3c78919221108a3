/*
 * Contract for a presenter that loads and saves an establishment rating and toggles a professional
 * favorite; only the favorite toggle returns a Task that callers can await.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Droid.App.Avaliacoes.Avaliar
{
    public interface IAvaliarOhEstabelecimentoPresenter
    {
        void RecuperarAhAvaliacaoDoEstabelecimento(int idDoEstabelecimento);
        void SalvarAvaliacaoDoEstabelecimento(string comentario, int numeroDeEstrelas);
        void ObterInformacoesParaAvaliacao(int idEstabelecimento, List<int> idsHorario);
        Task MarcarOuDesmarcarProfissionalFavorito(int idDoProfissional, bool ehFavorito, int position);
    }
}
