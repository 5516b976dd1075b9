/*
 * Answers store-facing reads for one online interface, identified by the key in the route: its
 * availability status, its menu and the delivery regions. Each action looks up the interface by
 * key first. When the key is null or unknown, it answers with an error ResultType inside an HTTP
 * 200 response. The menu is built by DtoManager from the same OnlineService instance this
 * controller creates.
 */
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using Zennenex.POS.Online.Api.Dtos;
using Zennenex.POS.Online.Api.Factories;
using Zennenex.POS.Online.Api.Helpers;
using Zennenex.POS.Online.Core.Enums;
using Zennenex.POS.Online.Lorviro.Models;
using Zennenex.POS.Online.Lorviro.Services;

namespace Zennenex.POS.Online.Api.Controllers.V1
{
    /// <summary>
    /// /api/v1/store
    /// </summary>
    [RoutePrefix("api/v1/store")]
    public class StoreController : ApiController
    {
        private readonly OnlineService _onlineService;

        private readonly OnlineInterfaceFactory _interfaceFactory;

        public StoreController()
        {
            _onlineService = new OnlineService(new LORVIROBankAccountingEntities(Settings.ConnectionString));
            _interfaceFactory = new OnlineInterfaceFactory();
        }


        [HttpGet]
        [Route("{key}/status")]
        [ResponseType(typeof(ResultDtoStoreStatus))]
        public IHttpActionResult GetStoreStatus([FromUri] string key)
        {
            // A null key, or a key that matches no interface, is reported as an Offline store with
            // the message "Key error". Only this error response fills Description.
            OnlineInterface onlineInterface = _onlineService.Interfaces.Find(i => i.InterfaceKey == key);
            if (key == null || onlineInterface == null)
            {
                return Ok(new ResultDtoStoreStatus
                {
                    ResultType = (byte)ResulteType.Error,
                    Message = "Key error",
                    Status = (byte)StoreStatusType.Offline,
                    Description = StoreStatusType.Offline.ToString()
                });
            }
            // An inactive interface reports Offline whatever OnlineStatus holds. An active one
            // returns its stored status byte unchanged.
            byte onlineStatus = onlineInterface.OnlineStatus;
            if (onlineInterface.IsActive == false)
            {
                onlineStatus = (byte)StoreStatusType.Offline;
            }

            var result = new ResultDtoStoreStatus
            {
                ResultType = (byte)ResulteType.Success,
                Message = "",
                Status = onlineStatus
            };

            return Ok(result);
        }




        [HttpGet]
        [Route("{key}/menu")]
        [ResponseType(typeof(ResultDtoStoreMenu))]
        public IHttpActionResult GetMenu(string key)
        {
            // Same key gate as the status action; an unknown key returns an error result with no
            // menu.
            OnlineInterface onlineInterface = _onlineService.Interfaces.Find(i => i.InterfaceKey == key);
            if (key == null || onlineInterface == null)
            {
                return Ok(new ResultDtoStoreMenu
                {
                    ResultType = (byte)ResulteType.Error,
                    Message = "Key error",
                });
            }
            var helper = new DtoManager(_onlineService);
            // DtoManager builds the whole menu for the interface id. This action only sets the
            // success fields on the returned object.
            var menu = helper.GetMenu(onlineInterface.OnlineInterfaceId);
            menu.ResultType = (byte)ResulteType.Success;
            menu.Message = "";
            return Ok(menu);
        }


        [HttpGet]
        [Route("{key}/region")]
        [ResponseType(typeof(ResultDtoRegions))]
        public IHttpActionResult GetRegions(string key)
        {
            OnlineInterface onlineInterface = _onlineService.Interfaces.Find(i => i.InterfaceKey == key);
            if (key == null || onlineInterface == null)
            {
                return Ok(new ResultDtoRegions
                {
                    ResultType = (byte)ResulteType.Error,
                    Message = "Key error",
                });
            }
            // The key only gates access and does not filter the regions, so every region is
            // returned.
            var regions = _onlineService.Regions.GetAll();
            // A region with no member price reports 0: null becomes 0, and 15000 stays 15000.
            var result = new ResultDtoRegions
            {
                ResultType = (byte)ResulteType.Success,
                Message = "",
                Regions = regions.Select(r => new RegionDto
                {
                    Id = r.REGION_ID,
                    Name = r.REGION_NAME_VC,
                    Price = r.REGION_MEMBER_PRICE_IN?? 0
                })
            };

            return Ok(result);
        }
    }
}
