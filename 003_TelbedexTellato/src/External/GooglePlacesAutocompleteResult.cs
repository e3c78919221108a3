/*
 * One autocomplete prediction; its Description is the text that gets geocoded.
 */
using Newtonsoft.Json;

namespace Telbedex.Tellato.External
{
    internal class GooglePlacesAutocompleteResult
    {
        public string Description { get; set; }
        [JsonProperty("place_id")]
        public string PlaceId { get; set; }
    }
}
