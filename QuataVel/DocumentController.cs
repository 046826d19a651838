/*
 * Maps GET v2/document/{guid}/file to a FileResult built from the route's guid.
 */
using System.Web.Http;

namespace QuataVel
{
    public class DocumentController : ApiController
    {
        [HttpGet, Route("v2/document/{guid}/file")]
        public IHttpActionResult GetFile(string guid)
        {
            return new FileResult(guid);
        }
    }
}
