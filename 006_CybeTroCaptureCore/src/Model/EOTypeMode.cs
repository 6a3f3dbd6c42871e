using System;

namespace CybeTro.Capture.Core.Model
{
    /// <summary>
    /// Default is 0, so an uninitialized field of this type reads as Default.
    /// </summary>
    [Serializable]
    public enum EOTypeMode
    {
        Default = 0,
        ListItems = 1
    }

}
