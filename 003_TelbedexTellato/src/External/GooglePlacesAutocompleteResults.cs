/*
 * Top-level autocomplete response: a list of predictions, which the locator allows to be null,
 * plus the status text.
 */
using System.Collections.Generic;

namespace Telbedex.Tellato.External
{
    internal class GooglePlacesAutocompleteResults
    {
        public List<GooglePlacesAutocompleteResult> Predictions { get; set; }
        public string Status { get; set; }
    }
}
