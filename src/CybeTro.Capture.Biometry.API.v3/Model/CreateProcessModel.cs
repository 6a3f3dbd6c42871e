/*
 * Data shapes for the biometry service: CreateProcessModel and Subject are serialized as the
 * create-process request, and Subject and ProcessResultModel also carry results back to callers.
 */
using Newtonsoft.Json;

namespace CybeTro.Capture.Biometry.API.v3.Model
{
    public class CreateProcessModel
    {
        /// <summary>
        /// Required.Always makes serialization throw when subject, or below it imagebase64, is
        /// null.
        /// </summary>
        [JsonProperty(Required = Required.Always)]
        public Subject subject { get; set; }
        [JsonProperty(Required = Required.Always)]
        public bool onlySelfie { get; set; }
        [JsonProperty(Required = Required.Always)]
        public string imagebase64 { get; set; }
    }

    public class Subject
    {
        [JsonProperty(Required = Required.Always)]
        public string Code { get; set; }
        [JsonProperty(Required = Required.Always)]
        public string Name { get; set; }

        /// <summary>
        /// AllowNull keeps Gender in the output, written as null when unset, without failing
        /// serialization.
        /// </summary>
        [JsonProperty(Required = Required.AllowNull)]
        public string Gender { get; set; }

        /// <summary>
        /// Left out of JSON; only GetSubjectInformation sets these two, to report a failure.
        /// </summary>
        [JsonIgnore]
        public string ErrorDescription { get; set; }
        [JsonIgnore]
        public string ErrorCode { get; set; }
    }

    public class ProcessResultModel
    {
        public string Id { get; set; }
        [JsonProperty(nameof(Error))]
        public ProcessResultError Error { get; set; }
    }
}
