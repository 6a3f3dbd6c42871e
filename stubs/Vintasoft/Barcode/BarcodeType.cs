// Stand-in for Vintasoft.Barcode (barcode reading SDK): the BarcodeType flags. Each member stands for one
// symbology of CybeTro.Capture.Barcode.SDBarcodeFormat, named as BCReader.TranslateBarcodeFormat names it.
// The bit values are this stand-in's own: the caller's fixed scan mask (37225012) is laid onto the eight
// symbologies that the caller's SDBarcodeFormat notes mark as in use (bank slips ITF and Code128, QR,
// PDF417, DataMatrix, Code39, Codabar, EAN13); the others sit on the bits that mask leaves clear.
using System;

namespace Vintasoft.Barcode
{
    [Flags]
    public enum BarcodeType
    {
        None = 0,
        Aztec = 1 << 0,
        Code93 = 1 << 1,
        Codabar = 1 << 2,
        EAN8 = 1 << 3,
        Code39 = 1 << 4,
        Code128 = 1 << 5,
        MaxiCode = 1 << 6,
        RSS14 = 1 << 7,
        RSSExpanded = 1 << 8,
        DataMatrix = 1 << 9,
        UPCA = 1 << 10,
        UPCE = 1 << 11,
        UPCEANExtension = 1 << 12,
        MSI = 1 << 13,
        Plessey = 1 << 14,
        EAN13 = 1 << 19,
        Interleaved2of5 = 1 << 20,
        PDF417 = 1 << 21,
        QR = 1 << 25,
    }
}
