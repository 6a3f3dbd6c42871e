/*
 * Defines a serializable flags enum of index modes where each member is one bit, so modes combine
 * with bitwise OR.
 */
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
    /// <summary>
    /// Zero, so it stands for no mode set.
    /// </summary>
    Default = 0X0,
    SourceCode = 0X2,
    TypeCode = 0X4,
    TypeListBox = 0x8,
    LocationCode = 0x10,
    StationLocation = 0x20,
    Ignore = 0x40,
    Barcode = 0x80,
    UniqueKey = 0x100,
    Money = 0x200,
    Biometric = 0x400
  }

}
