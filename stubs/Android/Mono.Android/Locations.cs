// Stand-in for Mono.Android's Android.Locations: the device's last known position is the one the
// host gives it.
namespace Android.Locations
{
    public class Location : Java.Lang.Object
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";

        /// <summary>Where the device is; null when it has no position.</summary>
        public static Location PosicaoDoDispositivo { get; set; } = new Location { Latitude = -23.5629, Longitude = -46.6544 };

        public Location GetLastKnownLocation(string provider) => PosicaoDoDispositivo;
    }
}
