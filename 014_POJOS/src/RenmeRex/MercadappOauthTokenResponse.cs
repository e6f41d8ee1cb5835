/*
 * Holds an OAuth token reply and manages it in place: expired computes expiry from epoch seconds,
 * Logout resets all fields, and Patch merges a newer reply over the current values. Both methods
 * return the same instance for chaining.
 */
using System;

namespace RenmeRex
{
    public class MercadappOauthTokenResponse
    {
        public string access_token { get; set; }
        public int created_at { get; set; }
        public int expires_in { get; set; }
        public string refresh_token { get; set; }
        public string scope { get; set; }
        public string token_type { get; set; }
        /// <summary>
        /// created_at is read as seconds since the Unix epoch: created_at 1000 with expires_in 3600
        /// means expiry 4600 seconds after it, compared with UtcNow.
        /// </summary>
        public bool expired
        {
            get {
                if (created_at > 0 && expires_in > 0)
                {
                    // https://stackoverflow.com/a/1206621
                    return DateTime.UtcNow > new DateTime(1970, 1, 1).AddSeconds(created_at + expires_in);
                }
                else
                {
                    // Zero or negative times count as not expired, which includes a token just
                    // cleared by Logout.
                    return false;
                }
            }
        }

        public MercadappOauthTokenResponse Logout()
        {
            access_token = null;
            created_at = 0;
            expires_in = 0;
            refresh_token = null;
            scope = null;
            token_type = null;
            return this;
        }

        // same idea of the logout function
        // but allows true patching
        public MercadappOauthTokenResponse Patch(MercadappOauthTokenResponse data)
        {
            // Only non-null strings and positive times replace values, so a reply lacking
            // refresh_token keeps the stored one. data must not be null.
            if (data.access_token != null)
            {
                access_token = data.access_token;
            }

            if (data.created_at > 0)
            {
                created_at = data.created_at;
            }

            if (data.expires_in > 0)
            {
                expires_in = data.expires_in;
            }

            if (data.refresh_token != null)
            {
                refresh_token = data.refresh_token;
            }

            if (data.scope != null)
            {
                scope = data.scope;
            }

            if (data.token_type != null)
            {
                token_type = data.token_type;
            }

            return this;
        }
    }
}
