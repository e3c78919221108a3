// Stand-in for Google Play services' map view (Xamarin.GooglePlayServices.Maps), outside code: the
// map is not drawn; it records where it was centred and its markers, which the device's screen shows.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }

    [Register("com/google/android/gms/maps/MapView")]
    public class MapView : Android.Views.View
    {
        private readonly GoogleMap mapa = new GoogleMap();

        public MapView(Context context) : base(context) { }
        public MapView(Context context, Android.Util.IAttributeSet attrs) : base(context) { }

        public void OnCreate(Bundle savedInstanceState) { }

        public void GetMapAsync(IOnMapReadyCallback callback) => new Handler().Post(() => callback.OnMapReady(mapa));

        public override string TextoParaExibir() => mapa.Centro == null ? "" :
            $"map at {mapa.Centro}{string.Concat(mapa.Marcadores.Select(m => $", marker {m.Titulo} at {m.Posicao}"))}";
    }

    public class GoogleMap : Java.Lang.Object
    {
        internal LatLng Centro { get; private set; }
        internal List<MarkerOptions> Marcadores { get; } = new List<MarkerOptions>();

        public void MoveCamera(CameraUpdate update) => Centro = update.Centro;

        /// <summary>
        /// In this stub the method returns nothing, whereas the Maps API returns the added Marker.
        /// </summary>
        public void AddMarker(MarkerOptions options) => Marcadores.Add(options);
    }

    public class CameraUpdate : Java.Lang.Object
    {
        internal LatLng Centro { get; set; }
    }

    public static class CameraUpdateFactory
    {
        /// <summary>
        /// The zoom is dropped in this stub, whereas the Maps API also sets the camera's zoom
        /// level.
        /// </summary>
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate { Centro = latLng };
    }
}

namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; }
        public double Longitude { get; }
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0},{1}", Latitude, Longitude);
    }

    public class MarkerOptions : Java.Lang.Object
    {
        internal LatLng Posicao { get; private set; }
        internal string Titulo { get; private set; }

        public MarkerOptions SetPosition(LatLng position) { Posicao = position; return this; }

        public MarkerOptions SetTitle(string title) { Titulo = title; return this; }
    }
}
