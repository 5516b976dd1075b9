/*
 * Turns menu and product operations into calls on the backend API and wraps each outcome in a
 * Result. Every public method builds its input as a Dictionary of form fields, a JSON body or a
 * NameValueCollection plus a file. It then calls NetworkManager.Request, RequestBody or
 * UploadRequest with a success lambda and a failure lambda, and both write into one local Result
 * captured by the closure. Methods keyed by vendorId and methods keyed by a hardware id sent as
 * clientId sit side by side, often for the same action. The read methods reparse response.Data as
 * JSON and pull arrays out of nested "data" keys. No state is kept between calls apart from the
 * BaseInfo timeouts and services read at call time.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using VMSCore.Helper;
using VMSCore.ViewModel;

namespace VMSCore.Business
{
    /// <summary>
    /// Has no fields and only static methods, so each call builds its own request and Result from
    /// scratch and calls do not depend on one another's order.
    /// </summary>
    public class MenuManager
    {
        /// <summary>
        /// Fetches a vendor's menu by vendorId and packs the category list and the vendor type into
        /// a Menu. Callers must check Status before using Response. On a server failure Message and
        /// Code explain why; after an exception only Message is set.
        /// </summary>
        public static Result<Menu> GetMenu(int vendorId)
        {
            // Created before the try so that both callbacks and the catch write into the same
            // instance that is finally returned.
            var result = new Result<Menu>();
            try
            {
                var formValues = new Dictionary<string, string>()
                    {
                        { "vendorId", vendorId.ToString() },
                    };
                // The first lambda runs with the server response on success, the second with a
                // response carrying Code and Message on failure; the null and MenuTimeout are
                // passed positionally. The caller sees whatever either lambda has written into
                // result by the time Request returns.
                NetworkManager.Request(Enumerations.Api.GetVendorMenu, formValues, (response) =>
                {
                    // response.Data is turned into text and reparsed as a JObject so nested keys
                    // can be reached through dynamic member access. The reply is expected to look
                    // like {"vendor":{"data":{"vendorType":...}},"menus":{"data":[...]}}; a
                    // missing vendor, menus or data key makes the dynamic chain fail at run time
                    // rather than yield a partial Menu.
                    dynamic keyVal = Newtonsoft.Json.Linq.JObject.Parse(response.Data.ToString());
                    // The vendor type is kept as the text of the JSON token, so a number there
                    // would arrive as its string form.
                    var vendorType = keyVal.vendor.data.vendorType.ToString();
                    // menus.data must be a JSON array; it is written back to text and deserialized
                    // into VendorCategory objects, so the members of VendorCategory decide which
                    // fields survive.
                    var vendorCategories = JsonConvert.DeserializeObject<List<VendorCategory>>(keyVal.menus.data.ToString());
                    var menu = new Menu
                    {
                        VendorMenus = vendorCategories,
                        VendorType = vendorType
                    };
                    // Status turns true only here, after both the vendor type and the categories
                    // were read; if either lookup above throws, this line is not reached.
                    result.Status = true;
                    result.Response = menu;
                }, (response) =>
                {
                    // Server-reported failures are logged at Info level, and both Code and Message
                    // are copied, which lets a caller tell this path from an exception, where only
                    // Message is filled.
                    NLog.LogManager.GetCurrentClassLogger().Info($"FailGetMenu: {response.Code}:{response.Message}");
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.MenuTimeout);
            }
            catch (Exception ex)
            {
                // Anything thrown while the form is built or out of NetworkManager.Request ends
                // here. Only the exception message is kept; Code is not touched.
                NLog.LogManager.GetCurrentClassLogger().Error(ex, " CatchGetMenu");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Disables several products of one vendor in a single DisableFood call. The ids travel as
        /// one JSON array in the foods field: ids 12 and 15 give foods=[12,15], and an empty list
        /// sends [].
        /// </summary>
        public static Result<bool> DisableProductsList(List<int> disableProductIds, int vendorId, bool disableForEver)
        {
            var result = new Result<bool>();
            try
            {
                // The flag goes over the wire as text: disableForEver true sends deactivate=1,
                // false sends deactivate=0.
                var deactivate = disableForEver ? "1" : "0";
                var formValues = new Dictionary<string, string>()
                    {
                        { "foods", JsonConvert.SerializeObject(disableProductIds) },
                        { "vendorId", vendorId.ToString() },
                        { "deactivate", deactivate },
                    };
                // The success reply carries nothing that is read; reaching this callback is enough
                // to set both Status and Response to true.
                NetworkManager.Request(Enumerations.Api.DisableFood, formValues, (response) =>
                {
                    result.Status = true;
                    result.Response = true;
                }, (response) =>
                {
                    // Logged under FailDisableProducts, while DisableProduct uses the singular
                    // FailDisableProduct, so the list and single paths can be told apart in the
                    // log.
                    NLog.LogManager.GetCurrentClassLogger().Info($"FailDisableProducts: {response.Code}:{response.Message}");
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.CommonTimeout);
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex, " CatchDisableProducts");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Re-enables a list of products through the EnableFood call. Only the ids, as a JSON
        /// array, and a fixed activate=1 are sent; unlike the disable variant, no vendorId field is
        /// included.
        /// </summary>
        public static Result<bool> EnableProductsList(List<int> enableProductIds)
        {
            var result = new Result<bool>();
            try
            {
                // activate is always the text 1 here; there is no counterpart of the
                // disableForEver switch.
                var formValues = new Dictionary<string, string>()
                    {
                        { "foods", JsonConvert.SerializeObject(enableProductIds) },
                        { "activate", "1" }
                    };
                NetworkManager.Request(Enumerations.Api.EnableFood, formValues, (response) =>
                {
                    result.Status = true;
                    result.Response = true;
                }, (response) =>
                {
                    NLog.LogManager.GetCurrentClassLogger().Info($"FailEnableProducts: {response.Code}:{response.Message}");
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.CommonTimeout);
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex, " CatchEnableProducts");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Single-id form of DisableProductsList. productId 42 is wrapped so the form carries
        /// foods=[42], and the endpoint, the other fields and the timeout match the list version.
        /// </summary>
        public static Result<bool> DisableProduct(int productId, int vendorId, bool disableForEver)
        {
            var result = new Result<bool>();
            try
            {
                // Wrapping the id keeps foods a JSON array even for one product, the same shape
                // the list methods send.
                var disableProductIds = new List<int>();
                disableProductIds.Add(productId);
                var deactivate = disableForEver ? "1" : "0";
                var formValues = new Dictionary<string, string>()
                    {
                        { "foods", JsonConvert.SerializeObject(disableProductIds) },
                        { "vendorId", vendorId.ToString() },
                        { "deactivate", deactivate },
                    };
                NetworkManager.Request(Enumerations.Api.DisableFood, formValues, (response) =>
                {
                    result.Status = true;
                    result.Response = true;
                }, (response) =>
                {
                    NLog.LogManager.GetCurrentClassLogger().Info($"FailDisableProduct: {response.Code}:{response.Message}");
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.CommonTimeout);
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex, " CatchDisableProduct");
                result.Message = ex.Message;
            }
            return result;

        }

        /// <summary>
        /// Single-id form of EnableProductsList: productId 42 is sent as foods=[42] with activate=1
        /// and, as in the list form, without a vendorId.
        /// </summary>
        public static Result<bool> EnableProduct(int productId)
        {
            var result = new Result<bool>();
            try
            {
                var enableProductIds = new List<int>();
                enableProductIds.Add(productId);
                var formValues = new Dictionary<string, string>()
                    {
                        { "foods", JsonConvert.SerializeObject(enableProductIds) },
                        { "activate", "1" }
                    };
                NetworkManager.Request(Enumerations.Api.EnableFood, formValues, (response) =>
                {
                    result.Status = true;
                    result.Response = true;
                }, (response) =>
                {
                    NLog.LogManager.GetCurrentClassLogger().Info($"FailEnableProduct: {response.Code}:{response.Message}");
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.CommonTimeout);
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex, " CatchEnableProduct");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Disables a whole menu category of a vendor, with the category id sent under
        /// menuCategoryId. DeactiveCategory below sends the same menuCategoryId field keyed by
        /// clientId to a different endpoint.
        /// </summary>
        public static Result<bool> DisableCategory(int vendorId, int categoryId)
        {
            var result = new Result<bool>();
            try
            {
                var formValues = new Dictionary<string, string>()
                    {
                        { "vendorId", vendorId.ToString() },
                        { "menuCategoryId", categoryId.ToString() },
                    };
                NetworkManager.Request(Enumerations.Api.DisableCategory, formValues, (response) =>
                {
                    result.Status = true;
                    result.Response = true;
                }, (response) =>
                {
                    NLog.LogManager.GetCurrentClassLogger().Info($"FailDisableCategory: {response.Code}:{response.Message}");
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.CommonTimeout);
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex, " CatchDisableCategory");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Sends an edit of one product variation, keyed by vendorId and variationId, with titles,
        /// description, category and both prices. The integers are formatted with ToString, so
        /// price 12000 and containerPrice 500 go out as 12000 and 500. The string arguments are
        /// placed in the form exactly as passed.
        /// </summary>
        public static Result<bool> UpdateProduct(int vendorId, int variationId, int categoryId, string variationTitle, string productTitle, string description, int price, int containerPrice)
        {
            var result = new Result<bool>();
            try
            {
                // All eight fields are sent on every call; none of them is optional in this
                // method.
                var formValues = new Dictionary<string, string>()
                    {
                        { "vendorId", vendorId.ToString() },
                        { "variationId", variationId.ToString() },
                        { "menuCategoryId", categoryId.ToString() },
                        { "variationTitle", variationTitle },
                        { "containerPrice", containerPrice.ToString() },
                        { "productTitle", productTitle },
                        { "description", description },
                        { "price", price.ToString() },
                    };
                NetworkManager.Request(Enumerations.Api.UpdateFood, formValues, (response) =>
                {
                    result.Status = true;
                    result.Response = true;
                }, (response) =>
                {
                    NLog.LogManager.GetCurrentClassLogger().Info($"FailUpdateProduct: {response.Code}:{response.Message}");
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.CommonTimeout);
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex, " CatchUpdateProduct");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Uploads a menu picture for a vendor as a multipart request. vendorId goes in the form
        /// fields, and the image string is handed to UploadRequest with the field name image. No
        /// timeout argument is passed, unlike the Request-based methods.
        /// </summary>
        public static Result<bool> UploadMenu(int vendorId, string image)
        {
            var result = new Result<bool>();
            try
            {
                var formValues = new NameValueCollection()
                    {
                        { "vendorId", vendorId.ToString() },
                    };
                // The content type is fixed to image/jpeg regardless of what the image actually
                // holds.
                NetworkManager.UploadRequest(Enumerations.Api.UploadMenuPic, formValues, image, "image", "image/jpeg",
                    (response) =>
                    {
                        result.Status = true;
                        result.Response = true;
                    }, (response) =>
                    {
                        NLog.LogManager.GetCurrentClassLogger().Info($"FailUploadMenu: {response.Code}:{response.Message}");
                        result.Message = response.Message;
                        result.Code = response.Code;
                    });
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex, " CatchUploadMenu");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Reads the details of one product; the productId argument is sent under the key
        /// productVariationId. The reply must carry productDetails.data, which is reparsed into a
        /// ProductDetail the same way GetMenu handles menus.data.
        /// </summary>
        public static Result<ProductDetail> GetProductDetail(int productId, int vendorId)
        {
            var result = new Result<ProductDetail>();
            try
            {
                var parameters = new Dictionary<string, string>()
                {
                    { "vendorId", vendorId.ToString() },
                    { "productVariationId", productId.ToString() },
                };
                NetworkManager.Request(Enumerations.Api.GetProduct, parameters, (response) =>
                {
                    dynamic keyVal = Newtonsoft.Json.Linq.JObject.Parse(response.Data.ToString());
                    // A missing productDetails or data key breaks the dynamic chain at run time,
                    // and Status is then not set to true.
                    var productDetail = JsonConvert.DeserializeObject<ProductDetail>(keyVal.productDetails.data.ToString());
                    result.Status = true;
                    result.Response = productDetail;
                }, (response) =>
                {
                    NLog.LogManager.GetCurrentClassLogger().Info($"FailGetProductDetail: {response.Code}:{response.Message}");
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.CommonTimeout);
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex, " CatchGetProductDetail");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Replaces the vendor's Ramadan menu by sending the whole product list as one JSON body
        /// instead of form fields. The body is a RamadanProductItem, so vendorId 12 starts it as
        /// {"vendorId":"12","products":[...]}.
        /// </summary>
        public static Result<bool> UpdateRamadanMenu(int vendorId, List<ClientProduct> products)
        {
            var result = new Result<bool>();
            // One logger is fetched up front and captured by both lambdas and the catch, instead
            // of being fetched again on each path.
            var logger = NLog.LogManager.GetCurrentClassLogger();
            try
            {
                var body = JsonConvert.SerializeObject(
                    new RamadanProductItem
                    {
                        vendorId = vendorId.ToString(),
                        products = products,
                    });
                // The complete body, every product included, is logged at Info level before
                // sending, so a long menu produces a long log entry.
                logger.Info("UpdateRamadanMenu: " + body);
                NetworkManager.RequestBody(Enumerations.Api.RamadanMenu, body, (response) =>
                {
                    result.Response = true;
                    result.Status = true;
                    // The raw response Data is only logged; Response is set to a plain true and
                    // carries none of it.
                    logger.Info("SuccessRamadanMenu: " + response.Data);
                }, (response) =>
                {
                    logger.Info($"FailUpdateRamadanMenu: {response.Code}:{response.Message}");
                    result.Message = response.Message;
                    result.Code = response.Code;
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, " CatchUpdateRamadanMenu");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Fetches the Ramadan menu in the same Menu shape as GetMenu but reads only menus.data
        /// from the reply. VendorType is not taken from the response and is always set to the fixed
        /// literal below.
        /// </summary>
        public static Result<Menu> GetRamadanMenu(int vendorId)
        {
            var result = new Result<Menu>();
            try
            {
                var formValues = new Dictionary<string, string>()
                    {
                        { "vendorId", vendorId.ToString() },
                    };
                NetworkManager.Request(Enumerations.Api.GetRamadanMenu, formValues, (response) =>
                {
                    dynamic keyVal = Newtonsoft.Json.Linq.JObject.Parse(response.Data.ToString());
                    var vendorCategories = JsonConvert.DeserializeObject<List<VendorCategory>>(keyVal.menus.data.ToString());
                    var menu = new Menu
                    {
                        VendorMenus = vendorCategories,
                        VendorType = "RESTUARANT"
                    };
                    result.Status = true;
                    result.Response = menu;
                }, (response) =>
                {
                    NLog.LogManager.GetCurrentClassLogger().Info($"FailGetRamadanMenu: {response.Code}:{response.Message}");
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.MenuTimeout);
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex, " CatchGetRamadanMenu");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Uploads a products file for a vendor as multipart data in the field productsFile with
        /// content type text/csv, without a timeout argument. Failures are logged under the same
        /// FailUploadMenu and CatchUploadMenu tags as UploadMenu, so the two are told apart in the
        /// log only by context.
        /// </summary>
        public static Result<bool> UploadFile(int vendorId, string file)
        {
            var result = new Result<bool>();
            try
            {
                var formValues = new NameValueCollection()
                    {
                        { "vendorId", vendorId.ToString() },
                    };
                NetworkManager.UploadRequest(Enumerations.Api.UploadProducts, formValues, file, "productsFile", "text/csv",
                    (response) =>
                    {
                        result.Status = true;
                        result.Response = true;
                    }, (response) =>
                    {
                        NLog.LogManager.GetCurrentClassLogger().Info($"FailUploadMenu: {response.Code}:{response.Message}");
                        result.Message = response.Message;
                        result.Code = response.Code;
                    });
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex, " CatchUploadMenu");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Disables a product found by barcode rather than by numeric id, through the
        /// DeactiveByBarcode endpoint. Because the list holds strings, barcode 6260001 is sent as
        /// foods=["6260001"], quoted, and the deactivate 1/0 flag works as in DisableProductsList.
        /// </summary>
        public static Result<bool> DisableProductByBarcode(string barcode, int vendorId, bool disableForEver)
        {
            var result = new Result<bool>();
            var logger = NLog.LogManager.GetCurrentClassLogger();
            try
            {
                var disableProductIds = new List<string>();
                disableProductIds.Add(barcode);
                var deactivate = disableForEver ? "1" : "0";
                var formValues = new Dictionary<string, string>()
                    {
                        { "foods", JsonConvert.SerializeObject(disableProductIds) },
                        { "vendorId", vendorId.ToString() },
                        { "deactivate", deactivate },
                    };
                NetworkManager.Request(Enumerations.Api.DeactiveByBarcode, formValues, (response) =>
                {
                    result.Status = true;
                    result.Response = true;
                }, (response) =>
                {
                    // On failure this method copies ShouldRetry instead of Code, so callers use
                    // that flag to decide whether to resend. The log tag is the same
                    // FailDisableProduct that DisableProduct uses.
                    logger.Info($"FailDisableProduct: {response.Code}:{response.Message}");
                    result.Message = response.Message;
                    result.ShouldRetry = response.ShouldRetry;
                }, null, BaseInfo.CommonTimeout);
            }
            catch (Exception ex)
            {
                logger.Error(ex, " CatchDisableProduct");
                result.Message = ex.Message;
            }
            return result;

        }

        /// <summary>
        /// Re-enables a product by barcode via ActiveByBarcode, sending foods as a one-element
        /// string array plus vendorId and no activate field. On failure only Message is copied into
        /// the result; Code and ShouldRetry are not.
        /// </summary>
        public static Result<bool> EnableProductByBarcode(string barcode, int vendorId)
        {
            var logger = NLog.LogManager.GetCurrentClassLogger();
            var result = new Result<bool>();
            try
            {
                var enableProductIds = new List<string>();
                enableProductIds.Add(barcode);
                var formValues = new Dictionary<string, string>()
                    {
                        { "foods", JsonConvert.SerializeObject(enableProductIds) },
                        { "vendorId", vendorId.ToString() },
                    };
                NetworkManager.Request(Enumerations.Api.ActiveByBarcode, formValues, (response) =>
                {
                    result.Status = true;
                    result.Response = true;
                }, (response) =>
                {
                    logger.Info($"FailEnableProduct: {response.Code}:{response.Message}");
                    result.Message = response.Message;
                }, null, BaseInfo.CommonTimeout);
            }
            catch (Exception ex)
            {
                logger.Error(ex, " CatchEnableProduct");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Sets the price of the product with the given barcode and, when isActive is true, also
        /// asks for it to be activated. price is a double formatted with ToString(), which follows
        /// the current culture: 12500.5 becomes 12500.5 where the dot is the decimal separator and
        /// 12500,5 where the comma is.
        /// </summary>
        public static Result<bool> UpdateProductByBarcode(string barcode, double price, int vendorId, bool isActive = false)
        {
            var result = new Result<bool>();
            var logger = NLog.LogManager.GetCurrentClassLogger();
            try
            {
                var formValues = new Dictionary<string, string>()
                    {
                        { "variationBarcode", barcode },
                        { "vendorId", vendorId.ToString() },
                        { "price", price.ToString() },
                    };
                // activate is added only when isActive is true, and then as the text true rather
                // than the 1 used with EnableFood. When isActive is false the key is left out
                // entirely, not sent as false.
                if (isActive)
                {
                    formValues.Add("activate", "true");
                }
                NetworkManager.Request(Enumerations.Api.UpdateByBarcode, formValues, (response) =>
                {
                    result.Status = true;
                    result.Response = true;
                }, (response) =>
                {
                    logger.Info($"FailUpdateProduct: {response.Code}:{response.Message}");
                    result.Message = response.Message;
                    // As in DisableProductByBarcode, a failure copies ShouldRetry and leaves Code
                    // unset.
                    result.ShouldRetry = response.ShouldRetry;
                }, null, BaseInfo.CommonTimeout);
            }
            catch (Exception ex)
            {
                logger.Error(ex, " CatchUpdateProduct");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Overload of GetMenu that calls the same GetVendorMenu endpoint but sends hwId as
        /// clientId instead of a vendorId, using ReportTimeout. It reads only menus.data and
        /// returns the list produced by BaseInfo.CustomerService.GetVendorCategories, not a Menu.
        /// </summary>
        public static Result<List<VendorCategory>> GetMenu(string hwId)
        {
            var result = new Result<List<VendorCategory>>();
            try
            {
                // ToString on a string returns the same string; a null hwId throws here, before
                // any request is made, and ends in the catch with only Message set.
                var formValues = new Dictionary<string, string>()
                    {
                        { "clientId", hwId.ToString() },
                    };
                NetworkManager.Request(Enumerations.Api.GetVendorMenu, formValues, (response) =>
                {
                    dynamic keyVal = Newtonsoft.Json.Linq.JObject.Parse(response.Data.ToString());
                    var vendorCategories = JsonConvert.DeserializeObject<List<VendorCategory>>(keyVal.menus.data.ToString());
                    result.Status = true;
                    // What the caller receives is the return value of GetVendorCategories applied
                    // to the parsed categories, not the parsed list as received.
                    result.Response = BaseInfo.CustomerService.GetVendorCategories(vendorCategories);

                }, (response) =>
                {
                    NLog.LogManager.GetCurrentClassLogger().Info($"FailGetMenu: {response.Code}:{response.Message}");
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.ReportTimeout);
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex, " CatchGetMenu");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Sends a batch of categories for the client identified by hwId and returns the integers
        /// the server puts under result.data. Each category is serialized to JSON on its own and
        /// sent as a separate indexed form field.
        /// </summary>
        public static Result<List<int>> UpdateCategory(string hwId, List<ClientCategory> categories)
        {
            var result = new Result<List<int>>();
            var logger = NLog.LogManager.GetCurrentClassLogger();
            try
            {
                var formValues = new Dictionary<string, string>()
                    {
                        { "clientId", hwId.ToString() },
                    };
                // For two categories the form gets menus[0] and menus[1], each holding one
                // category's JSON next to clientId. The index makes every key unique, so Add
                // cannot collide, and an empty list sends clientId alone.
                for (int i = 0; i < categories.Count; i++)
                {
                    formValues.Add($"menus[{i}]", JsonConvert.SerializeObject(categories[i]));
                }
                NetworkManager.Request(Enumerations.Api.UpdateCategory, formValues, (response) =>
                {
                    dynamic keyVal = Newtonsoft.Json.Linq.JObject.Parse(response.Data.ToString());
                    // result.data must be a JSON array of integers; Response is set before Status,
                    // and both only once that array has parsed.
                    result.Response = JsonConvert.DeserializeObject<List<int>>(keyVal.result.data.ToString());
                    result.Status = true;
                }, (response) =>
                {
                    logger.Info($"FailUpdateMenuCategory: {response.Code}:{response.Message}");
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.CommonTimeout);
            }
            catch (Exception ex)
            {
                logger.Error(ex, " CatchUpdateMenuCategory");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Client-keyed product update. The products are sent as one JSON body
        /// {"clientId":...,"products":[...]} via RequestBody with no timeout argument, and the
        /// integer list under result.data of the reply becomes Response.
        /// </summary>
        public static Result<List<int>> UpdateProduct(string hwId, List<ClientProduct> products)
        {
            var result = new Result<List<int>>();
            var logger = NLog.LogManager.GetCurrentClassLogger();
            try
            {
                var body = JsonConvert.SerializeObject(
                    new ProductItem
                    {
                        clientId = hwId,
                        products = products,
                    });
                NetworkManager.RequestBody(Enumerations.Api.UpdateProduct, body, (response) =>
                {
                    dynamic keyVal = Newtonsoft.Json.Linq.JObject.Parse(response.Data.ToString());
                    result.Response = JsonConvert.DeserializeObject<List<int>>(keyVal.result.data.ToString());
                    result.Status = true;

                }, (response) =>
                {
                    logger.Info($"FailUpdateMenuProduct: {response.Code}:{response.Message}");
                    result.Message = response.Message;
                    result.Code = response.Code;
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, " CatchUpdateMenuProduct");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Builds a fixed list of 55 ClientProduct entries, all in category 7 with ProductIds 850
        /// through 904, cycling through four title, description and price combinations. It returns
        /// the first count of them, so count must lie between 0 and 55: GetRange throws
        /// ArgumentOutOfRangeException for a negative count and ArgumentException for a count above
        /// 55.
        /// </summary>
        private static List<ClientProduct> GetProducts(int count)
        {
            // Days 1 to 4 run from 10:00:00 to 12:00:00 and days 5 to 7 from 11:00:00 to 12:00:00,
            // with all times held as strings.
            var schedules = new List<Schedule>();
            schedules.Add(new Schedule{Day = 1, StartTime = "10:00:00", StopTime = "12:00:00"});
            schedules.Add(new Schedule { Day = 2, StartTime = "10:00:00", StopTime = "12:00:00" });
            schedules.Add(new Schedule { Day = 3, StartTime = "10:00:00", StopTime = "12:00:00" });
            schedules.Add(new Schedule { Day = 4, StartTime = "10:00:00", StopTime = "12:00:00" });
            schedules.Add(new Schedule { Day = 5, StartTime = "11:00:00", StopTime = "12:00:00" });
            schedules.Add(new Schedule { Day = 6, StartTime = "11:00:00", StopTime = "12:00:00" });
            schedules.Add(new Schedule { Day = 7, StartTime = "11:00:00", StopTime = "12:00:00" });
            // Every product's Schedules refers to the one list built above, so a change made
            // through any product's Schedules shows up in all 55.
            var products = new List<ClientProduct>
            {
                new ClientProduct
                {
                    CategoryId = 7,
                    Title = "تست سیستم",
                    ContainerPrice = 500,
                    Description = "تست سیستم است",
                    Price = 12000,
                    ProductId = 850,
                    Schedules = schedules,
                },
                new ClientProduct
                {
                    CategoryId = 7,
                    Title = "اول و دوم",
                    ContainerPrice = 1500,
                    Description = "تست اول و دوم است",
                    Price = 13000,
                    ProductId = 851,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "پیتزا سوم",
                    ContainerPrice = 500,
                    Description = "تست سوم است",
                    Price = 12000,
                    ProductId = 852,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "سالاد فصل",
                    ContainerPrice = 500,
                    Description = "تست سیستم",
                    Price = 5000,
                    ProductId = 853,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "تست سیستم",
                    ContainerPrice = 500,
                    Description = "تست سیستم است",
                    Price = 12000,
                    ProductId = 854,
                    Schedules = schedules,
                },
                new ClientProduct
                {
                    CategoryId = 7,
                    Title = "اول و دوم",
                    ContainerPrice = 1500,
                    Description = "تست اول و دوم است",
                    Price = 13000,
                    ProductId = 855,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "پیتزا سوم",
                    ContainerPrice = 500,
                    Description = "تست سوم است",
                    Price = 12000,
                    ProductId = 856,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "سالاد فصل",
                    ContainerPrice = 500,
                    Description = "تست سیستم",
                    Price = 5000,
                    ProductId = 857,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "تست سیستم",
                    ContainerPrice = 500,
                    Description = "تست سیستم است",
                    Price = 12000,
                    ProductId = 858,
                    Schedules = schedules,
                },
                new ClientProduct
                {
                    CategoryId = 7,
                    Title = "اول و دوم",
                    ContainerPrice = 1500,
                    Description = "تست اول و دوم است",
                    Price = 13000,
                    ProductId = 859,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "پیتزا سوم",
                    ContainerPrice = 500,
                    Description = "تست سوم است",
                    Price = 12000,
                    ProductId = 860,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "سالاد فصل",
                    ContainerPrice = 500,
                    Description = "تست سیستم",
                    Price = 5000,
                    ProductId = 861,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "تست سیستم",
                    ContainerPrice = 500,
                    Description = "تست سیستم است",
                    Price = 12000,
                    ProductId = 862,
                    Schedules = schedules,
                },
                new ClientProduct
                {
                    CategoryId = 7,
                    Title = "اول و دوم",
                    ContainerPrice = 1500,
                    Description = "تست اول و دوم است",
                    Price = 13000,
                    ProductId = 863,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "پیتزا سوم",
                    ContainerPrice = 500,
                    Description = "تست سوم است",
                    Price = 12000,
                    ProductId = 864,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "سالاد فصل",
                    ContainerPrice = 500,
                    Description = "تست سیستم",
                    Price = 5000,
                    ProductId = 865,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "تست سیستم",
                    ContainerPrice = 500,
                    Description = "تست سیستم است",
                    Price = 12000,
                    ProductId = 866,
                    Schedules = schedules,
                },
                new ClientProduct
                {
                    CategoryId = 7,
                    Title = "اول و دوم",
                    ContainerPrice = 1500,
                    Description = "تست اول و دوم است",
                    Price = 13000,
                    ProductId = 867,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "پیتزا سوم",
                    ContainerPrice = 500,
                    Description = "تست سوم است",
                    Price = 12000,
                    ProductId = 868,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "سالاد فصل",
                    ContainerPrice = 500,
                    Description = "تست سیستم",
                    Price = 5000,
                    ProductId = 869,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "تست سیستم",
                    ContainerPrice = 500,
                    Description = "تست سیستم است",
                    Price = 12000,
                    ProductId = 870,
                    Schedules = schedules,
                },
                new ClientProduct
                {
                    CategoryId = 7,
                    Title = "اول و دوم",
                    ContainerPrice = 1500,
                    Description = "تست اول و دوم است",
                    Price = 13000,
                    ProductId = 871,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "پیتزا سوم",
                    ContainerPrice = 500,
                    Description = "تست سوم است",
                    Price = 12000,
                    ProductId = 872,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "سالاد فصل",
                    ContainerPrice = 500,
                    Description = "تست سیستم",
                    Price = 5000,
                    ProductId = 873,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "تست سیستم",
                    ContainerPrice = 500,
                    Description = "تست سیستم است",
                    Price = 12000,
                    ProductId = 874,
                    Schedules = schedules,
                },
                new ClientProduct
                {
                    CategoryId = 7,
                    Title = "اول و دوم",
                    ContainerPrice = 1500,
                    Description = "تست اول و دوم است",
                    Price = 13000,
                    ProductId = 875,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "پیتزا سوم",
                    ContainerPrice = 500,
                    Description = "تست سوم است",
                    Price = 12000,
                    ProductId = 876,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "سالاد فصل",
                    ContainerPrice = 500,
                    Description = "تست سیستم",
                    Price = 5000,
                    ProductId = 877,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "تست سیستم",
                    ContainerPrice = 500,
                    Description = "تست سیستم است",
                    Price = 12000,
                    ProductId = 878,
                    Schedules = schedules,
                },
                new ClientProduct
                {
                    CategoryId = 7,
                    Title = "اول و دوم",
                    ContainerPrice = 1500,
                    Description = "تست اول و دوم است",
                    Price = 13000,
                    ProductId = 879,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "پیتزا سوم",
                    ContainerPrice = 500,
                    Description = "تست سوم است",
                    Price = 12000,
                    ProductId = 880,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "سالاد فصل",
                    ContainerPrice = 500,
                    Description = "تست سیستم",
                    Price = 5000,
                    ProductId = 881,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "تست سیستم",
                    ContainerPrice = 500,
                    Description = "تست سیستم است",
                    Price = 12000,
                    ProductId = 882,
                    Schedules = schedules,
                },
                new ClientProduct
                {
                    CategoryId = 7,
                    Title = "اول و دوم",
                    ContainerPrice = 1500,
                    Description = "تست اول و دوم است",
                    Price = 13000,
                    ProductId = 883,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "پیتزا سوم",
                    ContainerPrice = 500,
                    Description = "تست سوم است",
                    Price = 12000,
                    ProductId = 884,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "سالاد فصل",
                    ContainerPrice = 500,
                    Description = "تست سیستم",
                    Price = 5000,
                    ProductId = 885,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "تست سیستم",
                    ContainerPrice = 500,
                    Description = "تست سیستم است",
                    Price = 12000,
                    ProductId = 886,
                    Schedules = schedules,
                },
                new ClientProduct
                {
                    CategoryId = 7,
                    Title = "اول و دوم",
                    ContainerPrice = 1500,
                    Description = "تست اول و دوم است",
                    Price = 13000,
                    ProductId = 887,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "پیتزا سوم",
                    ContainerPrice = 500,
                    Description = "تست سوم است",
                    Price = 12000,
                    ProductId = 888,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "سالاد فصل",
                    ContainerPrice = 500,
                    Description = "تست سیستم",
                    Price = 5000,
                    ProductId = 889,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "تست سیستم",
                    ContainerPrice = 500,
                    Description = "تست سیستم است",
                    Price = 12000,
                    ProductId = 890,
                    Schedules = schedules,
                },
                new ClientProduct
                {
                    CategoryId = 7,
                    Title = "اول و دوم",
                    ContainerPrice = 1500,
                    Description = "تست اول و دوم است",
                    Price = 13000,
                    ProductId = 891,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "پیتزا سوم",
                    ContainerPrice = 500,
                    Description = "تست سوم است",
                    Price = 12000,
                    ProductId = 892,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "سالاد فصل",
                    ContainerPrice = 500,
                    Description = "تست سیستم",
                    Price = 5000,
                    ProductId = 893,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "تست سیستم",
                    ContainerPrice = 500,
                    Description = "تست سیستم است",
                    Price = 12000,
                    ProductId = 894,
                    Schedules = schedules,
                },
                new ClientProduct
                {
                    CategoryId = 7,
                    Title = "اول و دوم",
                    ContainerPrice = 1500,
                    Description = "تست اول و دوم است",
                    Price = 13000,
                    ProductId = 895,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "پیتزا سوم",
                    ContainerPrice = 500,
                    Description = "تست سوم است",
                    Price = 12000,
                    ProductId = 896,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "سالاد فصل",
                    ContainerPrice = 500,
                    Description = "تست سیستم",
                    Price = 5000,
                    ProductId = 897,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "تست سیستم",
                    ContainerPrice = 500,
                    Description = "تست سیستم است",
                    Price = 12000,
                    ProductId = 898,
                    Schedules = schedules,
                },
                new ClientProduct
                {
                    CategoryId = 7,
                    Title = "اول و دوم",
                    ContainerPrice = 1500,
                    Description = "تست اول و دوم است",
                    Price = 13000,
                    ProductId = 899,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "پیتزا سوم",
                    ContainerPrice = 500,
                    Description = "تست سوم است",
                    Price = 12000,
                    ProductId = 900,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "سالاد فصل",
                    ContainerPrice = 500,
                    Description = "تست سیستم",
                    Price = 5000,
                    ProductId = 901,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "تست سیستم",
                    ContainerPrice = 500,
                    Description = "تست سیستم است",
                    Price = 12000,
                    ProductId = 902,
                    Schedules = schedules,
                },
                new ClientProduct
                {
                    CategoryId = 7,
                    Title = "اول و دوم",
                    ContainerPrice = 1500,
                    Description = "تست اول و دوم است",
                    Price = 13000,
                    ProductId = 903,
                    Schedules = schedules,
                },
                 new ClientProduct
                {
                    CategoryId = 7,
                    Title = "پیتزا سوم",
                    ContainerPrice = 500,
                    Description = "تست سوم است",
                    Price = 12000,
                    ProductId = 904,
                    Schedules = schedules,
                },
            };
            // GetRange copies references into a new list without cloning the products or the
            // shared schedule list; for count 3 the result holds ProductIds 850, 851 and 852.
            return products.GetRange(0, count);
        }

        /// <summary>
        /// Client-keyed twin of DisableProductsList: the same foods array and deactivate 1/0 flag,
        /// sent to the DeactiveProducts endpoint with hwId as clientId. With ids 3 and 4 and
        /// disableForEver false, the form is foods=[3,4], clientId=hwId and deactivate=0.
        /// </summary>
        public static Result<bool> DeactiveProducts(List<int> disableProductIds, string hwId, bool disableForEver)
        {
            var result = new Result<bool>();
            try
            {
                var deactivate = disableForEver ? "1" : "0";
                // hwId is put in as it is, so a null becomes a null form value instead of
                // throwing, unlike the hwId.ToString() calls in GetMenu and UpdateCategory.
                var formValues = new Dictionary<string, string>()
                    {
                        { "foods", JsonConvert.SerializeObject(disableProductIds) },
                        { "clientId", hwId },
                        { "deactivate", deactivate },
                    };
                NetworkManager.Request(Enumerations.Api.DeactiveProducts, formValues, (response) =>
                {
                    result.Status = true;
                    result.Response = true;
                }, (response) =>
                {
                    NLog.LogManager.GetCurrentClassLogger().Info($"FailDeactiveProducts: {response.Code}:{response.Message}");
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.CommonTimeout);
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex, " CatchDeactiveProducts");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Re-enables products for a client through the ActiveProducts endpoint, sending only foods
        /// as a JSON array and clientId; there is no activate field here, unlike
        /// EnableProductsList.
        /// </summary>
        public static Result<bool> ActiveProducts(List<int> enableProductIds, string hwId)
        {
            var result = new Result<bool>();
            try
            {
                var formValues = new Dictionary<string, string>()
                    {
                        { "foods", JsonConvert.SerializeObject(enableProductIds) },
                        { "clientId", hwId }
                    };
                NetworkManager.Request(Enumerations.Api.ActiveProducts, formValues, (response) =>
                {
                    result.Status = true;
                    result.Response = true;
                }, (response) =>
                {
                    NLog.LogManager.GetCurrentClassLogger().Info($"FailActiveProducts: {response.Code}:{response.Message}");
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.CommonTimeout);
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex, " CatchActiveProducts");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Enables a menu category for the client given by hwId. It pairs with DeactiveCategory;
        /// the two send the same clientId and menuCategoryId fields and differ only in endpoint and
        /// log tags.
        /// </summary>
        public static Result<bool> ActiveCategory(string hwId, int categoryId)
        {
            var result = new Result<bool>();
            try
            {
                var formValues = new Dictionary<string, string>()
                    {
                        { "clientId", hwId},
                        { "menuCategoryId", categoryId.ToString() },
                    };
                NetworkManager.Request(Enumerations.Api.ActiveCategory, formValues, (response) =>
                {
                    result.Status = true;
                    result.Response = true;
                }, (response) =>
                {
                    NLog.LogManager.GetCurrentClassLogger().Info($"FailActiveCategory: {response.Code}:{response.Message}");
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.CommonTimeout);
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex, " CatchActiveCategory");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Disables a menu category for the client given by hwId. DisableCategory sends the same
        /// menuCategoryId field keyed by vendorId instead of clientId.
        /// </summary>
        public static Result<bool> DeactiveCategory(string hwId, int categoryId)
        {
            var result = new Result<bool>();
            try
            {
                var formValues = new Dictionary<string, string>()
                    {
                        { "clientId", hwId },
                        { "menuCategoryId", categoryId.ToString() },
                    };
                NetworkManager.Request(Enumerations.Api.DeactiveCategory, formValues, (response) =>
                {
                    result.Status = true;
                    result.Response = true;
                }, (response) =>
                {
                    NLog.LogManager.GetCurrentClassLogger().Info($"FailDeactiveCategory: {response.Code}:{response.Message}");
                    result.Message = response.Message;
                    result.Code = response.Code;
                }, null, BaseInfo.CommonTimeout);
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex, " CatchDeactiveCategory");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Uploads an image for one product variation as multipart data in the image field with
        /// type image/jpeg, sending productId as productVariationId and adding source=VMS. No
        /// timeout argument is passed, and on failure only Message is copied into the result.
        /// </summary>
        private static Result<bool> UploadProductPic(int vendorId, int productId, string image)
        {
            var result = new Result<bool>();
            try
            {
                var formValues = new NameValueCollection()
                    {
                        { "vendorId", vendorId.ToString() },
                        { "productVariationId", productId.ToString() },
                        { "vendorId", vendorId.ToString() },
                        { "source", "VMS" },
                    };
                NetworkManager.UploadRequest(Enumerations.Api.ProductImage, formValues, image, "image", "image/jpeg",
                    (response) =>
                    {
                        result.Status = true;
                        result.Response = true;
                    }, (response) =>
                    {
                        NLog.LogManager.GetCurrentClassLogger().Info($"FailUploadProductPic: {response.Code}:{response.Message}");
                        result.Message = response.Message;
                    });
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex, " CatchUploadProductPic");
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Body shape for the client-keyed UpdateProduct. With default Newtonsoft settings the
        /// public fields are written under these exact names, giving
        /// {"clientId":...,"products":[...]}, so renaming a field changes the request body.
        /// </summary>
        internal class ProductItem
        {
            public string clientId;
            public List<ClientProduct> products;
        }

        /// <summary>
        /// Body shape for UpdateRamadanMenu. vendorId is a string field, so the number arrives
        /// quoted, as in "vendorId":"12", and the field names become the JSON keys just as in
        /// ProductItem.
        /// </summary>
        internal class RamadanProductItem
        {
            public string vendorId;
            public List<ClientProduct> products;
        }
    }
}
