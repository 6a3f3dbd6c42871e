using System;

namespace CybeTro.Capture.Core.Model
{
    /// <summary>
    /// Manual is 0, so an uninitialized field of this type reads as Manual.
    /// </summary>
    [Serializable]
    public enum EOTypeMode
    {
        Manual = 0,
        Classifier = 1
    }

}
