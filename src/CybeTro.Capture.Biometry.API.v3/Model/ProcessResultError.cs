/*
 * Carries the code and description of an error in a process result.
 */
namespace CybeTro.Capture.Biometry.API.v3.Model
{
    public class ProcessResultError
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
