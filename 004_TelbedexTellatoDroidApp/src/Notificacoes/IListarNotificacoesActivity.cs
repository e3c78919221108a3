/*
 * Notification-list view contract: loading toggles, messages, adding Notificacao items, an empty
 * state and closing the screen.
 */
using Telbedex.Tellato.Notificacoes;
using System.Collections.Generic;

namespace Telbedex.Tellato.Droid.App.Notificacoes
{
    interface IListarNotificacoesActivity
    {        
		void FecharLoad();
		void ExibirMensagem(string message);
		void AbrirLoad();
        void InserirNotificacoes(List<Notificacao> items);
	    void NenhumaNotificacaoEncontrada();
        void FecharActivity();
    }
}
