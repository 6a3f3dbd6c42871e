// Stand-in for Vintasoft.Barcode (barcode reading SDK): the directions the reader scans an image in.
using System;

namespace Vintasoft.Barcode
{
    [Flags]
    public enum ScanDirection
    {
        Horizontal = 1,
        Vertical = 2,
    }
}
