/*
 * Declares a WCF service contract in which each method is an operation contract, so it is exposed
 * to remote callers with its parameters and return value serialized. Login is the only operation
 * that takes no SessionInfo, and it returns one. Every other operation takes a SessionInfo as its
 * first argument. The operations cover users, tables, banks, menus, images, factures, members,
 * reservations, printing, payment, settings and waiter and customer messages.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using PPCServerAndroid.BaseClasses;
using Zennenex.POS.Entity;
using Zennenex.RabbitMQ.Sender.DTO;
using Zennenex.Utility;

namespace PPCServerAndroid
{
    [ServiceContract]
    public interface IPPCServiceAndroid
    {
        /// <summary>
        /// The null default for tableCategoriesRequest is filled in at compile time only for C#
        /// callers that compile against this interface.
        /// </summary>
        [OperationContract]
        SessionInfo Login(DeviceInfo deviceInfo, string appNameAndVersion, string username, string password, TableCategoriesRequest tableCategoriesRequest = null);

        [OperationContract]
        List<User> GetUsers(SessionInfo session);

        [OperationContract]
        bool Logout(SessionInfo session);

        [OperationContract]
        TableCategoryCollection GetTableInfo(SessionInfo session, int tableCategory);

        [OperationContract]
        BankCollection GetBanks(SessionInfo session);

        [OperationContract]
        int GetTableStatus(SessionInfo session, int tableId);

        [OperationContract]
        Menu GetMenu(SessionInfo session);

        [OperationContract]
        BaseClasses.Image GetWareImageById(SessionInfo session, int imageId);

        [OperationContract]
        Facture GetFactureById(SessionInfo session, int factureId);

        /// <summary>
        /// The member's summaries come back as a list of Facture objects chosen by the index and
        /// take arguments.
        /// </summary>
        [OperationContract]
        List<Facture> GetMemberSummaryLastOrder(SessionInfo session, int memberId, int index, int take);

        [OperationContract]
        bool ChangeMemberByTableId(SessionInfo session, int tableId, int memberId);

        [OperationContract]
        List<BaseClasses.Member> SearchMembersWithPaging(SessionInfo session, string searchText);

        [OperationContract]
        int GetMemberIdByMobileMember(SessionInfo session, string mobileMember);

        [OperationContract]
        Facture GetFactureByTableId(SessionInfo session, int tableId);

        [OperationContract]
        bool SaveFacture(SessionInfo session, Facture factureInfo, bool isEdited);

        /// <summary>
        /// Unlike SaveFacture, this takes a table token Guid of the type ChangeTableToken returns
        /// and a facture row-version byte array, and it returns a FactureSummary instead of a bool.
        /// </summary>
        [OperationContract]
        FactureSummary SaveNewFacture(SessionInfo session, Facture factureInfo, bool isEdited, Guid currentTableToken, byte[] factureRowVersion);

        [OperationContract]
        ReservationCollection GetReservations(SessionInfo session);

        [OperationContract]
        bool BindFactureToReserve(SessionInfo session, int factureID, int reserveID);

        /// <summary>
        /// One call carries both the print flag and the payoff flag, together with bank, user,
        /// printer and bank POS amount data and the facture row version.
        /// </summary>
        [OperationContract]
        bool PrintAndPayOffFacture(SessionInfo session, int tableId, bool doPrint, bool doPayoff, int userId, int bankId, string printerName, int bankPOSPrice, byte[] factureRowVersion);

        /// <summary>
        /// Takes the same row-version byte array as SaveNewFacture and PrintAndPayOffFacture.
        /// </summary>
        [OperationContract]
        bool PrintOrder(SessionInfo session, int tableId, bool isEdited, byte[] factureRowVersion);

        [OperationContract]
        string GetPrintOrderStringOnPacket(SessionInfo session, int tableId);

        [OperationContract]
        bool ChangeTableOfFacture(SessionInfo session, int factureId, int tableId);

        [OperationContract]
        bool AreYouAlive(SessionInfo session, string ppcName);

        [OperationContract]
        PPCServerWCFService.BaseClasses.PpcSetting GetSettings(SessionInfo session, int userId);

        /// <summary>
        /// Returns a string rather than a bool, so the availability answer comes back as text.
        /// </summary>
        [OperationContract]
        string AreWaresAvailable(SessionInfo session, Facture factureInfo, bool isEdited);

        [OperationContract]
        PosPrinterCollection GetPrintersName(SessionInfo session);

        [OperationContract]
        bool SendMessageForWaiter(SessionInfo session, int tableId, string message);

        /// <summary>
        /// Deleting needs both the message id and the table id.
        /// </summary>
        [OperationContract]
        bool DeleteMessageForWaiter(SessionInfo session, int messageId, int tableId);

        [OperationContract]
        List<MessageDto> GetAllMessageForWaiter(SessionInfo session);
        /// <summary>
        /// Returns the MessageTable data contract, which pairs a table id with the message text.
        /// </summary>
        [OperationContract]
        MessageTable GetMessageFromCustomer(SessionInfo session, int tableId);
        [OperationContract]
        bool ReceivedMessage(SessionInfo session, int tableId, bool isReceived);

        [OperationContract]
        bool CreateMemberAndAssignToTable(SessionInfo session, string memberName, string mobile, int tableId);

        /// <summary>
        /// Returns a Guid of the type SaveNewFacture accepts as its currentTableToken argument.
        /// </summary>
        [OperationContract]
        Guid ChangeTableToken(SessionInfo session, int tableId);
    }
}
