/*
 * Loads past appointments a page at a time through a PaginasDeCompromissos set for old
 * appointments. It reports to the view in the same four cases as the current tab: no further page,
 * none at all, rows to append, or the last rows. Unlike the current tab, a signed-out user only
 * gets the message and the screen stays open.
 */
using System;
using System.Linq;
using Telbedex.Tellato.Agendamentos;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso.Passados
{
    public class MeusCompromissosPassadosPresenter : IMeusCompromissosPassadosPresenter
    {
        private readonly IMeusCompromissosPassadosFragment view;
        private readonly PaginasDeCompromissos paginas = new PaginasDeCompromissos(true);

        public MeusCompromissosPassadosPresenter(IMeusCompromissosPassadosFragment view)
        {
            this.view = view;
        }

        public async void RequisitarCompromissosPassados()
        {
            if (!Usuario.Usuario.Logado)
            {
                view.ExibirMensagem(Mensagens.EfetueLoginParaVisualizarOCompromisso);
                return;
            }

            try
            {
                view.ExibirLoad();
                var pagina = await paginas.Proxima();
                if (pagina == null)
                    view.RemoverLoadingPaginador();
                else if (pagina.TotalRegistros == 0)
                    view.ConstruirSemCompromissosPassados();
                else
                {
                    view.DevolverAgendamentos(pagina.Registros.ToList(), pagina.TotalRegistros);
                    if (paginas.Terminou(pagina))
                        view.RemoverLoadingPaginador();
                }
            }
            catch (Exception)
            {
                view.ExibirMensagem(Mensagens.ErroGenerico);
            }
            finally
            {
                view.OcultarLoad();
            }
        }

        public async void ManterFavoritoDeProfissional(AgendamentoProfissional agendamentoProfissional)
        {
            try
            {
                // The professional's flag on the shown appointment changes only once the server
                // call succeeds; a failure shows the generic message.
                await PaginasDeCompromissos.AlternarFavorito(agendamentoProfissional);
            }
            catch (Exception)
            {
                view.ExibirMensagem(Mensagens.ErroGenerico);
            }
        }
    }
}
