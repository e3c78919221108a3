/*
 * One-method contract that asks for more notifications to be loaded.
 */
namespace Telbedex.Tellato.Droid.App.Notificacoes
{
    public interface ICommunicator
    {
	    void CarregarMaisNotification();
    }
}
