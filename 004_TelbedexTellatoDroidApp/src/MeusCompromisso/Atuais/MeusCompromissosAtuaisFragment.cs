/*
 * The current-appointments tab: it builds the presenter that fetches upcoming appointments and
 * routes scroll and favourite requests to it. It opens online payment for a row, and shows the
 * empty state or closes its activity when the presenter asks.
 */
using Android.Content;
using Android.Support.V4.View;
using Telbedex.Tellato.Droid.Util;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso.Atuais
{
    /// <summary>
    /// The "Atuais" tab: the appointments still to come, a page at a time.
    /// </summary>
    public class MeusCompromissosAtuaisFragment : AbaDeCompromissos, IMeusCompromissosAtuaisFragment
    {
        private readonly ViewPager viewPager;
        private IMeusCompromissosAtuaisPresenter presenter;

        public MeusCompromissosAtuaisFragment(ViewPager viewPager) : base(true)
        {
            this.viewPager = viewPager;
        }

        protected override void IniciarPresenter()
        {
            // A new presenter each time, so paging starts at the first page.
            presenter = new MeusCompromissosAtuaisPresenter(this);
            presenter.RequisitarCompromissosAtuais();
        }

        protected override void Requisitar() => presenter.RequisitarCompromissosAtuais();

        protected override void Favoritar(Agendamentos.AgendamentoProfissional profissional) => presenter.ManterFavoritoDeProfissional(profissional);

        /// <summary>
        /// Opens the online payment of the appointment's day at its establishment.
        /// </summary>
        protected override void Pagar(Agendamentos.Agendamento agendamento)
        {
            var intent = new Intent(Activity, typeof(PagamentoOnline.PagamentoOnlineActivity));
            // The payment screen receives the establishment id as text and the appointment day as
            // yyyy-MM-dd, without the time.
            NavigateApp.PutExtra(intent, "MeusCompromissosActivity.Id_Estabelecimento", agendamento.Estabelecimento.Id.ToString());
            NavigateApp.PutExtra(intent, "MeusCompromissosActivity.Date", agendamento.Data.ToString("yyyy-MM-dd"));
            NavigateApp.ToFragmentIntent(this, intent);
        }

        public void ConstruirSemCompromissosAtuais()
        {
            ExibirVazio(Mensagens.MeusCompromissos.NenhumCompromissoAtualEncontrado, Mensagens.MeusCompromissos.MarcarUmNovoServicoEmCompromissoAtual);
        }

        /// <summary>
        /// Called by the presenter when no user is signed in, after the login message is shown.
        /// </summary>
        public void FecharActivity()
        {
            Activity.Finish();
        }
    }
}
