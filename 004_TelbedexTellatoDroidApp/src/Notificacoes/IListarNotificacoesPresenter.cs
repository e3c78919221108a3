/*
 * Notification presenter contract with one void fetch by page number.
 */
namespace Telbedex.Tellato.Droid.App.Notificacoes
{
    interface IListarNotificacoesPresenter
    {        
        void ObterNotificacoesPorPagina(int pagina);
    }
}
