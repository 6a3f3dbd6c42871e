namespace CybeTro.Capture.Core.Model
{
    /// <summary>
    /// Color is 0, so a default-initialized field of this type reads as Color.
    /// </summary>
    public enum EODeviceSupportedPixelTypes
    {
        Color = 0,
        Gray = 1,
        BW = 2
    }
}
