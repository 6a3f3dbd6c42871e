using System;

namespace CybeTro.Capture.Data
{
    /// <summary>
    /// Lotes listados no relatório, pela etapa em que estão.
    /// </summary>
    [Flags]
    public enum ReportDataFilters
    {
        None = 0,
        Pending = 1,
        Protocoling = 2,
        Archived = 4,
        Failed = 8,
        All = Pending | Protocoling | Archived | Failed
    }
}
