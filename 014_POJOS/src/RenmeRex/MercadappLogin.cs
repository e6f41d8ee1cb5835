/*
 * Describes a batch job's status: ids, a success flag, kind, stamp, an attachment URL, start,
 * finish and audit times, error text, status and percentage progress, plus several untyped object
 * fields.
 */
using System;

namespace RenmeRex
{
    public class MercadappApiAttachment
    {
        public string url { get; set; }
    }

    public class MercadappApiBatchesResponse
    {
        public int id { get; set; }
        public int market_id { get; set; }
        public int user_id { get; set; }
        public bool success { get; set; }
        public string kind { get; set; }
        public string stamp { get; set; }
        public MercadappApiAttachment attachment { get; set; }
        public DateTime? started_at { get; set; }
        public DateTime? finished_at { get; set; }
        /// <summary>
        /// Non-nullable, so an absent value reads as DateTime.MinValue, unlike the nullable start
        /// and finish times.
        /// </summary>
        public DateTime created_at { get; set; }
        public DateTime updated_at { get; set; }
        public object extras { get; set; }
        public string error_messages { get; set; }
        public string status { get; set; }
        public int progress_percentage { get; set; }
        public object emergency { get; set; }
        public object lines { get; set; }
        public object io_message_id { get; set; }
    }
}
