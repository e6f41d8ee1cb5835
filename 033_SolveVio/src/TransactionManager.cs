/*
 * Posts transaction steps to the /v2.2 transaction endpoints. Each method builds a small
 * dictionary body and sends it synchronously through the shared ApiClient. Start may omit the id,
 * while every other call carries a transaction_id that the caller passes in each time. These
 * methods keep no state between calls, so any ordering of start, message, pre-apply, apply,
 * confirm and cancel is enforced only by the server.
 */
using System;
using System.Collections.Generic;

namespace SolveVio
{
    public class TransactionManager
    {
        public readonly SolveVioClient client;
        public TransactionManager(SolveVioClient client)
        {
            this.client = client;
        }

        public TransactionApplyResponse Apply(string TransactionId)
        {
            var body = new Dictionary<string, string>
            {
                {"transaction_id", TransactionId}
            };

            return client.api.Post<TransactionApplyResponse>($"/v2.2/transaction/apply", body);
        }

        /// <summary>
        /// Cancel and Confirm send the same two fields and differ only in endpoint and nothing
        /// else.
        /// </summary>
        public ConfirmResponse Cancel(string TransactionId, string MessageAnswer)
        {
            var body = new Dictionary<string, string>
            {
                {"transaction_id", TransactionId},
                {"message_answer", MessageAnswer}
            };

            return client.api.Post<ConfirmResponse>($"/v2.2/transaction/cancel", body);
        }

        public ConfirmResponse Confirm(string TransactionId, string MessageAnswer)
        {
            var body = new Dictionary<string, string>
            {
                {"transaction_id", TransactionId},
                {"message_answer", MessageAnswer}
            };

            return client.api.Post<ConfirmResponse>($"/v2.2/transaction/confirm", body);
        }

        public BaseTransactionResponse Message(string TransactionId, string Tag, string InputValue)
        {
            var body = new Dictionary<string, string>
            {
                {"transaction_id", TransactionId},
                {"tag", Tag},
                {"input_value", InputValue}
            };

            return client.api.Post<BaseTransactionResponse>($"/v2.2/transaction/message", body);
        }

        /// <summary>
        /// Origin defaults to "pdv", the same value CupomForm sends.
        /// </summary>
        public BaseTransactionResponse PreApply(string TransactionId, List<ItemPreApply> Items, string Origin = "pdv")
        {
            var body = new Dictionary<string, object>
            {
                {"transaction_id", TransactionId},
                {"items", Items},
                {"origin", Origin}
            };

            return client.api.Post<BaseTransactionResponse>($"/v2.2/transaction/pre-apply", body);
        }

        /// <summary>
        /// Every argument defaults to empty. document_no and phone are added only when non-empty,
        /// so with neither the context is {}. transaction_id is always sent, as "" when omitted;
        /// for example, Start("123") posts
        /// {"transaction_id":"","transaction_context":{"document_no":"123"}}.
        /// </summary>
        public BaseTransactionResponse Start(string DocumentNo = "", string Phone = "", string transactionId = "")
        {
            var transactionContext = new Dictionary<string, string>();

            if (!String.IsNullOrEmpty(DocumentNo))
            {
                transactionContext.Add("document_no", DocumentNo);
            }

            if (!String.IsNullOrEmpty(Phone))
            {
                transactionContext.Add("phone", Phone);
            }

            var body = new Dictionary<string, object>
            {
                {"transaction_id", transactionId},
                {"transaction_context", transactionContext}
            };

            return client.api.Post<BaseTransactionResponse>($"/v2.2/transaction/start", body);
        }
    }
}
