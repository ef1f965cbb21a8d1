/*
 * Holds a raw request and response body with the parsed FMIP fields; IsFmip and isLocked are bools
 * while fmip, result and Description are strings.
 */
namespace SelsaNor_ModelLayer
{
    public class FMIPModel
    {
        public string RequestBody { get; set; }
        public string ResponseBody { get; set; }
        public bool IsFmip { get; set; }
        public string fmip { get; set; }
        public string result { get; set; }
        public int status { get; set; }
        public bool isLocked { get; set; }
        public string Description { get; set; }
    }
}
