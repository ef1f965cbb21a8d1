/*
 * Describes a device and where it is stored: capacity, grade, make, model, colour, test lists,
 * FMIP and stolen markers, a zero-value marker and location.
 */
namespace SelsaNor_ModelLayer
{
    public class LocationModel
    {
        public string Capacity { get; set; }
        public string Grade { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        public string Color { get; set; }
        public string FailedTest { get; set; }
        public string PassedTest { get; set; }
        public string FMIP { get; set; }
        public string Stolen { get; set; }
        /// <summary>
        /// GradeID is an int beside the text Grade, as the string DeviceLocationID sits beside
        /// DeviceLocation.
        /// </summary>
        public int GradeID { get; set; }
        public string DeviceLocationID { get; set; }
        public string DeviceLocation { get; set; }
        public string ZeroValue { get; set; }
        public int DeviceCategoryID { get; set; }
    }
}
