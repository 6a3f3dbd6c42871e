/*
 * Auto is 0, so a default-initialized field of this type reads as Auto.
 */
namespace CybeTro.Capture.Core.Model
{
      public enum EODeviceSupportedSourceTypes
    {
        Auto = 0,
        Flatbed = 1,
        FeederSimplex = 2,
        FeederDuplex = 3
    }
}
