/*
 * Covers name normalisation, SFTP uploads of base64 data-URI documents, thin wrappers around
 * microservice clients, and a cached list of trade-in devices with prices. The upload methods
 * split '#'-separated data URIs and take a file extension from each MIME type. They store each
 * file under a random 10-character name in ftpFolder and return the names joined with '/'.
 * getTradingDevices reads the cache first, rebuilds and stores the list for all categories only on
 * a miss, and filters by the requested category either way. All methods use the class's logger,
 * its cache manager cm and its SFTP connection settings.
 */
using CacheManager;
using FileLogger;
using IntegrationService.MsServices;
using System;
using System.Web;
using SelsaNor_ModelLayer;
using System.IO;
using System.Collections.Generic;
using BussinessLayer;
using System.Data;
using System.Linq;
using Renci.SshNet;
using Newtonsoft.Json;

namespace BussinessLayer.Channels
{
    public partial class blCellDe_Common : BussinessLayer.IChannel.ICellDe_Common
    {
        /// <summary>
        /// Gives a compact lowercase key. For example, "Galaxy S10+ (128 GB)" loses its spaces, "+"
        /// becomes "plus" and the parentheses are dropped, giving "galaxys10plus128gb". Other
        /// punctuation such as '.' is kept, and a null name throws.
        /// </summary>
        public string ReplaceAllSpecialChar(string name)
        {
            name = name.Replace("[", "")
                                 .Replace("]", "")
                                .Replace(" ", "")
                                 .Replace("_", "")
                                 .Replace("-", "")
                                 .Replace("+", "plus")
                                 .Replace("(", "")
                                 .Replace(")", "").ToLower();

            return name;
        }

        /// <summary>
        /// Passes straight through to the device master service, with no error handling here.
        /// </summary>
        public object GetPhoneModelAliases()
        {
            return new msDeviceMaster().GetPhoneModelAliases();
        }

        /// <summary>
        /// Builds the full file list from both image lists first, then uploads every file over a
        /// single SFTP connection.
        /// </summary>
        public string UploadtoSftpIdentity(string base64CustomerDocument, List<string> watermarkedImages, List<string> watermarkedImagePDF)
        {
            logger.LogMessage("blCellDe_Common, Method : UploadtoSftpPath :=============== Start===========", MessageType.Information);
            string DocumentFiles = "";

            List<FileUploadModel> files = new List<FileUploadModel>();

            if (watermarkedImages != null && watermarkedImages.Count > 0)
            {
                foreach (var watermarkedImage in watermarkedImages)
                {
                    // Removing "undefined" tokens and trailing '#' characters stops the split from
                    // producing an empty last segment. For example,
                    // "data:image/png;base64,AAA#data:image/jpeg;base64,BBB#" yields two segments.
                    foreach (var base64Img in watermarkedImage.Replace("undefined", "").TrimEnd('#').Split('#'))
                    {
                        // The extension is the MIME subtype: "data:image/png;base64,..." gives
                        // "png" and "data:application/pdf;base64,..." gives "pdf". This parsing
                        // happens before the try block, so a segment with no '/' before its first
                        // ';' throws to the caller before any connection is made.
                        string extension = base64Img.Split(';')[0].Split('/')[1];
                        string random_filename = Common.RandomString(10) + "." + extension;
                        FileUploadModel file = new FileUploadModel()
                        {
                            Filename = random_filename,
                            FileContent = base64Img
                        };
                        files.Add(file);
                    }
                }
            }

            // PDF entries are parsed the same way and go into the same folder as the images.
            if (watermarkedImagePDF != null && watermarkedImagePDF.Count > 0)
            {
                foreach (var watermarkedImage in watermarkedImagePDF)
                {
                    foreach (var base64Img in watermarkedImage.Replace("undefined", "").TrimEnd('#').Split('#'))
                    {
                        string extension = base64Img.Split(';')[0].Split('/')[1];
                        string random_filename = Common.RandomString(10) + "." + extension;
                        FileUploadModel file = new FileUploadModel()
                        {
                            Filename = random_filename,
                            FileContent = base64Img
                        };
                        files.Add(file);
                    }
                }
            }

            // If any step fails, the remaining files are not uploaded, but the names of files
            // already uploaded are still returned.
            using (SftpClient client = new SftpClient(ftp, ftpPort, ftpUserName, ftpPassword))
            {
                try
                {
                    client.Connect();

                    foreach (var file in files)
                    {
                        // Only the text after the first comma of the data URI is the base64
                        // payload that gets decoded.
                        byte[] byteArray = Convert.FromBase64String(file.FileContent.Split(',')[1]);
                        // The target folder is checked for each file and created if it is missing.
                        if (!client.Exists(ftpFolder))
                        {
                            client.CreateDirectory(ftpFolder);
                        }

                        using (MemoryStream stream = new MemoryStream(byteArray))
                        {
                            stream.Position = 0;

                            client.UploadFile(stream, ftpFolder + "/" + file.Filename);
                            // Each name is followed by '/', for example
                            // "a1b2c3d4e5.png/f6g7h8i9j0.pdf/". The result is an empty string when
                            // nothing was uploaded.
                            DocumentFiles += file.Filename + "/";
                        }
                        logger.LogMessage("blCellDe_Common, Method : UploadtoSftpPath :=============== File Upload ===========", MessageType.Debug);
                    }
                }
                catch (Exception e)
                {
                    // The error is logged and swallowed, so the caller only sees a shorter list of
                    // names.
                    logger.LogMessage("blCellDe_Common, Method : Exception " + e.Message.ToString(), MessageType.Error);
                    client.Disconnect();
                }
                finally
                {
                    client.Disconnect();
                    logger.LogMessage("blCellDe_Common, Method : UploadtoSftpPath :=============== END===========", MessageType.Information);
                }
            }

            return DocumentFiles;
        }

        /// <summary>
        /// Opens a new connection for each data URI, so one bad segment or failed upload is logged
        /// and skipped while the rest are still tried. A null argument throws on the first Replace
        /// call.
        /// </summary>
        public string UploadtoSftp(string base64CustomerDocument)
        {
            logger.LogMessage("blCellDe_Common, Method : UploadtoSftpPath :=============== Start===========", MessageType.Information);
            base64CustomerDocument = base64CustomerDocument.Replace("undefined", "");
            base64CustomerDocument = base64CustomerDocument.TrimEnd('#');
            var inputBase64Imgs = base64CustomerDocument.Split('#');
            string DocumentFiles = "";
            foreach (var base64Img in inputBase64Imgs)
            {
                using (SftpClient client = new SftpClient(ftp, ftpPort, ftpUserName, ftpPassword))
                {
                    try
                    {
                        // Unlike UploadtoSftpIdentity, parsing happens inside the try block, so a
                        // malformed segment only skips that segment.
                        string extension = base64Img.Split(';')[0].Split('/')[1];
                        string random_filename = Common.RandomString(10) + "." + extension;
                        client.Connect();
                        byte[] byteArray = Convert.FromBase64String(base64Img.Split(',')[1]);
                        if (!client.Exists(ftpFolder))
                        {
                            client.CreateDirectory(ftpFolder);
                        }

                        using (MemoryStream stream = new MemoryStream(byteArray))
                        {
                            stream.Position = 0;

                            client.UploadFile(stream, ftpFolder + "/" + random_filename);
                            DocumentFiles += random_filename + "/";
                        }
                        logger.LogMessage("blCellDe_Common, Method : UploadtoSftpPath :=============== File Upload ===========", MessageType.Debug);
                    }
                    catch (Exception e)
                    {
                        logger.LogMessage("blCellDe_Common, Method : Exception " + e.Message.ToString(), MessageType.Error);
                        // The finally block still disconnects and logs before the loop moves on.
                        continue;
                    }
                    finally
                    {
                        client.Disconnect();
                        logger.LogMessage("blCellDe_Common, Method : UploadtoSftpPath :=============== END===========", MessageType.Information);
                    }
                }
            }
            return DocumentFiles;
        }

        /// <summary>
        /// Any exception is swallowed without being logged and comes back as null.
        /// </summary>
        public SuccessStatus ManageSecretCode(SecretCodeModel obj)
        {
            try
            {
                return new msTransaction_MS().ManageSecretCode(obj);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Logs the exception message and returns null, so callers must check for null before
        /// reading the status.
        /// </summary>
        public SuccessStatus IsEmailRegistered(SecretCodeModel obj)
        {
            try
            {
                return new msTransaction_MS().IsEmailRegistered(obj);
            }
            catch (Exception ex)
            {
                logger.LogMessage("blCellDe_Common, Method: Post, Exception: " + ex.Message.ToString(), MessageType.Error);
                return null;
            }
        }

        /// <summary>
        /// A failure returns false, which callers cannot tell apart from a false result returned by
        /// the service.
        /// </summary>
        public bool ManageTradebility(Tradebility obj)
        {
            try
            {
                return new msEnterprisesConfiguration().ManageTradebility(obj);
            }
            catch (Exception ex)
            {
                logger.LogMessage("blCellDe_Common, Method: Post, Exception: " + ex.Message.ToString(), MessageType.Error);
                return false;
            }
        }

        /// <summary>
        /// Exceptions are swallowed without logging and come back as null.
        /// </summary>
        public object ResendPassword(UserModel obj)
        {
            try
            {
                return new msEnterprisesConfiguration().ResendPassword(obj);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// The service reply is deserialised as a JSON array of customers and the first element is
        /// used. An empty or null array gives a blank CustomerModel rather than null.
        /// Deserialisation errors are not caught here.
        /// </summary>
        public CustomerModel GetCustomerDetails(OrderDetails obj)
        {
            CustomerModel res = new CustomerModel();
            dynamic customers = new msTransaction_MS().GetCustomerName(obj);

            List<CustomerModel> customerModels = JsonConvert.DeserializeObject<List<CustomerModel>>(customers);
            if (customerModels != null && customerModels.Count > 0)
            {
                res = customerModels[0];
            }

            return res;
        }

        /// <summary>
        /// Passes straight through to the configuration service, with no error handling here.
        /// </summary>
        public List<TestToolTipModel> GetTestToolTip(TestToolTipModel obj)
        {
            return new msEnterprisesConfiguration().GetTestToolTip(obj);
        }

        public List<TradeInDevicePriceModel> getTradingDevices(TradingDevicesModel obj)
        {
            try
            {
                List<TradeInDevicePriceModel> _listDevices = new List<TradeInDevicePriceModel>();
                dynamic cachedDevices = null;
                try
                {
                    // A failed cache read is logged and treated as a cache miss.
                    cachedDevices = cm.Get<object>(CacheConstant.TradeInDevices);
                }
                catch (Exception ex)
                {
                    logger.LogMessage("blCellDe_Common, Method: getTradingDevices, Exception: " + ex.Message, MessageType.Error);
                }

                // The cache holds JSON text, so a stored empty array "[]" also counts as a miss
                // and forces a rebuild.
                if (cachedDevices == null || cachedDevices == "[]")
                {
                    List<TradingDevicesModel> tradingDevices = new msTransaction_MS().getTradingDevices(obj);
                    List<PhoneModel> phoneModels = GetAllPhoneModelList_AllCategory();
                    // Drops the phone model whose ID matches the configured zero-value device
                    // model ID.
                    phoneModels = phoneModels.Where(x => x.DeviceModelID != Convert.ToInt32(IntegrationService.Config.ZeroValueDeviceModelID)).ToList();
                    List<Price> _listPrice = GetPartnerPriceList(obj);

                    // Inner join on SKUID: a trading device with no matching phone model is
                    // dropped, and a SKU that matches several phone models gives one row per
                    // match. DeviceFullPrice takes the price row with the highest
                    // CatalogPartnerPricingID for that SKU, or the type's default if there is
                    // none. DeviceCategoryType holds the device type ID only for accessories and 0
                    // for everything else.
                    _listDevices = tradingDevices.Join(phoneModels, t => t.SKUID, f => f.SKUID, (t, f) => new TradeInDevicePriceModel()
                    {
                        TotalOrder = t.TotalOrder,
                        SKUID = t.SKUID,
                        DeviceCategoryID = t.DeviceCategoryID,
                        CreatedDate = t.CreatedDate,
                        DeviceModelID = f.DeviceModelID,
                        DeviceModel = f.DeviceModel,
                        DeviceVendor = f.DeviceVendor,
                        StorageCapacity = f.StorageCapacity,
                        ScreenSize = f.ScreenSize,
                        RAM = f.RAM,
                        HDD = f.HDD,
                        SSD = f.SSD,
                        FusionDrive = f.FusionDrive,
                        DeviceConnectionType = f.DeviceConnectionType,
                        DeviceCasing = f.DeviceCasing,
                        DeviceSize = f.DeviceSize,
                        DeviceManufactureYear = f.DeviceManufactureYear,
                        DeviceType = f.DeviceType,
                        DeviceAperture = f.DeviceAperture,
                        DeviceInfo = ReturnDeviceInfo_Slider(f),
                        MeasurementUnitType = f.MeasurementUnitType,
                        StandardisedFullName = f.StandardisedFullName,
                        DeviceModelFullName = f.DeviceModelFullName,
                        ProductType = f.ProductType,
                        DeviceCategoryType = f.DeviceCategoryID == (int)Enums.DeviceCategory.Accessories ? f.DeviceTypeID : 0,
                        DeviceFullPrice = _listPrice.Where(x => x.SKUID == t.SKUID)
                                                    .OrderByDescending(x => x.CatalogPartnerPricingID)
                                                    .ToList()
                                                    .Select(x => x.DeviceFullPrice)
                                                    .FirstOrDefault()
                    }).Distinct().ToList();

                    try
                    {
                        // The unfiltered list is cached under one fixed key, so a single entry
                        // serves every category. Later calls reuse these prices whatever obj
                        // holds, apart from the category filter. If storing fails, it is logged
                        // and the freshly built list is still returned.
                        cm.Set<IEnumerable<TradeInDevicePriceModel>>(CacheConstant.TradeInDevices, _listDevices);
                    }
                    catch (Exception ex)
                    {
                        logger.LogMessage("blCellDe_Common, Method: getTradingDevices, Exception: " + ex.Message, MessageType.Error);
                    }

                    // The category filter is applied after caching so the cache keeps every
                    // category.
                    _listDevices = _listDevices.Where(x => x.DeviceCategoryID == obj.DeviceCategoryID).ToList();
                    return _listDevices;
                }

                // The cached JSON is deserialised and filtered the same way as a freshly built
                // list.
                _listDevices = JsonConvert.DeserializeObject<List<TradeInDevicePriceModel>>(cachedDevices);
                _listDevices = _listDevices.Where(x => x.DeviceCategoryID == obj.DeviceCategoryID).ToList();
                return _listDevices;
            }
            catch (Exception ex)
            {
                // Any other failure, including one in the rebuild or in deserialising, is
                // swallowed without logging and returns null.
                return null;
            }
        }
    }
}
