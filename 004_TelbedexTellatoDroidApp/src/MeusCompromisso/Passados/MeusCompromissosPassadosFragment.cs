/*
 * The past-appointments tab: it builds the presenter for appointments that are over, forwards
 * paging and favourite requests to it, and shows the past-specific empty text. It keeps the base's
 * empty payment action, and its rows hide the pay button because the tab is not current.
 */
namespace Telbedex.Tellato.Droid.App.MeusCompromisso.Passados
{
    /// <summary>
    /// The "Passados" tab: the appointments that are over, a page at a time.
    /// </summary>
    public class MeusCompromissosPassadosFragment : AbaDeCompromissos, IMeusCompromissosPassadosFragment
    {
        private IMeusCompromissosPassadosPresenter presenter;

        public MeusCompromissosPassadosFragment() : base(false)
        {
        }

        protected override void IniciarPresenter()
        {
            presenter = new MeusCompromissosPassadosPresenter(this);
            presenter.RequisitarCompromissosPassados();
        }

        protected override void Requisitar() => presenter.RequisitarCompromissosPassados();

        protected override void Favoritar(Agendamentos.AgendamentoProfissional profissional) => presenter.ManterFavoritoDeProfissional(profissional);

        public void ConstruirSemCompromissosPassados()
        {
            ExibirVazio(Mensagens.MeusCompromissos.NenhumCompromissoPassadoEncontrado, Mensagens.MeusCompromissos.MarcarUmNovoServicoEmCompromissoPassado);
        }
    }
}
