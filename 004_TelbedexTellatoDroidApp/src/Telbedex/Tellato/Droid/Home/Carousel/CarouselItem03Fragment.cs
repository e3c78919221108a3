/*
 * Third page of the home carousel. It inflates carousel_item_03 without attaching it to the
 * container and sets the carousel_image_3_tesoura drawable on its image view; OnCreate adds
 * nothing to the base.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

namespace Telbedex.Tellato.Droid.Home.Carousel
{
    public class CarouselItem03Fragment : Android.Support.V4.App.Fragment
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.carousel_item_03, container, false);

            view
            .FindViewById<ImageView>(Resource.Id.carousel_image_3)
            .SetImageResource(Resource.Drawable.carousel_image_3_tesoura);

            return view;
        }
    }
}
