/*
 * Serves stored images by numeric id. GetImage parses the id, reads the image row through
 * OnlineService and streams its bytes with the stored content type. A non-numeric id, a missing
 * row or a row without content all produce 404.
 */
using System.IO;
using System.Web.Http;
using Zennenex.POS.Online.Api.Dtos;
using Zennenex.POS.Online.Lorviro.Models;
using Zennenex.POS.Online.Lorviro.Services;

namespace Zennenex.POS.Online.Api.Controllers.V1
{
    /// <summary>
    /// /api/v1/resource
    /// </summary>
    [RoutePrefix("api/v1/resource")]
    public class ResourceController : ApiController
    {
        private readonly OnlineService _onlineService;

        public ResourceController()
        {
            _onlineService = new OnlineService(new LORVIROBankAccountingEntities(Settings.ConnectionString));
        }

        [HttpGet]
        [Route("image/{imageId}")]
        public IHttpActionResult GetImage(string imageId)
        {
            int id;
            if (!int.TryParse(imageId, out id))
            {
                return NotFound();
            }
            IMAGE image = _onlineService.Images.Get(id, false);
            // The null-conditional reads send a missing row to the same NotFound as a row with no
            // image bytes.
            byte[] imageByte = image?.IMAGES_CONTENT_VB;
            string contenttype = image?.IMAGES_TYPE_VC;
            if (imageByte != null) return new FileResult(new MemoryStream(imageByte), contenttype);
            return NotFound();
        }
    }
}
