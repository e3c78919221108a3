/*
 * Sends a FeedbackDoUsuario from the app; the task carries no result.
 */
using System.Threading.Tasks;

namespace Telbedex.Tellato.Feedback.Api
{
    public interface IFeedbackApiClient
    {
        Task EnviarFeedbackDoAplicativo(FeedbackDoUsuario feedback);
    }
}
