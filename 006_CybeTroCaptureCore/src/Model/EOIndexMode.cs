using System;

namespace CybeTro.Capture.Core.Model
{
  /// <summary>
  /// Indexors Info
  /// </summary>
  [Serializable]
  [Flags]
  public enum EOIndexMode
  {
    Default = 0X0,
    Source = 0X2,
    Type = 0X4,
    ListType = 0x8,
    UserLocation = 0x10,
    StationLocation = 0x20,
    Typism = 0x40,
    Barcode = 0x80,
    UniqueKey = 0x100,
    Money = 0x200,
    /// <summary>
    /// Biometric 0x210 is not a single bit: it equals Money | UserLocation.
    /// </summary>
    Biometric = 0x210
  }

}
