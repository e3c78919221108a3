/*
 * Keyboard action listener for one field of the card form. It first asks the shared Communicator
 * whether the field at its page position is valid. If it is, Next advances the pager and Done
 * submits the form, and either action consumes the event.
 */
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Java.Lang;

namespace Telbedex.Tellato.Droid.App.PagamentoOnline.Cadastrar.Helpers
{
    internal class OnEditorActionListenerHelper : Object, TextView.IOnEditorActionListener
    {
        private Communicator communicator;
        int position;

        public OnEditorActionListenerHelper(Communicator communicator, int position)
        {
            this.communicator = communicator;
            this.position = position;
        }

        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            // An invalid field returns false before any action runs, so Next and Done leave the
            // page unchanged and the event goes to default handling.
            if (ValidarEditText(position))
            {
                bool valueToReturn = false;
                if (actionId == ImeAction.Next)
                {
                    communicator.UpdateViewPager();
                    valueToReturn = true;
                }
                if (actionId == ImeAction.Done)
                {
                    communicator.Submit();
                    valueToReturn = true;
                }

                // Actions other than Next and Done stay false, so they are not consumed.
                return valueToReturn;
            }
            else
            {
                return false;
            }
        }

        private bool ValidarEditText(int position)
        {
            return communicator.ValidateEditText(position);
        }
    }
}
