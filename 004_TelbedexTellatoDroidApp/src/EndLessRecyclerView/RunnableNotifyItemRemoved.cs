/*
 * Java `Runnable` that, when run on a handler's looper, reports to the adapter that the row at the
 * position captured at construction was removed.
 */
using Java.Lang;

namespace Telbedex.Tellato.Droid.App.EndLessRecyclerView
{
    public class RunnableNotifyItemRemoved : Object, IRunnable
    {
        private readonly INotifyItemRemoved _notify;
        private readonly int _position;

        public RunnableNotifyItemRemoved(INotifyItemRemoved notify, int position)
        {
            _notify = notify;
            _position = position;
        }

        public void Run()
        {
            _notify.CustomNotifyItemRemoved(_position);
        }
    }
}
