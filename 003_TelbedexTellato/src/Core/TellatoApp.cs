using Telbedex.Tellato.Core.Interfaces;

namespace Telbedex.Tellato.Core
{
    /// <summary>
    /// The platform's services, set by the app at start.
    /// </summary>
    public static class TellatoApp
    {
        public static ISettingsStorage SettingsStorage { get; set; }

        public static IDimensaoBaseService DimensaoBaseService { get; set; }

        public static IBroadcastService BroadcastService { get; set; }
    }
}
