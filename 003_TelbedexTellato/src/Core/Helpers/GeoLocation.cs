/*
 * Stores a point in radians and measures great-circle distance with the spherical law of cosines,
 * scaled by a mean Earth radius in kilometres.
 */
using System;

namespace Telbedex.Tellato.Core.Helpers
{
    /// <summary>
    /// A point on the Earth; distances between points are great-circle distances in kilometres.
    /// </summary>
    public class GeoLocation
    {
        private const double RaioDaTerraEmKm = 6371.01;

        private readonly double latitudeEmRadianos;
        private readonly double longitudeEmRadianos;

        private GeoLocation(double latitudeEmRadianos, double longitudeEmRadianos)
        {
            this.latitudeEmRadianos = latitudeEmRadianos;
            this.longitudeEmRadianos = longitudeEmRadianos;
        }

        public static GeoLocation FromDegrees(double latitude, double longitude)
        {
            // Converts degrees to radians; for example, 90 becomes π/2 ≈ 1.5708.
            return new GeoLocation(latitude * Math.PI / 180, longitude * Math.PI / 180);
        }

        public double DistanceTo(GeoLocation location)
        {
            var cosseno = Math.Sin(latitudeEmRadianos) * Math.Sin(location.latitudeEmRadianos) +
                          Math.Cos(latitudeEmRadianos) * Math.Cos(location.latitudeEmRadianos) * Math.Cos(longitudeEmRadianos - location.longitudeEmRadianos);
            // Rounding can push the cosine slightly past ±1, where Math.Acos returns NaN. Clamping
            // keeps the result finite, so identical points give 0 km.
            return Math.Acos(Math.Min(1, Math.Max(-1, cosseno))) * RaioDaTerraEmKm;
        }
    }
}
