/*
 * Adapts the appointment pages to rows with a loading footer. Each data row is wired once when
 * created, and its taps look up the appointment at the row's current position, so recycled rows
 * act on what they show. The tab's callbacks handle favourite and payment taps. A tap on the row
 * itself opens the details screen with the appointment, its establishment, its first service and a
 * flag for current or past.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Agendamentos.Enums;
using Telbedex.Tellato.Droid.App.MeusCompromisso.Detalhe;
using Telbedex.Tellato.Droid.Util;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso
{
    /// <summary>
    /// The rows of a tab of appointments, a page at a time with a loading row at the end: each
    /// shows the day, the service, the place and the status, and opens the appointment's details;
    /// the professional can be marked as favourite.
    /// </summary>
    internal class ListaDeCompromissos : EndlessRecyclerViewAdapter<Agendamentos.Agendamento, ListaDeCompromissos.Linha, ListaDeCompromissos.Linha>
    {
        private readonly Android.Support.V4.App.Fragment fragment;
        private readonly bool atuais;
        private readonly Action<Agendamentos.AgendamentoProfissional> favoritar;
        private readonly Action<Agendamentos.Agendamento> pagar;

        public ListaDeCompromissos(Android.Support.V4.App.Fragment fragment, bool atuais,
            Action<Agendamentos.AgendamentoProfissional> favoritar, Action<Agendamentos.Agendamento> pagar)
            : base(new List<Agendamentos.Agendamento>(), fragment.Context)
        {
            this.fragment = fragment;
            this.atuais = atuais;
            this.favoritar = favoritar;
            this.pagar = pagar;
        }

        public override Linha OnCreateFooterViewHolder(ViewGroup parent, Linha reusableFooterHolder)
        {
            // The footer is reused when the base hands one back; otherwise it is inflated from the
            // shared pager layout.
            return reusableFooterHolder ?? new Linha(inflater.Inflate(Resource.Layout.favoritos_lugares_paginador, parent, false));
        }

        public override void OnBindFooterViewHolder(Linha holder, int position)
        {
            holder.ItemView.FindViewById<TextView>(Resource.Id.favoritos_lugares_textview_loading).Text = "Por favor, aguarde...";
        }

        /// <summary>
        /// The row's taps are wired once and act on the appointment the row shows when tapped.
        /// </summary>
        public override Linha OnCreateDataViewHolder(ViewGroup parent, int viewType)
        {
            var holder = new Linha(inflater.Inflate(Resource.Layout.item_meus_compromissos, parent, false));
            var linha = holder.ItemView;
            // Only the first service's professional is favourited, the same one the checkbox shows
            // when bound.
            linha.FindViewById<CheckBox>(Resource.Id.compromisso_profissional_favorito).Click += (s, e) => favoritar(data[holder.AdapterPosition].Servicos[0].Profissional);
            linha.FindViewById<Button>(Resource.Id.compromisso_pagar).Click += (s, e) => pagar(data[holder.AdapterPosition]);
            linha.Click += (s, e) => Abrir(data[holder.AdapterPosition]);
            return holder;
        }

        private void Abrir(Agendamentos.Agendamento agendamento)
        {
            var servico = agendamento.Servicos[0];
            var intent = new Intent(fragment.Context, typeof(MeusCompromissosDetalhesActivity));
            NavigateApp.PutExtra(intent, "MeusCompromissosDetalhesActivity.agendamento", agendamento);
            NavigateApp.PutExtra(intent, "MeusCompromissosDetalhesActivity.agendamentoEstabelecimento", agendamento.Estabelecimento);
            NavigateApp.PutExtra(intent, "MeusCompromissosDetalhesActivity.servico", servico);
            // The flag travels as the text 1 or 0, not as a boolean.
            NavigateApp.PutExtra(intent, "MeusCompromissosDetalhesActivity.isActual", atuais ? "1" : "0");
            NavigateApp.ToFragmentIntent(fragment, intent);
        }

        public override void OnBindDataViewHolder(Linha holder, int position)
        {
            var agendamento = data[position];
            // Every row shows only the first service of its appointment.
            var servico = agendamento.Servicos[0];
            var linha = holder.ItemView;
            // Shows the day and time as day/month/year hour:minute in 24-hour form.
            linha.FindViewById<TextView>(Resource.Id.compromisso_data).Text = $"{agendamento.Data:dd/MM/yyyy HH:mm}";
            linha.FindViewById<TextView>(Resource.Id.compromisso_servico).Text = $"{servico.Nome} com {servico.Profissional?.Nome}";
            linha.FindViewById<TextView>(Resource.Id.compromisso_estabelecimento).Text = agendamento.Estabelecimento?.Nome;
            // A service paid in the app shows that fact instead of its status description.
            linha.FindViewById<TextView>(Resource.Id.compromisso_status).Text = servico.FoiPago ? Mensagens.PagamentoOnline.AgendamentoPagoPeloApp : servico.Status?.Descricao;

            linha.FindViewById<CheckBox>(Resource.Id.compromisso_profissional_favorito).Checked = servico.Profissional?.Favorito == true;
            // The pay button appears only in the current tab, for an unpaid service that awaits
            // the establishment's confirmation or is confirmed. Any other status, a missing status
            // or the past tab hides it.
            linha.FindViewById<Button>(Resource.Id.compromisso_pagar).Visibility =
                atuais && !servico.FoiPago && (servico.Status?.Id == (int)AgendamentoStatusEnum.AguardandoConfirmacaoEstabelecimento || servico.Status?.Id == (int)AgendamentoStatusEnum.Confirmado) ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// One holder type serves both data rows and the loading footer.
        /// </summary>
        public class Linha : RecyclerView.ViewHolder
        {
            public Linha(View itemView) : base(itemView)
            {
            }
        }
    }
}
