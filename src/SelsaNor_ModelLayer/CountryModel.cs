/*
 * Pairs a country id, held as a string, with the country name.
 */
namespace SelsaNor_ModelLayer
{
    public class CountryModel
    {
        public string CountryID { get; set; }
        public string Country { get; set; }
    }
}
