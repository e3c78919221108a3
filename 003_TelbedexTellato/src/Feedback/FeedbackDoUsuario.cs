/*
 * Feedback payload: the user's text and which app sent it.
 */
namespace Telbedex.Tellato.Feedback
{
    public class FeedbackDoUsuario
    {
        public string Texto { get; set; }

        public string App { get; set; }
    }
}
