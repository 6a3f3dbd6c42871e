/*
 * Typed collection of EODeviceWebcam items with XML root WebcamDevices; the IList constructor
 * passes its argument straight to EntityObjectListBase.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    [Serializable()]
    [XmlRoot("WebcamDevices")]
    public class EODeviceWebcamList : EntityObjectListBase<EODeviceWebcam>
    {
        public EODeviceWebcamList()
        {
        }

        public EODeviceWebcamList(IList<EODeviceWebcam> list)
            : base(list)
        {
        }
    }
}
