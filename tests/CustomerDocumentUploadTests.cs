/*
 * Posts '#'-separated data-URL document lists to the gateway's UploadtoSftp endpoint. It reads the
 * stored files straight from the SFTP user's folder on local disk, so the tests need that folder
 * on the same host. The reply is a JSON string of '/'-joined file names in upload order, and each
 * extension follows the document's media subtype. A routing test expects GET to be refused with
 * 405, and methods the gateway does not expose to give 404.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Xunit;

namespace BussinessLayer.Tests
{
    public class CustomerDocumentUploadTests
    {
        private const string SftpFolder = "/home/gatewaysftp/CustomerDocuments";

        [Fact]
        public void ADocumentWithoutAMediaTypeIsSkippedAndTheOthersUploaded()
        {
            // The document list is itself a JSON string, so it is serialized once for the request
            // and the reply is deserialized once back to a plain string. The first entry has no
            // data: prefix, so only the second entry should produce a file.
            string reply = JsonConvert.DeserializeObject<string>(Gateway.Post("/api/blCellDe_Common/UploadtoSftp", JsonConvert.SerializeObject("aGVsbG8=#data:text/plain;base64,ZGVudA==#")));

            string[] names = reply.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            // Single() fails unless exactly one name came back, which shows the entry without a
            // media type was dropped rather than saved.
            Assert.EndsWith(".plain", names.Single());
            Assert.Equal("dent", File.ReadAllText(Path.Combine(SftpFolder, names[0])));
        }

        [Fact]
        public void BothDocumentsOfTheUploadLandInTheSftpUsersFolder()
        {
            byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 1, 2, 3 };
            byte[] pdf = System.Text.Encoding.ASCII.GetBytes("%PDF-1.4 identity document " + Guid.NewGuid());
            string documents = "data:image/png;base64," + Convert.ToBase64String(png) + "#data:application/pdf;base64," + Convert.ToBase64String(pdf) + "#";

            string reply = JsonConvert.DeserializeObject<string>(Gateway.Post("/api/blCellDe_Common/UploadtoSftp", JsonConvert.SerializeObject(documents)));

            string[] names = reply.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, names.Length);
            Assert.EndsWith(".png", names[0]);
            Assert.EndsWith(".pdf", names[1]);
            Assert.Equal(png, File.ReadAllBytes(Path.Combine(SftpFolder, names[0])));
            Assert.Equal(pdf, File.ReadAllBytes(Path.Combine(SftpFolder, names[1])));
        }

        [Fact]
        public void TheGatewayCallsOnlyTheDeclaredMethodsOfItsClassesAndOnlyByPost()
        {
            WebException get = Assert.Throws<WebException>(() => new WebClient().DownloadString(Gateway.Url + "/api/Common/Base64Encode"));
            Assert.Equal(HttpStatusCode.MethodNotAllowed, ((HttpWebResponse)get.Response).StatusCode);
            // One path names a class method the gateway does not expose, and the other names
            // GetType, which is inherited from object and not declared. Both must answer 404.
            foreach (string path in new[] { "/api/Crypto/EncryptString", "/api/blCellDe_Common/GetType" })
            {
                WebException missing = Assert.Throws<WebException>(() => Gateway.Post(path, "\"hello\""));
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)missing.Response).StatusCode);
            }
        }
    }
}
