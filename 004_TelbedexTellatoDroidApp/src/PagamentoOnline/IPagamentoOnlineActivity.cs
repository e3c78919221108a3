/*
 * Online-payment view contract: it receives the appointment's services and the saved cards,
 * toggles loading, shows messages and closes the screen, and reports either a completed payment
 * with its confirmation data or a processing error.
 */
using Telbedex.Tellato.Agendamentos.DTO;
using Telbedex.Tellato.PagamentoOnline.DTO;
using System.Collections.Generic;

namespace Telbedex.Tellato.Droid.App.PagamentoOnline
{
    interface IPagamentoOnlineActivity
    {
        void InserirServicosDoAgendamento(DadosParaPagamentoDeServicosDTO servicos);
        void InserirCartoes(List<CartaoDeCreditoDTO> cartoes);
        void AbrirLoad();
        void FecharLoad();        
        void MostrarMensagem(string msg);
        void PagamentoRealizado(DadosParaConfirmacaoDoPagamentoDTO dadosParaConfirmacaoDoPagamentoDTO);

        void FecharActivity();
        void ErroNoProcessamentoDoPagamento();
    }
}
