/*
 * Holds the text views of one payment row. The isLast flag chooses between two sets of views: the
 * discount percentage and the two total labels, or the service, price, date and container views.
 * Properties the chosen branch does not look up stay null.
 */
namespace Telbedex.Tellato.Droid.App.PagamentoOnline
{
    using System;

    using Android.App;
    using Android.OS;
    using Android.Widget;
    using Android.Views;
    using Android.Support.V7.Widget;

    using Util;
    using Telbedex.Tellato.Core.Helpers;

    internal class PagamentoOnlineRecyclerHolder : RecyclerView.ViewHolder
    {
        public TextView tv_pagamento_item_servico { get; private set; }
        public TextView tv_pagamento_item_valor_anterior { get; private set; }
        public TextView tv_pagamento_item_desconto_percentual { get; private set; }
        public TextView tv_pagamento_item_servico_date { get; private set; }
        public TextView tv_pagamento_item_valor { get; private set; }
        public RelativeLayout rl_conteiner { get; private set; }
        public TextView tv_pagamento_monto_pagar_anterior { get; private set; }
        public TextView tv_pagamento_monto_pagar { get; private set; }

        /// <summary>
        /// FindViewById returns null for an id the inflated layout does not contain, so callers
        /// must use only the properties the chosen branch fills.
        /// </summary>
        public PagamentoOnlineRecyclerHolder(View itemView, Action<int> onClick, bool isLast) : base(itemView)
        {
            if (isLast)
            {
                tv_pagamento_item_desconto_percentual = itemView.FindViewById<TextView>(Resource.Id.tv_pagamento_item_desconto_percentual);
                tv_pagamento_monto_pagar_anterior = itemView.FindViewById<TextView>(Resource.Id.tv_pagamento_monto_pagar_anterior);
                tv_pagamento_monto_pagar = itemView.FindViewById<TextView>(Resource.Id.tv_pagamento_monto_pagar);
            }
            else
            {
                tv_pagamento_item_desconto_percentual = itemView.FindViewById<TextView>(Resource.Id.tv_pagamento_item_desconto_percentual);
                tv_pagamento_item_servico = itemView.FindViewById<TextView>(Resource.Id.tv_pagamento_item_servico);
                tv_pagamento_item_valor_anterior = itemView.FindViewById<TextView>(Resource.Id.tv_pagamento_item_valor_anterior);
                tv_pagamento_item_servico_date = itemView.FindViewById<TextView>(Resource.Id.tv_pagamento_item_servico_date);
                tv_pagamento_item_valor = itemView.FindViewById<TextView>(Resource.Id.tv_pagamento_item_valor);
                rl_conteiner = itemView.FindViewById<RelativeLayout>(Resource.Id.rl_conteiner);
            }
        }
    }
}
