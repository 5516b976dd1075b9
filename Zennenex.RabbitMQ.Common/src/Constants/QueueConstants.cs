/*
 * Holds the fixed names that producers and consumers must share: exchange names, durable queue
 * names and an enum whose member names serve as routing keys. Each exchange name's prefix matches
 * the exchange type that MappingQueueToExchange pairs with it.
 */
namespace Zennenex.RabbitMQ.Common.Constants {
    /// <summary>
    /// These are static readonly, not const, so other assemblies read the value at run time instead
    /// of copying it in when they compile.
    /// </summary>
    public static class ExchangeConstants {
        public static readonly string InvoicesFanoutExchangeName = "fanout.exchange.invoices";
        public static readonly string TablesStatusFanoutExchangeName = "fanout.exchange.tablesStatus";
        public static readonly string SettingsFanoutExchangeName = "fanout.exchange.settings";
        public static readonly string MenuFanoutExchangeName = "fanout.exchange.menu";
        public static readonly string SessionCloseExchangeName = "fanout.exchange.sessionClose";
        public static readonly string ChangeTableOfFactureFanoutExchangeName = "fanout.exchange.changeTableOfFacture";
        public static readonly string MessageForWaiterDirectExchangeName = "direct.exchange.messageForWaiter";
    }
    /// <summary>
    /// Both sides must use the same text. A queue declared with a different name would be a
    /// separate, empty queue.
    /// </summary>
    public static class QueueConstants {
        public static readonly string InvoicesQueueName = "ZennenexInvoicesSendReceiveQueueUserId";
        public static readonly string SettingsQueueName = "ZennenexSettingsSendReceiveQueueUserId";
        public static readonly string TablesStatusQueueName = "ZennenexTablesStatusSendReceiveQueueUserId";
        public static readonly string MenuQueueName = "ZennenexMenuSendReceiveQueueUserId";
        public static readonly string ChangeTableOfFactureQueueName = "ZennenexChangeTableOfFactureSendReceiveQueueUserId";
        public static readonly string MessageForWaiterQueueName = "ZennenexMessageForWaiterSendReceiveQueueUserId";
        public static readonly string SessionCloseQueueName = "ZennenexSessionCloseSendReceiveQueueUserId";
    }
    /// <summary>
    /// When a member is used as a key through ToString, the key is its name. Renaming a member
    /// changes the key; reordering members does not.
    /// </summary>
    public enum RoutingKeyConstants {
        Invoice,
        Setting,
        MessageForWaiterId,
        Session
    }
}
