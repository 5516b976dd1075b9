/*
 * Exposes the Android waiter service by handing each call to a PPCWCFService instance. For most
 * calls, the client's SessionInfo is turned back into a server session by its token and a new
 * PPCWCFService is built for that session. Typed DataSet rows that come back are copied into the
 * client-side BaseClasses objects such as tables, menu, factures, members and users, while
 * incoming Facture objects are rebuilt into a DatasetFacture before saving or checking stock.
 * Login creates the session and token that later calls pass in, and no per-client state is kept
 * between calls. Each method except LogToFile logs any exception and rethrows it unchanged.
 */
using PPCServerAndroid.BaseClasses;
using PPCServerWCFService;
using Zennenex.POS.Model;
using Zennenex.POS.NewBusiness;
using Zennenex.POS.NewBusiness.Android;
using Zennenex.POS.NewBusiness.SessionBusiness;
using Zennenex.POS.SettingController.Business.Classes;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.Utility.LogManager;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using static PPCServerWCFService.BaseClasses.DataSetBankPos;
using static PPCServerWCFService.BaseClasses.DatasetTable;
using static PPCServerWCFService.BaseClasses.DatasetMenu;
using static PPCServerWCFService.BaseClasses.DatasetReservation;
using ISessionService = Zennenex.POS.NewBusiness.ISessionService;

namespace PPCServerAndroid
{
    /// <summary>
    /// Holds no per-client state, so calls can arrive in any order after Login; each call rebuilds
    /// its server session from the token it is given.
    /// </summary>
    public class PPCServiceAndroid : IPPCServiceAndroid
    {
        private readonly string LICENSE_FEATURE_NAME = "sWaiterClientCount";

        #region Methods

        /// <summary>
        /// Authenticates the device and user, then returns the session data the client must send
        /// back on later calls. When tableCategoriesRequest is given, it also links the waiter to
        /// those table categories.
        /// </summary>
        public SessionInfo Login(DeviceInfo deviceInfo, string appNameAndVersion, string username, string password, TableCategoriesRequest tableCategoriesRequest = null)
        {
            try
            {
                // DeviceId must contain at least two '_'-separated parts, and the second must be a
                // number. For example, "PPC01_2" yields the device code "PPC01" and category 2.
                // Fewer parts or a non-numeric second part throws, and the exception is logged and
                // rethrown.
                var deviceIdParts = deviceInfo.DeviceId.Split('_');
                // The same parsed category number is used twice: as the device category and to
                // select the device specification passed to the security login.
                var userInfo = Zennenex.POS.NewBusiness.Security.SecurityService.Login(deviceInfo.DeviceIdentifier, deviceIdParts[0], (Zennenex.Infrastructure.Enums.DeviceCategoryEnum)int.Parse(deviceIdParts[1]), deviceInfo.MacAddress, deviceInfo.IpAddress, deviceInfo.DeviceName, appNameAndVersion, username, password, DeviceSpecificationSelector.GetSpecification((Zennenex.Infrastructure.Enums.DeviceCategoryEnum)int.Parse(deviceIdParts[1])), false);
                // This service instance uses the session just created by the login, not a token
                // lookup, because the client has no token yet.
                var PPCWCFService = new PPCServerWCFService.PPCWCFService(userInfo.Session);
                // The queue names are returned to the client inside SessionInfo so it knows which
                // message queues belong to this login.
                var queueNames = PPCWCFService.GetQueueNames();
                // The Token copied here is what ConvertSessionInfoToSession later uses to find
                // this session again.
                SessionInfo sessionInfo = new SessionInfo
                {
                    DeviceIdentifier = userInfo.Device.Identifier,
                    SessionId = userInfo.Session.Id,
                    UserId = userInfo.UserId,
                    UserName = userInfo.Username,
                    FullName = userInfo.FullName,
                    LoginTime = userInfo.Session.LoginTime,
                    Token = userInfo.Session.Token,
                    QueueNames = queueNames
                };

                // Linking table categories is optional. When it is skipped, the waiter's category
                // assignments are left as they are.
                if (tableCategoriesRequest != null)
                {
                    var tableCategoryIds = new List<int>();
                    // Only the Id of each requested category is used; other request fields are
                    // ignored.
                    foreach (var tableCategoryRequest in tableCategoriesRequest.TableCategoryRequests)
                    {
                        tableCategoryIds.Add(tableCategoryRequest.Id);
                    }

                    // This runs after SessionInfo is built, so a failure here throws out of Login
                    // even though the login itself already succeeded.
                    PPCWCFService.CreateTableCategoriesForWaiter(sessionInfo.UserId, tableCategoryIds);
                }

                return sessionInfo;
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Builds the table list grouped by table category (facture output kind). A tableCategory
        /// of 0 returns every category, and any other value keeps only the matching one.
        /// </summary>
        public TableCategoryCollection GetTableInfo(SessionInfo session,int tableCategory = 0)
        {
            try
            {
                TableCategoryCollection tableCategories = new TableCategoryCollection();
                // The table data is read through a PPCWCFService built with a null session rather
                // than one looked up from a token.
                PPCServerWCFService.BaseClasses.DatasetTable table = new PPCServerWCFService.PPCWCFService(null).GetTableInfo();

                foreach (FACTURE_OUTPUT_KINDRow factureOutputKindRow in table.FACTURE_OUTPUT_KIND)
                {
                    // For example, tableCategory 3 keeps only the kind whose id is 3, and 0
                    // matches every kind.
                    if (tableCategory==0 || factureOutputKindRow.FACTURE_OUTPUT_KIND_ID==tableCategory)
                    {
                        // These are the child table rows of this kind, found through the DataSet
                        // relation.
                        FACTURE_OUTPUTRow[] factureOutputRows = factureOutputKindRow.GetFACTURE_OUTPUTRows();

                        // Categories with no tables are left out of the result entirely, not sent
                        // as empty groups.
                        if (factureOutputRows.Count() != 0)
                        {
                            TableCategory tableCategory1 = new TableCategory();
                            tableCategory1.Id = factureOutputKindRow.FACTURE_OUTPUT_KIND_ID;
                            tableCategory1.Name = factureOutputKindRow.FACTURE_OUTPUT_KIND_NAME_VC;
                            foreach (FACTURE_OUTPUTRow factureOutputRow in factureOutputRows)
                            {
                                Table table1 = new Table();
                                table1.Id = factureOutputRow.FACTURE_OUTPUT_ID;
                                table1.Name = factureOutputRow.FACTURE_OUTPUT_NAME_VC;
                                table1.Description = factureOutputRow.FACTURE_OUTPUT_DESCRIPTION_VC;
                                // Status is copied as the raw stored number, without translation.
                                table1.Status = factureOutputRow.FACTURE_OUTPUT_STATUS_IN;
                                tableCategory1.Tables.Add(table1);
                            }
                            tableCategories.TableCategories.Add(tableCategory1);

                        }
                    }
                }
                return tableCategories;
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns one Bank per BANK_POS row, copying only the id and name. An empty table gives an
        /// empty BankCollection.
        /// </summary>
        public BankCollection GetBanks(SessionInfo session)
        {
            try
            {
                BankCollection banks = new BankCollection();

                PPCServerWCFService.BaseClasses.DataSetBankPos bankDataset = new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).GetBankPOS();

                foreach (BANK_POSRow bankPosRow in bankDataset.BANK_POS)
                {
                    Bank bank = new Bank();
                    bank.Id = bankPosRow.BANK_POS_ID;
                    bank.Name = bankPosRow.BANK_POS_NAME_VC;

                    banks.Banks.Add(bank);
                }

                return banks;
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Passes the status number through unchanged from the server service.
        /// </summary>
        public int GetTableStatus(SessionInfo session, int tableId)
        {
            try
            {
                return new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).GetTableStatus(tableId);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Converts the menu DataSet into a Menu. It keeps only ware categories that contain at
        /// least one ware, and it adds every description row whether or not a ware uses it.
        /// </summary>
        public Menu GetMenu(SessionInfo session)
        {
            try
            {
                Menu menu = new Menu();

                PPCServerWCFService.BaseClasses.DatasetMenu menuDataset = new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).GetMenu();

                foreach (WARE_CATEGORYRow wc in menuDataset.WARE_CATEGORY)
                {
                    // These are the category's wares, found through the DataSet relation; a
                    // category with none is skipped below.
                    var wareRows = wc.GetWARERows();

                    if (wareRows.Count() != 0)
                    {
                        WareCategory newWC = new WareCategory { Id = wc.WARE_CATEGORY_ID, Name = wc.WARE_CATEGOR_NAME_VC };

                        // An ImageId of -1 means no image, so no fetch is made. Every other id
                        // triggers a separate GetWareImageById call, and each call builds its own
                        // service and session lookup.
                        if (wc.ImageId != -1)
                        {
                            newWC.Image = GetWareImageById(session, wc.ImageId);
                        }


                        foreach (WARERow w in wareRows)
                        {
                            // Both price columns are copied as they are, so the client can choose
                            // between Price and Price2.
                            Ware newWare = new Ware
                            {
                                WareStatus = w.WareStatus,
                                Id = w.WARE_ID,
                                Name = w.WARE_NAME_VC,
                                Price = w.WARE_PRICE_IN,
                                Price2 = w.WARE_PRICE2_IN,
                                Ingredients = w.WARE_INGREDIENTS_VC,
                                NutritionFacts = w.WARE_NUTRITION_FACTS_VC
                            };

                            // Only image references (ids and display order) are attached to a
                            // ware; the image bytes are not loaded here.
                            foreach (WARE_IMAGESRow wareImagesRow in w.GetWARE_IMAGESRows())
                            {
                                newWare.WareImages.Add(new WareImages
                                {
                                    Id = wareImagesRow.WARE_IMAGES_ID,
                                    WareId = wareImagesRow.WARE_ID,
                                    ImageId = wareImagesRow.IMAGE_ID,
                                    ImageDisplayOrder = wareImagesRow.WARE_IMAGE_DISPLAY_ORDER_IN
                                });
                            }

                            // Only the ids of selectable descriptions are stored on the ware; the
                            // clients match them against menu.Descriptions, which is filled after
                            // the categories.
                            foreach (WARE_SELECTED_DESCRPTIONRow selectedDescriptionRow in w.GetWARE_SELECTED_DESCRPTIONRows())
                            {
                                newWare.SelectableDescriptionIds.Add(selectedDescriptionRow.DESCRIPTION_ID);
                            }

                            newWC.Wares.Add(newWare);

                        }

                        menu.WareCategories.Add(newWC);
                    }
                }

                // Description rows are read from the whole dataset, not per ware, so each
                // description appears once in the menu.
                foreach (DESCRIPTIONRow de in menuDataset.DESCRIPTION)
                {
                    Description newDes = new Description { Id = de.DESCRIPTION_ID, Name = de.DESCRIPTION_VC, Price = de.DESCRIPTION_PRICE_IN };

                    menu.Descriptions.Add(newDes);
                }

                return menu;
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns null when the image lookup yields no row, so callers must allow for a missing
        /// image. Otherwise, the content bytes and metadata are copied from the first row.
        /// </summary>
        public BaseClasses.Image GetWareImageById(SessionInfo session, int imageId)
        {
            try
            {
                BaseClasses.Image image = null;
                // FirstOrDefault takes the first IMAGES row, or null if the returned dataset has
                // none.
                PPCServerWCFService.BaseClasses.DatasetMenu.IMAGESRow img = new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).GetImage(imageId).IMAGES.FirstOrDefault();
                if (img != null)
                {
                    image = new BaseClasses.Image();
                    image.Id = img.IMAGES_ID;
                    image.Name = img.IMAGES_NAME_VC;
                    image.Type = img.IMAGES_TYPE_VC;
                    image.Modified = img.IMAGES_LAST_MODIFIED_DT;
                    image.Content = img.IMAGES_CONTENT_VB;
                }
                return image;
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }

        }

        /// <summary>
        /// Fetches a page of a member's recent factures and converts them to client Factures; index
        /// and take are passed straight to the server for paging.
        /// </summary>
        public List<Facture> GetMemberSummaryLastOrder(SessionInfo session, int memberId, int index, int take)
        {
            try
            {
                var facturesSales = new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).GetMemberSummaryLastOrder(memberId, index, take);
                return FetchFactureFromSalesEntityModelsFacture(session, facturesSales);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads one facture with its lines and member data. A result without a DatasetFacture
        /// becomes an empty Facture rather than null.
        /// </summary>
        public Facture GetFactureById(SessionInfo session, int factureId)
        {
            try
            {
                var factureSales = new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).GetFactureById(factureId);

                return FetchFactureFromDatasetFacture(session, factureSales);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Passes searchText to the server search, then converts the member rows to id, name and
        /// mobile only.
        /// </summary>
        public List<BaseClasses.Member> SearchMembersWithPaging(SessionInfo session, string searchText)
        {
            try
            {
                var datasetMember = new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).SearchMembersWithPaging(searchText);
                return FetchMemberFromDatasetMember(session, datasetMember);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Passes the mobile string unchanged to the server and returns its member id result as is.
        /// </summary>
        public int GetMemberIdByMobileMember(SessionInfo session, string mobileMember)
        {
            try
            {
                return new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).GetMemberIdByMobileMember(mobileMember);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns null when no member has this mobile; AddNewMember relies on that null to decide
        /// it must create one.
        /// </summary>
        private Zennenex.POS.Model.Members.EntityModels.Member GetMemberByMobileNumber(SessionInfo session, string mobileMember)
        {
            try
            {
                return new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).GetMemberByMobileNumber(mobileMember);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves changes to an existing member entity and returns the entity the server gives back.
        /// </summary>
        private Zennenex.POS.Model.Members.EntityModels.Member EditMember(SessionInfo session, Zennenex.POS.Model.Members.EntityModels.Member member)
        {
            try
            {
                return new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).EditMember(member);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Always returns true when the server call does not throw; any return value from the
        /// server call is not used.
        /// </summary>
        public bool ChangeMemberByTableId(SessionInfo session, int tableId, int memberId)
        {
            try
            {
                new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).ChangeMemberByTableId(tableId, memberId);

                return true;
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Same conversion as GetFactureById, but the facture is chosen by the table it is open on.
        /// </summary>
        public Facture GetFactureByTableId(SessionInfo session, int tableId)
        {
            try
            {
                var factureSales = new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).GetFactureByTableId(tableId);

                return FetchFactureFromDatasetFacture(session, factureSales);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves a facture through the older save path. When isEdited is true, it first refuses the
        /// save if FinishedWares reports a message. For digital-menu sources, it then attaches a
        /// member to the table after the save.
        /// </summary>
        public bool SaveFacture(SessionInfo session, Facture factureInfo, bool isEdited)
        {
            try
            {
                // The dataset is built before any check, so a malformed Facture fails here before
                // the server is contacted.
                var df = FetchDatasetFactureFromFacture(session, factureInfo);
                PPCWCFService ppcService = new PPCWCFService(ConvertSessionInfoToSession(session));
                if (isEdited)
                {
                    // A non-empty string from FinishedWares becomes the exception message, which
                    // stops the save. A null or empty string lets the save proceed.
                    var finished = ppcService.FinishedWares(factureInfo.Id);

                    if (!string.IsNullOrEmpty(finished))
                        throw new Exception(finished);
                }

                // SOURCE_TYPE_ID is already set to 0 in the dataset when the source type is null,
                // so this only overrides it when the client sent one.
                if (factureInfo.FactureSourceType != null)
                    df.FACTURE[0].SOURCE_TYPE_ID = (int)factureInfo.FactureSourceType;

                // Factures from the external digital menu are recorded under the configured
                // digital-menu user, replacing the UserId the client sent.
                if (factureInfo.FactureSourceType == (int)FactureSourceType.ExternalDigitalMenu)
                    df.FACTURE[0].USERS_ID = CurrentSettings.DigitalMenuUserId;


                // The facture is saved before the member step below, so a failure there throws
                // even though the facture is already stored.
                var factureInfoSaveFacture = ppcService.SaveFacture(df, isEdited);

                // Member handling applies only to the two digital-menu source types and only when
                // a mobile is present.
                if (factureInfo.FactureSourceType != null &&
                    (factureInfo.FactureSourceType == (int)FactureSourceType.ExternalDigitalMenu ||
                    factureInfo.FactureSourceType == (int)FactureSourceType.DigitalMenu))
                {
                    if (factureInfo.Mobile != null)
                    {
                        // AddNewMember finds the member by mobile or creates one. An empty mobile
                        // after trimming yields id 1 without any lookup.
                        var memberId = AddNewMember(session, factureInfo.MemberName, factureInfo.Mobile);
                        if (memberId != null)
                            ChangeMemberByTableId(session, factureInfo.TableId, (int)memberId);
                    }
                }

                return factureInfoSaveFacture;

            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }

        }

        /// <summary>
        /// Copies each reservation's id, reserver name, guest count and start time; the start time
        /// is applied through SetDateTime rather than assigned directly.
        /// </summary>
        public ReservationCollection GetReservations(SessionInfo session)
        {
            try
            {
                ReservationCollection reservations = new ReservationCollection();

                PPCServerWCFService.BaseClasses.DatasetReservation reservationsDet = new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).GetReservations();

                foreach (ReservationRow r in reservationsDet.Reservation)
                {
                    BaseClasses.Reservation reserv = new BaseClasses.Reservation();

                    reserv.Id = r.RESERVATION_ID;
                    reserv.ReserverName = r.RESERVATION_RESERVER_NAME_VC;
                    reserv.GuestNumber = r.RESERVATION_GUEST_COUNT_IN;
                    reserv.SetDateTime(r.RESERVATION_FROM_DATETIME_DT);

                    reservations.Reservations.Add(reserv);
                }

                return reservations;

            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Links an existing facture to a reservation and returns the server's result.
        /// </summary>
        public bool BindFactureToReserve(SessionInfo session, int factureID, int reserveID)
        {
            try
            {
                return new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).BindFactureToReserve(factureID, reserveID);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Passes the print and pay-off request to the server unchanged. factureRowVersion lets the
        /// server compare the facture version the client last saw.
        /// </summary>
        public bool PrintAndPayOffFacture(SessionInfo session, int tableId, bool doPrint, bool doPayoff, int userId, int bankId, string printerName, int bankPOSPrice, byte[] factureRowVersion)
        {
            try
            {
                var ppc = new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session));
                return ppc.PrintAndPayOffFacture(tableId, doPrint, doPayoff, userId, bankId, printerName, bankPOSPrice, factureRowVersion);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Sends the table's order to print. isEdited and the row version are passed through so the
        /// server can decide what to print and check the version.
        /// </summary>
        public bool PrintOrder(SessionInfo session, int tableID, bool isEdited, byte[] factureRowVersion)
        {
            try
            {
                var ppc = new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session));
                return ppc.PrintOrder(tableID, isEdited, factureRowVersion);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the order text for the table as a string produced by the server, instead of
        /// sending it to a printer.
        /// </summary>
        public string GetPrintOrderStringOnPacket(SessionInfo session, int tableID)
        {
            try
            {
                var ppc = new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session));
                return ppc.GetPrintOrderStringOnPacket(tableID);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Moves a facture to another table and returns the server's result.
        /// </summary>
        public bool ChangeTableOfFacture(SessionInfo session, int factureID, int tableID)
        {
            try
            {
                return new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).ChangeTableOfFacture(factureID, tableID);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// A liveness check used by the client; ppcName identifies the calling device to the
        /// server.
        /// </summary>
        public bool AreYouAlive(SessionInfo session, string ppcName)
        {
            try
            {
                return new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).AreYouAlive(ppcName);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the server's settings object for the given user without converting it.
        /// </summary>
        public PPCServerWCFService.BaseClasses.PpcSetting GetSettings(SessionInfo session, int userId)
        {
            try
            {
                return new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).GetSettings(userId);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Builds the same dataset that a save would send and asks the server whether the wares are
        /// available. A returned message describes what is not available.
        /// </summary>
        public string AreWaresAvailable(SessionInfo session, Facture factureInfo, bool isEdited)
        {
            try
            {
                var df = FetchDatasetFactureFromFacture(session, factureInfo);
                return new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).AreWaresAvailable(df, isEdited);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Posts a message for the waiter of a table; the result comes from the server's message
        /// handling.
        /// </summary>
        public bool SendMessageForWaiter(SessionInfo session, int tableId, string message)
        {
            try
            {
                return new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).SendMessageForWaiter(tableId, message);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Removes a waiter message by id; the table id is passed as well so the server can act on
        /// that table's messages.
        /// </summary>
        public bool DeleteMessageForWaiter(SessionInfo session, int messageId, int tableId)
        {
            try
            {
                return new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).DeleteMessageForWaiter(messageId, tableId);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the server's message DTOs directly, without converting them into client types.
        /// </summary>
        public List<Zennenex.RabbitMQ.Sender.DTO.MessageDto> GetAllMessageForWaiter(SessionInfo session)
        {
            try
            {
                return new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).GetAllMessageForWaiter();
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns null when the server has no message for the table. Otherwise the text is wrapped
        /// together with the table id it belongs to.
        /// </summary>
        public MessageTable GetMessageFromCustomer(SessionInfo session, int tableId)
        {
            try
            {
                string message = new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).GetMessageFromCustomer(tableId);
                if (message == null)
                    return null;
                MessageTable messageTable = new MessageTable();

                messageTable.TableId = tableId;
                messageTable.Message = message;

                return messageTable;
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        public bool ReceivedMessage(SessionInfo session, int tableId, bool isReceived)
        {
            try
            {
                return new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).ReceivedMessage(tableId, isReceived);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Wraps each printer name string in a PosPrinter; an empty name list gives an empty
        /// collection.
        /// </summary>
        public PosPrinterCollection GetPrintersName(SessionInfo session)
        {
            try
            {
                var printers =new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).GetPrintersName();

                return new PosPrinterCollection()
                {
                    Printers = printers.Select(p => new PosPrinter()
                    {
                        Name = p
                    }).ToList()
                };
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// A null session counts as already logged out and returns true without contacting the
        /// server.
        /// </summary>
        public bool Logout(SessionInfo session)
        {
            try
            {
                if (session == null) return true;
                // The service is tied to the session found by the token, so Logout ends that
                // session.
                var ppcService = new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session));
                
                return ppcService.Logout();

                
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        
        #endregion

        #region Utility

        /// <summary>
        /// Turns a client SessionInfo back into the server session by looking up its token. A null
        /// SessionInfo gives a null session, which the PPCWCFService constructor then receives.
        /// </summary>
        private Zennenex.POS.Entity.Session ConvertSessionInfoToSession(SessionInfo info)
        {
            try
            {

                if (info == null)
                    return null;
                // The cast selects the Zennenex.POS.NewBusiness.ISessionService aliased at the top
                // of the file, since the using directives bring more than one session namespace
                // into scope.
                return ((ISessionService)new SessionService()).GetSessionByToken(info.Token);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves a facture through the newer console path and returns a summary. Unlike
        /// SaveFacture, it resolves the digital-menu member before saving so MEMBER_ID goes in with
        /// the facture, and it checks the table token.
        /// </summary>
        public FactureSummary SaveNewFacture(SessionInfo session, Facture factureInfo, bool isEdited, Guid currentTableToken, byte[] factureRowVersion)
        {
            try
            {
                // The row version given as an argument replaces whatever RowRevision the Facture
                // carried, so the dataset below is built with it.
                factureInfo.RowRevision = factureRowVersion;
                var ppcService = new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session));
                var df = FetchDatasetFactureFromFacture(session, factureInfo);
                PPCServerWCFService.BaseClasses.DatasetFacture.FactureSummaryDataTable data = null;
                if (factureInfo.FactureSourceType != null)
                    df.FACTURE[0].SOURCE_TYPE_ID = (int)factureInfo.FactureSourceType;

                //new member
                int? memberId = null;
                // The member is resolved before saving so its id can be written into the facture
                // row in the same save.
                if (factureInfo.FactureSourceType != null &&
                    (factureInfo.FactureSourceType == (int)FactureSourceType.ExternalDigitalMenu ||
                    factureInfo.FactureSourceType == (int)FactureSourceType.DigitalMenu))
                {
                    if (factureInfo.Mobile != null)
                    {
                        memberId = AddNewMember(session, factureInfo.MemberName, factureInfo.Mobile);
                        if (memberId != null)
                            df.FACTURE[0].MEMBER_ID = (int)memberId;
                    }
                }

                //صدور فاکتور
                data = ppcService.SaveFactureForNewConsole(df, isEdited, currentTableToken);

                //اختصاص مشتری به میز
                if (factureInfo.FactureSourceType != null &&
                    (factureInfo.FactureSourceType == (int)FactureSourceType.ExternalDigitalMenu ||
                    factureInfo.FactureSourceType == (int)FactureSourceType.DigitalMenu))
                {
                    if (factureInfo.Mobile != null)
                    {
                        if (memberId != null)
                            data[0].RowRevision = ppcService.ChangeMemberByTableId(factureInfo.TableId, (int)memberId);
                    }
                }


                var result = new FactureSummary();

                // An unsuccessful save returns a FactureSummary left at its default values, with
                // IsSuccessful false, rather than throwing.
                if (Convert.ToBoolean(data[0]["IsSuccessful"]))
                {
                    result.FactureId = Convert.ToInt32(data[0]["FactureId"]);
                    result.TotalPrice = Convert.ToInt32(data[0]["TotalPrice"]);
                    result.CreateDate = Convert.ToDateTime(data[0]["CreateDate"]);
                    result.IsSuccessful = Convert.ToBoolean(data[0]["IsSuccessful"]);
                    // A RowRevision value that cannot be cast to a byte array is ignored, leaving
                    // result.RowRevision at its default while the other fields stay filled.
                    try
                    {
                        result.RowRevision = (byte[])data[0]["RowRevision"];

                    }
                    catch (Exception)
                    {
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Converts sales entity factures into client Factures, including their lines and each
        /// line's description ids. UserId, Date, Member, and each line's WareId, Quantity,
        /// UnitPrice and Ware are read without null checks.
        /// </summary>
        private List<Facture> FetchFactureFromSalesEntityModelsFacture(SessionInfo session, List<Zennenex.POS.Model.Sales.EntityModels.Facture> Factures)
        {
            try
            {
                var factures = new List<Facture>();
                foreach (var fa in Factures)
                {
                    // Nullable totals and discounts fall back to 0 through GetValueOrDefault,
                    // while UserId and Date use .Value and throw when they are missing.
                    var facture = new Facture
                    {
                        Id = fa.Id,
                        UserId = fa.UserId.Value,
                        TableId = fa.FactureOutputId.GetValueOrDefault(),
                        Description = fa.Descriptions,
                        KitchenDescription = fa.KitchenDescription,
                        DampingPrice = fa.DiscountPrice.GetValueOrDefault(),
                        DampingPercent = fa.DiscountPercent.GetValueOrDefault(),
                        TotalPrice = fa.TotalPrice.GetValueOrDefault(),
                        TotalPrint = fa.TotalPrint.GetValueOrDefault(),
                        CreateDate = fa.Date.Value,
                        FactureSourceType = fa.SourceTypeId ?? null,
                        MemberName = fa.Member.Name,
                        RowRevision = fa.RowRevision
                    };
                 

                    foreach (var factureContainer in fa.FactureContainers)
                    {
                        var fct = new FactureContainer
                        {
                            Id = factureContainer.Id,
                            RowNumber = factureContainer.RowNumber.GetValueOrDefault(),
                            WareId = factureContainer.WareId.Value,
                            Quantity = factureContainer.Quantity.Value * -1,
                            Price = factureContainer.UnitPrice.Value,
                            Description = factureContainer.Descriptions,
                            WareName = factureContainer.Ware.Name
                        };

                        foreach (var descriptionContainer in factureContainer.FactureContainerDescriptions)
                        {
                            fct.Descriptions.Add(new FactureContainerDescription { DescriptionId = descriptionContainer.DescriptionId });
                        }
                        facture.FactureContainers.Add(fct);
                    }

                    factures.Add(facture);

                }

                return factures;
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Converts a server Facture into a client Facture using the first FACTURE row and the
        /// first Member row. A missing DatasetFacture gives an empty Facture, and a missing member
        /// row throws.
        /// </summary>
        private Facture FetchFactureFromDatasetFacture(SessionInfo session, PPCServerWCFService.BaseClasses.Facture facture)
        {
            try
            {
                // This service instance is needed only to compute EntryTime from the facture time.
                var ppcService = new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session));
                if (facture.DatasetFacture == null)
                    return new Facture();
                // Only the first FACTURE row is read; any further rows in the dataset are ignored.
                var f = facture.DatasetFacture.FACTURE[0];
                var newFacture = new Facture
                {
                    Id = f.FACTURE_ID,
                    UserId = f.USERS_ID,
                    TableId = f.FACTURE_OUTPUT_ID,
                    Description = f.FACTURE_DESCRIPTION_VC,
                    KitchenDescription = f.Facture_kitchenDescription_VC,
                    DampingPrice = f.FACTURE_DAMPING_PRICE_IN,
                    DampingPercent = f.FACTURE_DAMPING_IN,
                    TotalPrice = f.FACTURE_TOTAL_PRICE_IN,
                    TotalPrint = f.FACTURE_Total_PRINT_NO_IN,
                    CreateDate = f.FACTURE_TIMEDATE_DT,
                    EntryTime = ppcService.GetTimeSpanOrderDate(f.FACTURE_TIMEDATE_DT),
                    FactureOutputState = f.FactureOutputState,
                    GuestCount = f.GuestCount,
                    MemberName = facture.DataSetMember.Member[0].MEMBER_NAME_VC ?? string.Empty,
                    Mobile = facture.DataSetMember.Member[0].MEMBER_MOBILE_VC ?? string.Empty,
                    RowRevision = f.RowRevision
                };

                // Lines come from the FACTURE_CONTAINER rows related to this facture row, and each
                // line's description ids come from its own related rows.
                foreach (var factureContainer in f.GetFACTURE_CONTAINERRows())
                {
                    var fct = new FactureContainer
                    {
                        Id = factureContainer.FACTURE_CONTAINER_ID,
                        RowNumber = factureContainer.FACTURE_CONTAINER_ROW,
                        WareId = factureContainer.WARE_ID,
                        Quantity = factureContainer.FACTURE_CONTAINER_WARE_QUANTITY_VC,
                        Price = factureContainer.FACTURE_CONTAINER_WARE_PRICE_IN,
                        Description = factureContainer.FACTURE_CONTAINER_DESCRIPTION_VC
                    };

                    foreach (var descriptionContainer in factureContainer.GetFACTURE_CONTAINER_DESCRIPTIONRows())
                    {
                        fct.Descriptions.Add(new FactureContainerDescription { DescriptionId = descriptionContainer.DESCRIPTION_ID });
                    }
                    newFacture.FactureContainers.Add(fct);
                }

                return newFacture;
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Copies only the id, name and mobile of each member row; an empty table gives an empty
        /// list.
        /// </summary>
        private List<BaseClasses.Member> FetchMemberFromDatasetMember(SessionInfo session, PPCServerWCFService.BaseClasses.DataSetMember dsmember)
        {
            try
            {
                var members = new List<BaseClasses.Member>();
                foreach (PPCServerWCFService.BaseClasses.DataSetMember.MemberRow m1 in dsmember.Member.Rows)
                {
                    members.Add(new BaseClasses.Member
                    {
                        Id = m1.MEMBER_ID,
                        Name = m1.MEMBER_NAME_VC,
                        Mobile = m1.MEMBER_MOBILE_VC
                    });
                }
                return members;
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Builds a one-facture DatasetFacture from a client Facture, holding one FACTURE row, its
        /// container rows and their description rows. Both SaveFacture and AreWaresAvailable send
        /// this dataset to the server.
        /// </summary>
        private PPCServerWCFService.BaseClasses.DatasetFacture FetchDatasetFactureFromFacture(SessionInfo session, Facture factureInfo)
        {
            try
            {
                var dataSetFacture = new PPCServerWCFService.BaseClasses.DatasetFacture();
                // The literal text "null" sent by the client is treated as an empty description,
                // and this also changes the passed Facture object.
                if (factureInfo.Description == "null")
                    factureInfo.Description = "";

                // A null FactureSourceType is stored as 0. The RowRevision given last is what the
                // server can compare for concurrent edits.
                dataSetFacture.FACTURE.AddFACTURERow(factureInfo.Description,
                    factureInfo.TableId,
                    factureInfo.UserId,
                    factureInfo.DampingPercent,
                    factureInfo.DampingPrice, factureInfo.TotalPrice,
                    factureInfo.TotalPrint,
                    factureInfo.FactureSourceType == null ? 0 : (int)factureInfo.FactureSourceType,
                    factureInfo.CreateDate,
                    factureInfo.KitchenDescription,
                    factureInfo.GuestCount,
                    factureInfo.FactureOutputState,
                    1, factureInfo.RowRevision);

                // FACTURE_ID is set after the row is added, so the client's facture id takes the
                // place of any value the row received when it was added.
                dataSetFacture.FACTURE[0].FACTURE_ID = factureInfo.Id;

                // j tracks the index of the container row just added. Because the table starts
                // empty and rows are added in order, FACTURE_CONTAINER[j] is always the row fc;
                // for example, the third line has j = 2.
                int j = 0;
                foreach (var factureContainerInfo in factureInfo.FactureContainers)
                {
                    PPCServerWCFService.BaseClasses.DatasetFacture.FACTURE_CONTAINERRow fc = dataSetFacture.FACTURE_CONTAINER.NewFACTURE_CONTAINERRow();
                    // The same literal "null" handling applies to each line's description.
                    if (factureContainerInfo.Description == "null")
                        factureContainerInfo.Description = "";

                    fc.FACTURE_ID = factureInfo.Id;
                    fc.FACTURE_CONTAINER_ROW = factureContainerInfo.RowNumber;
                    fc.WARE_ID = factureContainerInfo.WareId;
                    fc.FACTURE_CONTAINER_WARE_QUANTITY_VC = factureContainerInfo.Quantity;
                    fc.FACTURE_CONTAINER_WARE_PRICE_IN = factureContainerInfo.Price;
                    fc.FACTURE_CONTAINER_DESCRIPTION_VC = factureContainerInfo.Description;
                    dataSetFacture.FACTURE_CONTAINER.AddFACTURE_CONTAINERRow(fc);

                    // A null Descriptions collection is skipped, so a line can be sent without any
                    // description list.
                    if (factureContainerInfo.Descriptions != null)
                    {
                        foreach (FactureContainerDescription description in factureContainerInfo.Descriptions)
                        {
                            // Each description row is attached to its parent container row through
                            // the DataSet relation, not by copying an id.
                            dataSetFacture.FACTURE_CONTAINER_DESCRIPTION.AddFACTURE_CONTAINER_DESCRIPTIONRow(dataSetFacture.FACTURE_CONTAINER[j], description.DescriptionId);
                        }
                    }
                    j++;

                }
                return dataSetFacture;
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Finds or creates a member by mobile and returns its id. A mobile that is empty after
        /// trimming returns 1 without any lookup, and a null mobile throws on Trim.
        /// </summary>
        private int? AddNewMember(SessionInfo session, string memberName, string mobile)
        {
            try
            {
                var ppcService = new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session));
                Zennenex.POS.Model.Members.EntityModels.Member membrFromDataBase = null;
                if (string.IsNullOrEmpty(mobile.Trim()))
                    return 1; //عضو همیشه پیش فرض

                // The lookup uses the trimmed mobile, but a new member is created below with the
                // mobile as given, untrimmed.
                membrFromDataBase = GetMemberByMobileNumber(session, mobile.Trim());
                if (membrFromDataBase == null)
                {
                    var datasetMember = new PPCServerWCFService.BaseClasses.DataSetMember();
                    // The member id 0 here is only a placeholder in the new row; CreateMember
                    // returns the id the member is actually given.
                    datasetMember.Member.AddMemberRow(0, memberName, null, mobile);
                    return ppcService.CreateMember(datasetMember);
                }
                else
                {
                    // An existing member's name is replaced only when the stored name is null or
                    // empty and differs from memberName; names already set are kept.
                    if (string.IsNullOrEmpty(membrFromDataBase.Name) && membrFromDataBase.Name != memberName)
                    {
                        membrFromDataBase.Name = memberName;
                        EditMember(session, membrFromDataBase);
                    }

                    // The existing member's id is returned whether or not its name was updated.
                    return membrFromDataBase?.Id;
                }


            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }


        #endregion

        /// <summary>
        /// Copies each user's id and name, and turns a null full name into an empty string so
        /// FullName is never null.
        /// </summary>
        public List<User> GetUsers(SessionInfo session)
        {
            try
            {
                PPCServerWCFService.BaseClasses.DatasetUser users =
                    new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).GetUsers();

                List<User> list = new List<User>();

                foreach(PPCServerWCFService.BaseClasses.DatasetUser.USERSRow user in users.USERS.Rows)
                {
                    User newUser = new User();
                    newUser.Id = user.USERS_ID;
                    newUser.UserName = user.USERS_NAME_VC;
                    // The typed row throws when a null column is read directly, so the null check
                    // must come before reading the full name.
                    if (!user.IsUSERS_FULL_NAME_VCNull())
                    {
                        newUser.FullName = user.USERS_FULL_NAME_VC;
                    }
                    else
                    {
                        newUser.FullName = "";
                    }

                    list.Add(newUser);
                }

                return list;

            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Resolves the member through AddNewMember (lookup, creation or the id 1 for an empty
        /// mobile), then assigns that member to the table.
        /// </summary>
        public bool CreateMemberAndAssignToTable(SessionInfo session,string memberName,string mobile, int tableId)
        {
            try
            {
                var memberId = AddNewMember(session, memberName, mobile);

                // memberId.Value throws if AddNewMember returned null, and the exception is logged
                // and rethrown by the catch below.
                ChangeMemberByTableId(session, tableId, memberId.Value);

                return true;
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        /// <summary>
        /// Asks the server for a new table token; SaveNewFacture later takes such a token as
        /// currentTableToken.
        /// </summary>
        public Guid ChangeTableToken(SessionInfo session, int tableId)
        {
            try
            {
                return new PPCServerWCFService.PPCWCFService(ConvertSessionInfoToSession(session)).ChangeTableToken(tableId);
            }
            catch (Exception ex)
            {
                LogToFile(ex);
                throw;
            }
        }

        #region Logs

        /// <summary>
        /// Records the exception through Logger under this class type. The method passed is the one
        /// found by reflection at this point, which is LogToFile itself.
        /// </summary>
        public void LogToFile(Exception ex)
        {
            Logger.SaveError(ex, typeof(PPCServiceAndroid), MethodBase.GetCurrentMethod());
        }

        #endregion
    }
}
