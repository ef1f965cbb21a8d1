/*
 * Pairs a list of makes with the raw request and response bodies of a model lookup, kept as text.
 */
using System.Collections.Generic;
using SelsaNor_ModelLayer;

namespace ModelsLayer
{
    public class GetModelResponse
    {
        public List<Make> makes { get; set; }
        public string requestBody { get; set; }
        public string responseBody { get; set; }
    }
}
