/*
 * Service-info presenter contract with one void load by establishment-service id.
 */
namespace Telbedex.Tellato.Droid.App.MeusCompromisso.InformacoesServico
{
    public interface IInformacoesServicoPresenter
    {
        void ObterInformacoesDoServico(int idServicoEstabelecimento);
    }
}
