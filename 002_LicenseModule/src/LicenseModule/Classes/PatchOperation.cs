using Newtonsoft.Json;

namespace LicenseModule.Classes
{
    /// <summary>
    /// One operation of a JSON Patch request body (op, path, value).
    /// </summary>
    public class PatchOperation<TOperation, TPath, TValue>
    {
        [JsonProperty("op")]
        public TOperation Operation { get; }

        [JsonProperty("path")]
        public TPath Path { get; }

        [JsonProperty("value")]
        public TValue Value { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchOperation{TOperation, TPath, TValue}"/> class.
        /// </summary>
        public PatchOperation(TOperation operation, TPath path, TValue value)
        {
            Operation = operation;
            Path = path;
            Value = value;
        }
    }
}
