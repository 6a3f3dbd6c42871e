// Stand-in for Vintasoft.Twain device capabilities: the capabilities of a stand-in scanner (see Device), each
// reading and setting the device's own setting. The stand-in has a serial number, pixel type, supported sizes,
// X resolution, image file format and noise filter; it has no automatic deskew, border detection, rotation,
// size, contrast or brightness, so Find answers null for those.
using System;
using System.Globalization;

namespace Vintasoft.Twain
{
    /// <summary>Capability ids. Both spellings the callers use name the same capability.</summary>
    public enum DeviceCapabilityId
    {
        CapSerialNumber,
        ICapPixelType,
        ICapSupportedSizes,
        ICapXResolution,
        ICapImageFileFormat,
        ICapNoiseFilter,
        ICapAutomaticDeskew,
        ICapAutomaticBorderDetection,
        ICapAutomaticRotate,
        ICapAutoSize,
        ICAP_CONTRAST,
        ICAP_BRIGHTNESS,
        ICAP_SUPPORTEDSIZES = ICapSupportedSizes,
        ICAP_AUTOMATICDESKEW = ICapAutomaticDeskew,
        ICAP_AUTOMATICBORDERDETECTION = ICapAutomaticBorderDetection,
        ICAP_AUTOSIZE = ICapAutoSize
    }

    public sealed class DeviceCapabilityCollection
    {
        private readonly Device _device;

        internal DeviceCapabilityCollection(Device device)
        {
            _device = device;
        }

        /// <summary>The capability, or null when the device does not have it.</summary>
        public DeviceCapability Find(DeviceCapabilityId id)
        {
            switch (id)
            {
                case DeviceCapabilityId.CapSerialNumber:
                    return new DeviceCapability(id, () => _device.SerialNumber, null);
                case DeviceCapabilityId.ICapPixelType:
                    return new DeviceCapability(id, () => _device.PixelType, value => _device.PixelType = ToEnum<PixelType>(value));
                case DeviceCapabilityId.ICapSupportedSizes:
                    return new DeviceCapability(id, () => _device.PageSize, value => _device.SetPageSize(ToEnum<PageSize>(value)));
                case DeviceCapabilityId.ICapXResolution:
                    return new DeviceCapability(id, () => _device.Resolution.Horizontal,
                        value => _device.Resolution = new Resolution(Convert.ToSingle(value, CultureInfo.InvariantCulture), _device.Resolution.Vertical));
                case DeviceCapabilityId.ICapImageFileFormat:
                    return new DeviceCapability(id, () => _device.ImageFileFormat, value => _device.SetImageFileFormat(ToEnum<ImageFileFormat>(value)));
                case DeviceCapabilityId.ICapNoiseFilter:
                    return new DeviceCapability(id, () => _device.NoiseFilter, value => _device.SetNoiseFilter(ToEnum<NoiseFilter>(value)));
                default:
                    return null;
            }
        }

        private static T ToEnum<T>(object value)
        {
            return (T)Enum.ToObject(typeof(T), Convert.ToInt32(value, CultureInfo.InvariantCulture));
        }
    }

    public sealed class DeviceCapability
    {
        private readonly DeviceCapabilityId _id;
        private readonly Func<object> _get;
        private readonly Action<object> _set;

        internal DeviceCapability(DeviceCapabilityId id, Func<object> get, Action<object> set)
        {
            _id = id;
            _get = get;
            _set = set;
        }

        public DeviceCapabilityValue GetValue()
        {
            return new DeviceCapabilityValue(_get());
        }

        public void SetValue(object value)
        {
            if (_set == null) throw new TwainDeviceCapabilityException(string.Format("Capability {0} is read-only.", _id));
            _set(value);
        }
    }

    /// <summary>A capability value: one value, or a list (the supported resolutions).</summary>
    public sealed class DeviceCapabilityValue
    {
        private readonly object _value;

        internal DeviceCapabilityValue(object value)
        {
            _value = value;
        }

        public string GetAsString()
        {
            return Convert.ToString(_value, CultureInfo.InvariantCulture);
        }

        public float[] GetAsFloatArray()
        {
            float[] values = _value as float[];
            return values != null ? (float[])values.Clone() : new[] { Convert.ToSingle(_value, CultureInfo.InvariantCulture) };
        }
    }
}
