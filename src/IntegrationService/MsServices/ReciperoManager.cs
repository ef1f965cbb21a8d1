/*
 * Sends a partner's IMEI to the Recipero service for an FMIP check or a model lookup. Each call
 * copies the exact request JSON and the raw reply onto the returned model, so the model carries
 * both texts alongside the parsed result.
 */
using ModelsLayer;
using Newtonsoft.Json;
using SelsaNor_ModelLayer;

namespace IntegrationService.MsServices
{
    /// <summary>
    /// calls Recipero for a partner: the FMIP / lost-stolen check of a device and the makes and models of an IMEI
    /// </summary>
    public class ReciperoManager : BaseServices
    {
        /// <summary>
        /// Sent in every request body beside the IMEI.
        /// </summary>
        private readonly int EnterprisePartnerID;

        public ReciperoManager(int EnterprisePartnerID) : base(Config.ReciperoURL + "/api/Recipero/")
        {
            this.EnterprisePartnerID = EnterprisePartnerID;
        }

        public FMIPModel CheckFMIP(string IMEI)
        {
            // Serializing the same anonymous shape that Post sends gives identical text, such as
            // {"EnterprisePartnerID":3,"IMEI":"123"}.
            string requestBody = JsonConvert.SerializeObject(new { EnterprisePartnerID, IMEI });
            string responseBody = Post("CheckFMIP", new { EnterprisePartnerID, IMEI });
            FMIPModel result = JsonConvert.DeserializeObject<FMIPModel>(responseBody);
            // The raw texts are set after deserializing, so they overwrite any same-named values
            // in the reply.
            result.RequestBody = requestBody;
            result.ResponseBody = responseBody;
            return result;
        }

        public GetModelResponse GetAllModels(string IMEI)
        {
            string requestBody = JsonConvert.SerializeObject(new { EnterprisePartnerID, IMEI });
            string responseBody = Post("GetAllModels", new { EnterprisePartnerID, IMEI });
            GetModelResponse result = JsonConvert.DeserializeObject<GetModelResponse>(responseBody);
            // Same pattern as CheckFMIP, using GetModelResponse's lower-case fields.
            result.requestBody = requestBody;
            result.responseBody = responseBody;
            return result;
        }
    }
}
