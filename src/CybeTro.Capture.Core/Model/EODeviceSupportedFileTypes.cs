/*
 * TIF and TIFF are separate members with distinct values, 1 and 2.
 */
namespace CybeTro.Capture.Core.Model
{
      public enum EODeviceSupportedFileTypes
    {
        JPG = 0,
        TIF = 1,
        TIFF = 2,
        PDF = 3,
        PNG = 4
    }
}
