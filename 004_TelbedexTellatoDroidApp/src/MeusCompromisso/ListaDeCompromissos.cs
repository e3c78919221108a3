using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using Telbedex.Tellato.Droid.App.MeusCompromisso.Detalhe;
using Telbedex.Tellato.Droid.Util;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso
{
    /// <summary>
    /// The rows of a tab of appointments: each shows the day, the service, the place and the
    /// status, and opens the appointment's details; the professional can be marked as favourite.
    /// </summary>
    internal static class ListaDeCompromissos
    {
        public static void Adicionar(Android.Support.V4.App.Fragment fragment, LinearLayout lista, IEnumerable<Agendamentos.Agendamento> agendamentos, bool atuais,
            Action<Telbedex.Tellato.Agendamentos.AgendamentoProfissional> favoritar, Action<Agendamentos.Agendamento> pagar)
        {
            foreach (var agendamento in agendamentos)
            {
                var servico = agendamento.Servicos[0];
                var linha = LayoutInflater.From(fragment.Context).Inflate(Resource.Layout.item_meus_compromissos, lista, false);
                linha.FindViewById<TextView>(Resource.Id.compromisso_data).Text = $"{agendamento.Data:dd/MM/yyyy HH:mm}";
                linha.FindViewById<TextView>(Resource.Id.compromisso_servico).Text = $"{servico.Nome} com {servico.Profissional?.Nome}";
                linha.FindViewById<TextView>(Resource.Id.compromisso_estabelecimento).Text = agendamento.Estabelecimento?.Nome;
                linha.FindViewById<TextView>(Resource.Id.compromisso_status).Text = servico.FoiPago ? Mensagens.PagamentoOnline.AgendamentoPagoPeloApp : servico.Status?.Descricao;

                var favorito = linha.FindViewById<CheckBox>(Resource.Id.compromisso_profissional_favorito);
                favorito.Checked = servico.Profissional?.Favorito == true;
                favorito.Click += (s, e) => favoritar(servico.Profissional);

                var botaoPagar = linha.FindViewById<Button>(Resource.Id.compromisso_pagar);
                botaoPagar.Visibility = atuais && !servico.FoiPago && (servico.Status?.Id == 3 || servico.Status?.Id == 4) ? ViewStates.Visible : ViewStates.Gone;
                botaoPagar.Click += (s, e) => pagar(agendamento);

                linha.Click += (s, e) =>
                {
                    var intent = new Intent(fragment.Context, typeof(MeusCompromissosDetalhesActivity));
                    NavigateApp.PutExtra(intent, "MeusCompromissosDetalhesActivity.agendamento", agendamento);
                    NavigateApp.PutExtra(intent, "MeusCompromissosDetalhesActivity.agendamentoEstabelecimento", agendamento.Estabelecimento);
                    NavigateApp.PutExtra(intent, "MeusCompromissosDetalhesActivity.servico", servico);
                    NavigateApp.PutExtra(intent, "MeusCompromissosDetalhesActivity.isActual", atuais ? "1" : "0");
                    NavigateApp.ToFragmentIntent(fragment, intent);
                };
                lista.AddView(linha);
            }
        }
    }
}
