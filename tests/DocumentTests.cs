/*
 * Covers document generation and storage through the gateway: HTML to PDF, barcodes, SFTP uploads
 * of customer documents, condition images, labels, sale contracts and VAT forms, warehouse labels
 * and boxes, and PDF/image conversion. PdfText extracts text from each PDF with Ghostscript and
 * collapses whitespace, so phrases match regardless of layout. Uploaded files are read back
 * directly from the SFTP user's home folder. Each test draws its order numbers from its own random
 * range, so reruns and other tests rarely reuse the same file names.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;
using static BussinessLayer.Tests.Gateway;

namespace BussinessLayer.Tests
{
    public class DocumentTests
    {
        private const string SftpHome = "/home/gatewaysftp/";

        /// <summary>
        /// the text of a PDF, read with Ghostscript
        /// </summary>
        internal static string PdfText(byte[] pdf)
        {
            // gs reads its input from a path, so the bytes go to a temp file first.
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, pdf);
            // txtwrite with -o - writes the extracted text to stdout, and -q silences startup
            // messages. Redirecting stdout requires UseShellExecute to be false.
            using (Process gs = Process.Start(new ProcessStartInfo("gs", "-q -sDEVICE=txtwrite -o - " + file) { RedirectStandardOutput = true, UseShellExecute = false }))
            {
                // Reading stdout to the end before WaitForExit keeps gs from blocking on a full
                // pipe.
                string text = gs.StandardOutput.ReadToEnd();
                gs.WaitForExit();
                // Splitting on whitespace and rejoining with single spaces turns line breaks and
                // padding into one space; for example "Order\n  42" becomes "Order 42".
                return string.Join(" ", text.Split(new[] { ' ', '\t', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries));
            }
        }

        /// <summary>
        /// Decodes a base64 reply and fails the test unless the bytes start with the PDF header.
        /// </summary>
        private static byte[] Pdf(JToken base64)
        {
            byte[] pdf = Convert.FromBase64String((string)base64);
            Assert.Equal("%PDF", Encoding.ASCII.GetString(pdf, 0, 4));
            return pdf;
        }

        [Fact]
        public void HtmlBecomesAPdfAndDataABarcode()
        {
            Assert.Contains("Order 42", PdfText(Pdf(Call("/api/Common/ConvertHtmlStringPDF", new { htmlCode = "<h1>Order 42</h1>", _htmltopdfexePath = "/usr/bin/wkhtmltopdf", FullFilePath = "42.pdf" }))));
            byte[] first = Convert.FromBase64String((string)Call("/api/Common/BarcodeAsBytes", new { barcodeData = "12345", BarcodeTypeName = "Code128" }));
            byte[] second = Convert.FromBase64String((string)Call("/api/Common/BarcodeAsBytes", new { barcodeData = "67890", BarcodeTypeName = "Code128" }));
            // Barcodes are expected as GIF images, and different data must give different bytes.
            Assert.Equal("GIF", Encoding.ASCII.GetString(first, 0, 3));
            Assert.NotEqual(first, second);
        }

        [Fact]
        public void APdfToolThatWritesMuchToStderrStillGivesThePdf()
        {
            // The wrapper writes 200,000 characters to stderr and then execs the real converter.
            // The conversion must still finish and return the PDF despite that much stderr output.
            string tool = Path.GetTempFileName() + ".sh";
            File.WriteAllText(tool, "#!/bin/sh\nhead -c 200000 /dev/zero | tr '\\0' w >&2\nexec /usr/bin/wkhtmltopdf \"$@\"\n");
            // The script is passed as the converter path, so it must be executable.
            Process.Start("chmod", "+x " + tool).WaitForExit();
            Assert.Contains("Order 43", PdfText(Pdf(Call("/api/Common/ConvertHtmlStringPDF", new { htmlCode = "<h1>Order 43</h1>", _htmltopdfexePath = tool, FullFilePath = "43.pdf" }))));
        }

        [Fact]
        public void CustomerDocumentsAndImagesAreUploaded()
        {
            // The customer document is empty, and each image array holds one '#'-separated
            // data-URL list. The reply joins the saved names with '/' in order, with extensions
            // taken from the media subtypes: .png, .jpeg, .pdf.
            string names = (string)Call("/api/blCellDe_Common/UploadtoSftpIdentity", new { base64CustomerDocument = "", watermarkedImages = new[] { "data:image/png;base64,aGVsbG8=#data:image/jpeg;base64,d29ybGQ=#" }, watermarkedImagePDF = new[] { "data:application/pdf;base64,JVBERi0=#" } });
            string[] files = names.TrimEnd('/').Split('/');
            Assert.Equal(new[] { ".png", ".jpeg", ".pdf" }, files.Select(Path.GetExtension));
            // files[1] is the jpeg, the second entry of the image list.
            Assert.Equal("world", File.ReadAllText(SftpHome + "CustomerDocuments/" + files[1]));
            // With nothing to upload, the reply is an empty string rather than an error.
            Assert.Equal("", (string)Call("/api/blCellDe_Common/UploadtoSftpIdentity", new { base64CustomerDocument = "", watermarkedImages = new string[0], watermarkedImagePDF = new string[0] }));
            // This endpoint takes the raw list as its JSON string body, so the body is passed
            // already serialized. The file lands under ConditionImages.
            string image = ((string)Call("/api/blCellDe_Common/UploadCapturingconditionImagestoSftp", "\"data:image/jpeg;base64,c2NyYXRjaA==#\"")).TrimEnd('/');
            Assert.Equal("scratch", File.ReadAllText(SftpHome + "ConditionImages/" + image));
        }

        [Fact]
        public void AConditionImageWithoutAMediaTypeIsSkippedAndTheOthersUploaded()
        {
            // The first entry lacks a data: prefix and is skipped, so the reply should hold only
            // the second entry's name.
            string image = ((string)Call("/api/blCellDe_Common/UploadCapturingconditionImagestoSftp", "\"aGVsbG8=#data:image/jpeg;base64,ZGVudA==#\"")).TrimEnd('/');
            Assert.Equal("dent", File.ReadAllText(SftpHome + "ConditionImages/" + image));
        }

        [Fact]
        public void OrderLabelsAndAgreementsAreUploaded()
        {
            // A random ID between 20000 and 29999 keeps reruns from checking files left by earlier
            // runs. order+1 and order+2 serve the generated labels below.
            int order = new Random().Next(20000, 30000);
            // The three uploads store the same base64 content as OrderLabels/{id}.pdf,
            // InspectedLabels/{id}.pdf and OrderLabels/SaleAgreement_{id}.pdf.
            Assert.True((bool)Call("/api/blCellDe_Online/UploadtoSftp", new { base64LogisticLabel = "JVBERi0xLjQK", OrderDetailId = order, ftpFolder = "OrderLabels" }));
            Assert.True((bool)Call("/api/blCellDe_Online/UploadWarehouiseLabeltoSftp", new { base64LogisticLabel = "JVBERi0xLjQK", OrderDetailId = order }));
            Assert.True((bool)Call("/api/blCellDe_Online/UploadSalesAggrementtoSftp", new { base64LogisticLabel = "JVBERi0xLjQK", OrderDetailId = order }));
            Assert.True(File.Exists(SftpHome + "OrderLabels/" + order + ".pdf") && File.Exists(SftpHome + "InspectedLabels/" + order + ".pdf") && File.Exists(SftpHome + "OrderLabels/SaleAgreement_" + order + ".pdf"));
            // The label is rendered from customer, device and warehouse fields. The checks below
            // show that first and last name, and make, model and capacity, are each joined with
            // single spaces.
            Assert.True((bool)Call("/api/blCellDe_Online/SaveLabelPDF", new { obj = new { EnterprisePartnerID = 1, LanguageID = 1, FirstName = "Ola", LastName = "Nord", Address1 = "Storgata 1", City = "Oslo", PostCode = "0155", IMEI = "356938035643809", Make = "Apple", Model = "iPhone X", Capacity = "1 TB" }, OrderDetailId = order + 1, _WarehouseDetail = new { Warehouse = "Oslo warehouse", Address1 = "Lagerveien 10", City = "Oslo", PostCode = "0668" }, ftpFolder = "OrderLabels" }));
            string label = PdfText(File.ReadAllBytes(SftpHome + "OrderLabels/" + (order + 1) + ".pdf"));
            Assert.Contains("Ola Nord", label);
            Assert.Contains("Apple iPhone X 1 TB", label);
            Assert.Contains("Oslo warehouse Lagerveien 10", label);
            Assert.Contains("0668", label);
            // Warehouse labels land in InspectedLabels, the same folder
            // UploadWarehouiseLabeltoSftp writes to.
            Assert.True((bool)Call("/api/blCellDe_Online/SaveWarehouseLabelPDF", new { obj = new { OrderDetailID = order + 2, EnterprisePartnerID = 1, LanguageID = 1, IMEI = "352099001761481", DeviceModel = "Galaxy S9", DeviceLocation = "Shelf B", PhoneGrade = "B" }, OrderDetailId = order + 2 }));
            Assert.Contains("Shelf B", PdfText(File.ReadAllBytes(SftpHome + "InspectedLabels/" + (order + 2) + ".pdf")));
        }

        [Fact]
        public void TheSaleContractShowsTheSellerDeviceAndPrice()
        {
            int order = new Random().Next(30000, 40000);
            var seller = new { EnterprisePartnerID = 1, LanguageID = 1, FirstName = "Ola", LastName = "Nord", Capacity = "64 GB", IMEI = "356938035643809", Make = "Apple", Model = "iPhone X", CurrencySymbol = "EUR", QuotedPrice = "320", StoreID = 2, Store = "Oslo City" };
            // OrderDetailId is sent as a string here, while orderdetailsObj carries the number.
            Assert.True((bool)Call("/api/blCellDe_Online/DeviceSaleContract", new { obj = seller, orderdetailsObj = new { OrderDetailID = order }, OrderDetailId = order.ToString() }));
            string contract = PdfText(File.ReadAllBytes(SftpHome + "OrderLabels/SaleAgreement_" + order + ".pdf"));
            Assert.Contains("Seller Ola Nord", contract);
            Assert.Contains("Apple iPhone X 64 GB", contract);
            // The currency symbol is printed directly before the price, with no space.
            Assert.Contains("EUR320", contract);
            // The store is printed with its StoreID in parentheses.
            Assert.Contains("Oslo City (2)", contract);
            // Without LanguageID or IMEI, and with capacity "0 GB", the contract leaves the
            // capacity out and prints N/A for the IMEI before the serial number.
            var noCapacity = new { EnterprisePartnerID = 9, FirstName = "Eva", Capacity = "0 GB", Make = "Samsung", Model = "Galaxy S9", SerialNumber = "R58M" };
            Assert.True((bool)Call("/api/blCellDe_Online/DeviceSaleContract", new { obj = noCapacity, orderdetailsObj = new { OrderDetailID = order + 1 }, OrderDetailId = (order + 1).ToString() }));
            contract = PdfText(File.ReadAllBytes(SftpHome + "OrderLabels/SaleAgreement_" + (order + 1) + ".pdf"));
            Assert.Contains("Samsung Galaxy S9 IMEI N/A Serial number R58M", contract);
            // The angle brackets in the first name must appear literally in the PDF, not be
            // swallowed as markup.
            var marked = new { EnterprisePartnerID = 1, LanguageID = 1, FirstName = "Kari <K>", LastName = "Lund", Capacity = "1 TB", Make = "Apple", Model = "iPad Pro" };
            Assert.True((bool)Call("/api/blCellDe_Online/DeviceSaleContract", new { obj = marked, orderdetailsObj = new { OrderDetailID = order + 2 }, OrderDetailId = (order + 2).ToString() }));
            contract = PdfText(File.ReadAllBytes(SftpHome + "OrderLabels/SaleAgreement_" + (order + 2) + ".pdf"));
            Assert.Contains("Seller Kari <K> Lund", contract);
            Assert.Contains("Apple iPad Pro 1 TB", contract);
        }

        [Fact]
        public void WarehouseLabelsAndBoxes()
        {
            // A string body is sent unchanged, so the request is the bare JSON number 6. Label 6
            // must show its device's IMEI, and the unknown ID 999 gives IsSuccess false.
            JToken label = Call("/api/blSelsaNor_Warehouse/GetLabelInfo", "6");
            Assert.True((bool)label["IsSuccess"]);
            Assert.Contains("490154203237518", PdfText(Pdf(label["Label"])));
            Assert.False((bool)Call("/api/blSelsaNor_Warehouse/GetLabelInfo", "999")["IsSuccess"]);
            Assert.Equal("OSL-A-001", (string)Call("/api/blSelsaNor_Warehouse/GetBoxingDetails", new { WarehouseID = 1, Grade = "A" }).Single()["BoxName"]);
            // For an existing warehouse and grade, the existing box, ID 2, is returned instead of
            // a new one.
            Assert.Equal(2, (int)Call("/api/blSelsaNor_Warehouse/GetCreateWarehouseBoxNotExists", new { WarehouseID = 1, Grade = "B" })[0]["BoxID"]);
            // A fresh grade forces a new box, whose name follows W{WarehouseID}-{Grade}-{BoxID}.
            string grade = Unique("G");
            JToken created = Call("/api/blSelsaNor_Warehouse/GetCreateWarehouseBoxNotExists", new { WarehouseID = 2, Grade = grade })[0];
            Assert.Equal("Added", (string)created["Message"]);
            Assert.Equal("W2-" + grade + "-" + created["BoxID"], (string)created["BoxName"]);
        }

        [Fact]
        public void DeviceListsAndVatFormsArePdfs()
        {
            // The two rows carry different DeviceOS, IsErased and IsDiagnostic values. Both PDF
            // layouts must list each row's IMEI or serial number.
            var devices = new { deviceList = new[] { new { DeviceOS = "ios", IsErased = 1, IsDiagnostic = 1, IMEI1 = "356938035643809", SerialNumber = "F2LXK1ABCD12", DeviceName = "iPhone X", Storage = "64 GB", BatchManagementID = "BATCH-001" }, new { DeviceOS = "android", IsErased = 2, IsDiagnostic = 2, IMEI1 = "352099001761481", SerialNumber = "R58M12345", DeviceName = "Galaxy S9", Storage = "64 GB", BatchManagementID = "BATCH-001" } } };
            foreach (string method in new[] { "CreateWarehouse_xDetailPDF", "CreateWarehouse_x_liteDetailPDF" })
            {
                string text = PdfText(Pdf(Call("/api/blCellDe_Warehouse_x/" + method, devices)));
                Assert.Contains("356938035643809", text);
                Assert.Contains("R58M12345", text);
            }
            // The random order ID names the stored file VATForms/{OrderDetailID}.pdf.
            // GetVATFormPDF returns the PDF, and uploadVATFormPDF stores it.
            var vat = new { OrderDetailID = new Random().Next(30000, 40000).ToString(), FirstName = "Per", LastName = "Holm", IDnumber = "8001015009087", PlaceNumber = "12", Address1 = "Kirkeveien 5", City = "Bergen", PostalCode = "5003", DeviceFUllName = "Samsung Galaxy S9 64 GB", QuotedPrice = "250", Currency = "EUR", CreatedDate = "2026-12-01", PaymentGeneratedDate = "2026-12-09" };
            Assert.Contains("Customer: Per Holm", PdfText(Pdf(Call("/api/blSelsaNor_VATForm/GetVATFormPDF", vat))));
            Assert.True((bool)Call("/api/blSelsaNor_VATForm/uploadVATFormPDF", vat));
            Assert.Contains("Per Holm", PdfText(File.ReadAllBytes(SftpHome + "VATForms/" + vat.OrderDetailID + ".pdf")));
        }

        [Fact]
        public void APdfIsPreviewedAsAnImageAndAnImageBecomesAPdf()
        {
            string pdf = (string)Call("/api/Common/ConvertHtmlStringPDF", new { htmlCode = "<h1>Preview</h1>", _htmltopdfexePath = "/usr/bin/wkhtmltopdf", FullFilePath = "p.pdf" });
            string id = new Random().Next(40000, 50000).ToString();
            byte[] png = Convert.FromBase64String((string)Call("/api/blSelsaNor_Shipment/PDF2ImageConversion", new { pdfEncodedString = pdf, OrderDetailId = id }));
            // Bytes 1 to 3 of the standard PNG signature spell "PNG"; byte 0 is not a letter.
            Assert.Equal("PNG", Encoding.ASCII.GetString(png, 1, 3));
            string source = Path.GetTempFileName() + ".png", target = Path.GetTempFileName() + ".pdf";
            File.WriteAllBytes(source, png);
            // Both paths are file paths read and written by the gateway, so it must share this
            // machine's file system. The reply is ignored, and the written target is checked
            // instead.
            Call("/api/blCellDe_Common/ConvertImageToPdf", new { srcFilename = source, dstFilename = target });
            Assert.Equal("%PDF", Encoding.ASCII.GetString(File.ReadAllBytes(target), 0, 4));
        }
    }
}
