/*
 * Sends the user's app feedback as a JSON POST to the "feedback" resource through Executar; the
 * response body is not read.
 */
using Flurl.Http;
using Telbedex.Tellato.Api;
using System.Threading.Tasks;

namespace Telbedex.Tellato.Feedback.Api
{
    public class FeedbackApiClient : BaseApiClient, IFeedbackApiClient
    {
        protected override string ResourceName
        {
            get { return "feedback"; }
        }

        #region Methods
        public async Task EnviarFeedbackDoAplicativo(FeedbackDoUsuario feedback)
        {
            await Executar(ResourceUrl.PostJsonAsync(feedback));
        }
        #endregion
    }
}
