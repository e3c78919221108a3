using Android.App;
using Telbedex.Tellato.Core.Interfaces;

namespace Telbedex.Tellato.Droid.Code.Core
{
    /// <summary>
    /// Photos are asked for in the width of the device's screen.
    /// </summary>
    public class DimensaoBaseService : IDimensaoBaseService
    {
        public int ObterValor()
        {
            return Application.Context.Resources.DisplayMetrics.WidthPixels;
        }
    }
}
