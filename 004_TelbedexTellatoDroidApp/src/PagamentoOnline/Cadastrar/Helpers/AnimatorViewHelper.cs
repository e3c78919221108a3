/*
 * Animator listener that raises a CardView's elevation to 12 dp when the animation ends; the other
 * callbacks do nothing.
 */
using Android.Animation;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Telbedex.Tellato.Droid.App.PagamentoOnline.Cadastrar.Helpers
{
    internal class AnimatorViewHelper : Object, Animator.IAnimatorListener
    {
        CardView view;
        Context context;

        public AnimatorViewHelper(CardView view, Context context)
        {
            this.view = view;
            this.context = context;
        }

        public void OnAnimationCancel(Animator animation)
        {

        }

        public void OnAnimationEnd(Animator animation)
        {
            view.CardElevation = ConvertDpToPixel(12f, context);
        }

        public void OnAnimationRepeat(Animator animation)
        {

        }

        public void OnAnimationStart(Animator animation)
        {

        }

        /// <summary>
        /// Scales dp by the screen density relative to the 160 dpi baseline. For example, 12 dp on
        /// a 480 dpi screen gives 12 × 480 / 160 = 36 px.
        /// </summary>
        public static float ConvertDpToPixel(float dp, Context context)
        {
            DisplayMetrics metrics = context.Resources.DisplayMetrics;
            return dp * ((int)metrics.DensityDpi / (float)DisplayMetrics.DensityMedium);
        }
    }
}
