/*
 * Data contract whose Id and Name both take part in serialization.
 */
using System.Runtime.Serialization;

namespace Zennenex.RabbitMQ.Common.Consumer {
	[DataContract]
	public class QueueName {
		[DataMember]
		public int Id { get; set; }
		[DataMember]
		public string Name { get; set; }
		public QueueName() {
		}
	}
}
