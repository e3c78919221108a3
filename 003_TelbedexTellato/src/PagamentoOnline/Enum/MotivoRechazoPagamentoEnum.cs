/*
 * Payment refusal reasons with implicit values 0 to 4, in declaration order.
 */
using System;

namespace Telbedex.Tellato.PagamentoOnline.Enum
{
    public enum MotivoRechazoPagamentoEnum
    {
        acquirer,
        antifraud,
        internal_error,
        no_acquirer,
        acquirer_timeout
    }
}
