/*
 * Fetches one page of the user's notifications and hands it to the screen. Page 1 is the first
 * load, and only it shows the loading dialog, reports an empty list when the server counts no
 * records, zeroes the user's notification count after the items are inserted, and closes the
 * screen on failure. Other pages only append records or show the error.
 */
using System;
using System.Linq;
using Telbedex.Tellato.Notificacoes.Api;
using Telbedex.Tellato.Usuario.Api;

namespace Telbedex.Tellato.Droid.App.Notificacoes
{
    internal class ListarNotificacoesPresenter : IListarNotificacoesPresenter
    {
        private readonly IListarNotificacoesActivity view;

        public ListarNotificacoesPresenter(IListarNotificacoesActivity view)
        {
            this.view = view;
        }

        public async void ObterNotificacoesPorPagina(int pagina)
        {
            try
            {
                if (pagina == 1)
                    view.AbrirLoad();
                var notificacoes = await new NotificacoesApiClient().ObterNotificacoes(pagina);
                if (pagina == 1 && notificacoes.TotalRegistros == 0)
                    view.NenhumaNotificacaoEncontrada();
                // The list is inserted even when it is empty.
                view.InserirNotificacoes(notificacoes.Registros.ToList());
                if (pagina == 1)
                    await new UsuarioApiClient().ZerarQtdNotificacoes();
            }
            catch (Exception)
            {
                view.ExibirMensagem(Mensagens.ErroGenerico);
                if (pagina == 1)
                    view.FecharActivity();
            }
            finally
            {
                // Runs for every page, including pages past 1 that never opened the dialog.
                view.FecharLoad();
            }
        }
    }
}
