// Generated-style SOAP clients of the app's two web references (wsdl.exe shape), with only the
// members the app calls. No job reaches them; their services are not replaced.
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Lanvevio.com.uk.fenrorio
{
    [WebServiceBinding(Name = "jmsSoap", Namespace = "http://fenrorio.com.uk/")]
    public class jms : SoapHttpClientProtocol
    {
        public jms() { Url = "https://www.fenrorio.com.uk/jms.asmx"; }

        [SoapDocumentMethod("http://fenrorio.com.uk/doSTTcancel")]
        public string[] doSTTcancel(string id, string reason, string mode) =>
            (string[])Invoke("doSTTcancel", new object[] { id, reason, mode })[0];

        [SoapDocumentMethod("http://fenrorio.com.uk/doSTTcanceltest")]
        public string[] doSTTcanceltest(string id, string reason, string mode) =>
            (string[])Invoke("doSTTcanceltest", new object[] { id, reason, mode })[0];
    }
}

namespace Lanvevio.org.solnovik.goav8
{
    [WebServiceBinding(Name = "jmsSoap", Namespace = "http://solnovik.org/")]
    public class jms : SoapHttpClientProtocol
    {
        public jms() { Url = "https://goav8.solnovik.org/jms.asmx"; }

        [SoapDocumentMethod("http://solnovik.org/DownloadFile")]
        public byte[] DownloadFile(string id, string kind) =>
            (byte[])Invoke("DownloadFile", new object[] { id, kind })[0];

        [SoapDocumentMethod("http://solnovik.org/UploadFile")]
        public void UploadFile(byte[] f, string fileName) =>
            Invoke("UploadFile", new object[] { f, fileName });
    }
}
