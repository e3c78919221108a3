/*
 * Device platforms numbered implicitly from zero: iOS is 0 and Android is 1.
 */
namespace Telbedex.Tellato.Core
{
    public enum DevicePlatform
    {
        iOS,

        Android,
    }
}
