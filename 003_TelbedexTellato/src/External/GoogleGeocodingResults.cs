/*
 * Top-level geocoding response: the list of results plus the service's status text.
 */
using System.Collections.Generic;

namespace Telbedex.Tellato.External
{
    internal class GoogleGeocodingResults
    {
        public List<GoogleGeocodingResult> Results { get; set; }
        public string Status { get; set; }
    }
}
