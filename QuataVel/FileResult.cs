/*
 * Serves a generated request file from App_Data/requests as an HTTP response body. The constructor
 * finds the file named exactly after the guid with an allowed extension, opens it and settles its
 * MIME type. ExecuteAsync later wraps that open stream in a 200 response. If no allowed file
 * matches, construction throws UnsupportedOutputType.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Hosting;
using System.Web.Http;

namespace QuataVel
{
    public class FileResult : IHttpActionResult
    {
        private readonly string guid;
        // MIME Content Type
        private readonly string contentType;
        private FileStream returnFileStream;

        public FileResult(string guid, string contentType = null)
        {
            this.guid = guid;
            this.contentType = contentType;
            string requestDir = HostingEnvironment.MapPath("~/App_Data/requests");
            bool foundAllowedType = false;
            // The wildcard can also match names with extra dots, such as guid.a.pdf, so the next
            // check keeps only names that are exactly guid plus one extension.
            foreach (string file in Directory.EnumerateFiles(requestDir, this.guid + ".*"))
            {
                var extension = Path.GetExtension(file);
                if (!string.Equals(Path.GetFileName(file), this.guid + extension, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                if (QuataVel.FileExtension.fileExtension.Contains(extension))
                {
                    // If several allowed files match, the last one enumerated sets the stream and
                    // the content type.
                    foundAllowedType = true;
                    returnFileStream = File.OpenRead(file);
                    // A caller-supplied contentType overrides the type mapped from the extension.
                    this.contentType = contentType ?? MimeMapping.GetMimeMapping(Path.GetExtension(file));
                }
            }
            if (foundAllowedType == false)
            {
                throw new UnsupportedOutputType($"The /v2/document/{{guid}}/file endpoint does not support image output types (.jpg, .png, .svg, .eps, .bmp, .gif).\n For bitmap output, use the /v2/document/{{guid}} endpoint to retrieve the the generated Document object, where the encoded data of the generated report is in the Pages entry (each page is generated as its own document) in the response.");
            }
        }

        public Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
        {
            return Task.Run(() =>
            {
                HttpResponseMessage response = new HttpResponseMessage(HttpStatusCode.OK);
                // The StreamContent takes over the stream and disposes it when the response is
                // disposed.
                response.Content = new StreamContent(returnFileStream);
                response.Content.Headers.ContentType = new MediaTypeHeaderValue(contentType);
                return response;
            }, cancellationToken);
        }
    }

    /// <summary>
    /// Thrown by the FileResult constructor when no file with an allowed extension exists for the
    /// guid.
    /// </summary>
    public class UnsupportedOutputType : Exception
    {
        public UnsupportedOutputType(string message) : base(message) { }
    }
}
