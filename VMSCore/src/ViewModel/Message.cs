/*
 * Models an inbox message and a page of messages with its counts.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VMSCore.ViewModel
{
    public class Message
    {
        [JsonProperty("Id")]
        public int Id { get; set; }

        /// <summary>
        /// The JSON title key fills Subject.
        /// </summary>
        [JsonProperty("title")]
        public string Subject { get; set; }

        [JsonProperty("sender")]
        public string Sender { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("response")]
        public string Response { get; set; }

        /// <summary>
        /// createdAt is parsed into a DateTime; a missing key leaves DateTime's default value.
        /// </summary>
        [JsonProperty("createdAt")]
        public DateTime Date { get; set; }

        [JsonProperty("readingStatus")]
        public bool IsRead { get; set; }
    }

    public class MessageList
    {
        /// <summary>
        /// Filled from the JSON key count, alongside the result list of messages and the unread
        /// total.
        /// </summary>
        [JsonProperty("count")]
        public int TotalPages { get; set; }

        [JsonProperty("result")]
        public List<Message> Messages { get; set; }

        [JsonProperty("unread")]
        public int UnreadMessageCount { get; set; }
    }
}
