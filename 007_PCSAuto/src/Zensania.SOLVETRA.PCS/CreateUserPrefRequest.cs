/*
 * Data-transfer classes for user preferences, serialized to JSON by Newtonsoft under the names
 * fixed in their JsonProperty attributes. Requests carry a Type and a Tags list. Create and update
 * also carry a Value, and update adds an Id. Responses report Success together with either an Id
 * or a Value.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Zensania.SOLVETRA.PCS
{
    public class CreateUserPreferenceRequest
    {
        [JsonProperty("Type")]
        public string Type { get; set; }

        [JsonProperty("Tags")]
        public List<string> Tags { get; set; }

        [JsonProperty("Value")]
        public string Value { get; set; }
    }

    public class GetUserPreferencesRequest
    {
        [JsonProperty("Type")]
        public string Type { get; set; }

        [JsonProperty("Tags")]
        public List<string> Tags { get; set; }
    }

    public class UpdateUserPreferenceRequest
    {
        [JsonProperty("Id")]
        public string Id { get; set; }

        [JsonProperty("Type")]
        public string Type { get; set; }

        [JsonProperty("Tags")]
        public List<string> Tags { get; set; }

        [JsonProperty("Value")]
        public string Value { get; set; }
    }

    public class PreferenceResponse
    {
        /// <summary>
        /// Starts as a failure with an empty Id instead of null, so a response built this way reads
        /// as unsuccessful until Success is set.
        /// </summary>
        public PreferenceResponse()
        {
            Success = false;
            Id = string.Empty;
        }

        public PreferenceResponse(bool success, string id)
        {
            Success = success;
            Id = id;
        }

        [JsonProperty("Success")]
        public bool Success { get; set; }

        [JsonProperty("Id")]
        public string Id { get; set; }
    }

    public class PreferenceValueResponse
    {
        /// <summary>
        /// Starts as a failure with an empty Value, so callers get an empty string rather than null
        /// when nothing was filled in.
        /// </summary>
        public PreferenceValueResponse()
        {
            Success = false;
            Value = string.Empty;
        }

        public PreferenceValueResponse(bool success, string value)
        {
            Success = success;
            Value = value;
        }

        [JsonProperty("Success")]
        public bool Success { get; set; }

        [JsonProperty("Value")]
        public string Value { get; set; }
    }
}
