/*
 * Page-change listener for the card form pager. When a page is selected, it reports progress to
 * the Communicator and moves input focus to that page's field. Pages 0 to 3 hold the card number,
 * expiry date, holder and CVV, and set the progress bar to 25, 50, 75 and 100. Page 4 leaves
 * progress unchanged and makes no field focusable. The adapter's edit fields are read directly, so
 * they must already exist when a page is selected.
 */
using Android.Support.V4.View;
using Java.Lang;

namespace Telbedex.Tellato.Droid.App.PagamentoOnline.Cadastrar.Helpers
{
    internal class PageChangeListenerHelper : Object, ViewPager.IOnPageChangeListener
    {
        private Communicator communicator;
        private PagerAdapterHelper adapter;

        public PageChangeListenerHelper(Communicator communicator, PagerAdapterHelper adapter)
        {
            this.communicator = communicator;
            this.adapter = adapter;
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {

        }

        public void OnPageScrollStateChanged(int state)
        {

        }

        /// <summary>
        /// Each field page adds a quarter to the progress. Any position outside 0 to 4 matches no
        /// case and does nothing.
        /// </summary>
        public void OnPageSelected(int position)
        {
            switch (position)
            {
                case 0:
                    {
                        communicator.UpdateProgressBar(25);
                        AtribuirFocusable(position);
                        break;
                    }

                case 1:
                    {
                        communicator.UpdateProgressBar(50);
                        AtribuirFocusable(position);
                        break;
                    }

                case 2:
                    {
                        communicator.UpdateProgressBar(75);
                        AtribuirFocusable(position);
                        break;
                    }

                case 3:
                    {
                        communicator.UpdateProgressBar(100);
                        AtribuirFocusable(position);
                        break;
                    }

                // Page 4 has no field, so progress stays at the last value set, for example 100
                // after the CVV page.
                case 4:
                    {
                        AtribuirFocusable(position);
                        break;
                    }
            }
        }

        /// <summary>
        /// Only the current page's field is made focusable in touch mode and given focus. The other
        /// three are set non-focusable, so focus cannot move to a field on a page that is off
        /// screen.
        /// </summary>
        private void AtribuirFocusable(int position)
        {
            switch (position)
            {
                case 0:
                    {
                        // Setting FocusableInTouchMode to true also makes an Android view
                        // focusable. This lets a field take focus again after an earlier page
                        // change turned its focus off.
                        adapter.InputEditCardNumber.FocusableInTouchMode = true;
                        adapter.InputEditExpiredDate.Focusable = false;
                        adapter.InputEditCardHolder.Focusable = false;
                        adapter.InputEditCvvCode.Focusable = false;
                        adapter.InputEditCardNumber.RequestFocus();
                        break;
                    }

                case 1:
                    {
                        adapter.InputEditCardNumber.Focusable = false;
                        adapter.InputEditExpiredDate.FocusableInTouchMode = true;
                        adapter.InputEditCardHolder.Focusable = false;
                        adapter.InputEditCvvCode.Focusable = false;
                        adapter.InputEditExpiredDate.RequestFocus();
                        break;
                    }

                case 2:
                    {
                        adapter.InputEditCardNumber.Focusable = false;
                        adapter.InputEditExpiredDate.Focusable = false;
                        adapter.InputEditCardHolder.FocusableInTouchMode = true;
                        adapter.InputEditCvvCode.Focusable = false;
                        adapter.InputEditCardHolder.RequestFocus();
                        break;
                    }

                case 3:
                    {
                        adapter.InputEditCardNumber.Focusable = false;
                        adapter.InputEditExpiredDate.Focusable = false;
                        adapter.InputEditCardHolder.Focusable = false;
                        adapter.InputEditCvvCode.FocusableInTouchMode = true;
                        adapter.InputEditCvvCode.RequestFocus();
                        break;
                    }

                // RequestFocus is not called here, because none of the four fields can hold focus
                // on this page.
                case 4:
                    {
                        adapter.InputEditCardNumber.Focusable = false;
                        adapter.InputEditExpiredDate.Focusable = false;
                        adapter.InputEditCardHolder.Focusable = false;
                        adapter.InputEditCvvCode.Focusable = false;
                        break;
                    }
            }
        }
    }
}
