namespace CybeTro.Capture.Core.Model
{
    /// <summary>
    /// RGB is 0, so a default-initialized field of this type reads as RGB.
    /// </summary>
    public enum EODeviceSupportedPixelTypes
    {
        RGB = 0,
        Gray = 1,
        BW = 2
    }
}
