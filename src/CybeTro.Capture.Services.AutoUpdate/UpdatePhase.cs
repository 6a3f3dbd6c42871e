/*
 * Phases of an update run as reported to pipe listeners; the numeric value becomes the S= field of
 * each status message (Download gives S=2), so renumbering changes what listeners receive.
 */
using System.Diagnostics.CodeAnalysis;

namespace CybeTro.Capture.Services.AutoUpdate
{
    public enum UpdatePhase
    {
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "none", Justification = "Enumeration for external app.")]
        None = 0,
        Checking = 1,
        Download = 2,
        Extraction = 3,
        Installation = 4,
        Failure = 5,
        Done = 6,
    }
}
