/*
 * HTTP client that logs in to an API with a username/password form post, then sends bearer-token
 * requests. LoginAsync stores the token and its expiry in instance fields. SendAsync checks them
 * through TokenExpirado, logs in first when needed, and attaches the token and the subscription
 * key header. It returns the response body or throws on a non-success status. Each instance owns
 * one HttpClient, whose base address comes from app settings or a default.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace RenmeRex
{
    public class RenmeRexClient
	{
		HttpClient httpClient;
		/// <summary>
		/// Relative paths such as "/v2/auth/token" resolve against this address; the default
		/// applies only when the "RenmeRex.Url" setting is absent.
		/// </summary>
		public readonly Uri BaseUri = new Uri(System.Configuration.ConfigurationManager.AppSettings["RenmeRex.Url"] ?? "https://api.renmerex.com.br");

        readonly string _subscriptionKey;
		readonly string _username;
		readonly string _password;

		string _accessToken;
		/// <summary>
		/// MinValue makes the first SendAsync call treat the token as expired and log in.
		/// </summary>
		DateTime _tokenExpireAt = DateTime.MinValue;

		public RenmeRexClient(string subscriptionKey, string username, string password)
		{
			_subscriptionKey = subscriptionKey;
			_username = username;
			_password = password;

			httpClient = new HttpClient();
			httpClient.BaseAddress = BaseUri;
		}

		bool TokenExpirado()
		{
			// Renews 60 seconds early: with expires_in 3600, the token counts as expired after
			// 3540 seconds.
			return string.IsNullOrEmpty(_accessToken) ||
				   DateTime.UtcNow >= _tokenExpireAt.AddSeconds(-60);
		}

		public async Task<bool> LoginAsync()
		{
			var form = new FormUrlEncodedContent(new[]
			{
				new System.Collections.Generic.KeyValuePair<string,string>("username", _username),
				new System.Collections.Generic.KeyValuePair<string,string>("password", _password),
			});

			var req = new HttpRequestMessage(HttpMethod.Post, "/v2/auth/token")
			{
				Content = form
			};

			req.Headers.Add("Ocp-Apim-Subscription-Key", _subscriptionKey);

			var response = await httpClient.SendAsync(req).ConfigureAwait(false);
			var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

			if (!response.IsSuccessStatusCode)
			{
				throw new Exception($"Erro no login RenmeRex: HTTP {(int)response.StatusCode} - {content}");
			}

			var obj = JObject.Parse(content);

			// Accepts either "access_token" or, when that is missing, "jwt".
			_accessToken = (string)obj["access_token"] ?? (string)obj["jwt"];
			var exp = (int?)obj["expires_in"];

			if (string.IsNullOrEmpty(_accessToken))
			{
				throw new Exception($"Login OK mas sem token no retorno: {content}");
			}

			// Without expires_in the token is assumed valid for 3600 seconds from this moment.
			_tokenExpireAt = DateTime.UtcNow.AddSeconds(exp ?? 3600);
			return true;
		}

		public async Task<string> SendAsync(HttpRequestMessage request)
		{
			if (TokenExpirado())
			{
				await LoginAsync().ConfigureAwait(false);
			}

			request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _accessToken);

			// garante header no request também (se a API exigir por request)
			if (!request.Headers.Contains("Ocp-Apim-Subscription-Key"))
				request.Headers.Add("Ocp-Apim-Subscription-Key", _subscriptionKey);

			// An HttpRequestMessage cannot be sent twice, so callers need a new one for each call.
			var response = await httpClient.SendAsync(request).ConfigureAwait(false);
			var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

			if (!response.IsSuccessStatusCode)
			{
				throw new Exception($"Erro RenmeRex: HTTP {(int)response.StatusCode} - {content}");
			}

			return content;
		}
	}
}
