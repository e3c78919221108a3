/*
 * Shows each service to be paid as one row, with its name, date, establishment and price. The
 * original price and the discount percentage appear only when benefits are available and the
 * service has a discount. AddAll replaces all the data at once and redraws the list.
 */
namespace Telbedex.Tellato.Droid.App.PagamentoOnline
{
    using System.Collections.Generic;

    using Android.App;
    using Android.OS;
    using Android.Content;
    using Android.Widget;
    using Android.Views;
    using Android.Support.V7.Widget;

    using Telbedex.Tellato.Core.Helpers;
    using Util;
    using Telbedex.Tellato.Agendamentos.DTO;

    internal class PagamentoOnlineRecyclerAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// View type codes returned by GetItemViewType.
        /// </summary>
        static int SERVICO = 0;
        static int FOOTER = 1;

        private Context Context;
        private List<ServicoParaPagamentoDTO> Servicos;
        private DadosParaPagamentoDeServicosDTO ServicosDoAgendamentoApagar;
        private bool isLast;
        private bool BeneficiosDisponiveis;

        public PagamentoOnlineRecyclerAdapter(Context Context)
        {
            this.Context = Context;

            Servicos = new List<ServicoParaPagamentoDTO>();
        }

        /// <summary>
        /// Every row inflates the same item layout, whatever its view type, and gets a holder built
        /// with the current isLast value.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            Context = parent.Context;
            View ItemView;

            ItemView = LayoutInflater.From(Context).Inflate(Resource.Layout.item_list_pagamento_online, parent, false);

            return new PagamentoOnlineRecyclerHolder(ItemView, OnClickEvento, isLast);
        }

        /// <summary>
        /// Servicos and ServicosDoAgendamentoApagar.Servicos are the same list after AddAll, so one
        /// Posicao indexes both. For example, a service with a discount of 20 shows "20% OFF" next
        /// to its struck-through original price, and its discounted value as the price. The
        /// strike-through flag is only ever added; rows without a discount hide that label with
        /// Invisible, which keeps its space.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder ViewHolder, int Posicao)
        {
            var holder = ViewHolder as PagamentoOnlineRecyclerHolder;

            var Servico = Servicos[Posicao];
            holder.tv_pagamento_item_servico.Text = Servico.NomeServico;
            decimal Valor;

            if (!BeneficiosDisponiveis || Servico.PercentualDeDesconto <= 0)
            {
                holder.tv_pagamento_item_valor_anterior.Visibility = ViewStates.Invisible;
                holder.tv_pagamento_item_desconto_percentual.Visibility = ViewStates.Invisible;
                Valor = Servico.ValorOriginal;
            }
            else
            {
                holder.tv_pagamento_item_servico.Text = Servico.NomeServico;
                holder.tv_pagamento_item_valor_anterior.Text = Servico.ValorOriginal.Formatar(true);
                holder.tv_pagamento_item_desconto_percentual.Text = string.Format("{0}% OFF", Servico.PercentualDeDesconto);
                holder.tv_pagamento_item_valor_anterior.PaintFlags |= Android.Graphics.PaintFlags.StrikeThruText;
                holder.tv_pagamento_item_valor_anterior.Visibility = ViewStates.Visible;
                holder.tv_pagamento_item_desconto_percentual.Visibility = ViewStates.Visible;
                Valor = (decimal)Servico.ValorComDesconto;
            }

            holder.tv_pagamento_item_valor.Text = Valor.Formatar(true);
            holder.tv_pagamento_item_servico_date.Text = string.Format("{0:dd/MM} - {1}", Servico.Data, ServicosDoAgendamentoApagar.Servicos[Posicao].NomeEstabelecimento);
        }

        private void OnClickEvento(int position)
        {
        }

        /// <summary>
        /// Replaces the list wholesale and redraws every row; this adapter has no per-item insert.
        /// </summary>
        public void AddAll(DadosParaPagamentoDeServicosDTO ServicosDoAgendamentoApagar)
        {
            this.ServicosDoAgendamentoApagar = ServicosDoAgendamentoApagar;
            this.Servicos = ServicosDoAgendamentoApagar.Servicos;
            BeneficiosDisponiveis = ServicosDoAgendamentoApagar.BeneficiosDisponiveis;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Zero until AddAll runs, because the constructor starts with an empty list.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                return Servicos.Count;
            }
        }

        /// <summary>
        /// Only the last position is FOOTER; for example, with 3 services positions 0 and 1 give
        /// SERVICO and 2 gives FOOTER.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (position == (ItemCount - 1))
            {
                return FOOTER;
            }
            else
            {
                return SERVICO;
            }
        }
    }
}
