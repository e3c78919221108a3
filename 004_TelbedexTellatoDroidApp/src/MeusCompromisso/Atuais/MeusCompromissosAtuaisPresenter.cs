/*
 * Loads the current appointments a page at a time through a PaginasDeCompromissos set for
 * appointments that are not past. It tells the view which of four outcomes applies: no more pages,
 * no appointments at all, rows to append, or rows that were the last. A signed-out user gets a
 * message and the activity is closed. Failures show a generic message, and the load dialog is
 * dismissed on every path that reaches the try.
 */
using System;
using System.Linq;
using Telbedex.Tellato.Agendamentos;

namespace Telbedex.Tellato.Droid.App.MeusCompromisso.Atuais
{
    public class MeusCompromissosAtuaisPresenter : IMeusCompromissosAtuaisPresenter
    {
        private readonly IMeusCompromissosAtuaisFragment view;
        private readonly PaginasDeCompromissos paginas = new PaginasDeCompromissos(false);

        public MeusCompromissosAtuaisPresenter(IMeusCompromissosAtuaisFragment view)
        {
            this.view = view;
        }

        public async void RequisitarCompromissosAtuais()
        {
            if (!Usuario.Usuario.Logado)
            {
                view.ExibirMensagem(Mensagens.EfetueLoginParaVisualizarOCompromisso);
                view.FecharActivity();
                return;
            }

            try
            {
                view.ExibirLoad();
                var pagina = await paginas.Proxima();
                // Example with 23 appointments: pages of 10, 10 and 3 arrive. After the third,
                // Terminou sees 23 received and removes the loading row, and a later scroll gets
                // null from Proxima.
                if (pagina == null)
                    view.RemoverLoadingPaginador();
                else if (pagina.TotalRegistros == 0)
                    view.ConstruirSemCompromissosAtuais();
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
                await PaginasDeCompromissos.AlternarFavorito(agendamentoProfissional);
            }
            catch (Exception)
            {
                view.ExibirMensagem(Mensagens.ErroGenerico);
            }
        }
    }
}
