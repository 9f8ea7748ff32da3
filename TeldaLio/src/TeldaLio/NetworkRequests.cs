/*
 * MakeRequestPOST returns at once and leaves PostAsync running unawaited. PostAsync serializes the
 * body, awaits the reply without returning to the calling thread, and ends by queuing one callback
 * through ThreadingUtils. Callers must keep GenericGameObject's per-frame Update running to
 * receive that callback.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TeldaLio
{
	/// <summary>
	/// JSON POSTs. A 2xx answer holding a JSON object goes to onSuccess, anything else (error,
	/// timeout, other status, another kind of answer) to onFailure; both run on the foreground
	/// queue.
	/// </summary>
	public static class NetworkRequests
	{
		/// <summary>
		/// Infinite, so that only the per-call token built from timeoutMs ends a request.
		/// </summary>
		private static readonly HttpClient _client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

		public static void MakeRequestPOST(string url, Dictionary<string, object> body, Action<Dictionary<string, object>, string> onSuccess, Action<string> onFailure, int timeoutMs)
		{
			_ = PostAsync(url, body, onSuccess, onFailure, timeoutMs);
		}

		private static async Task PostAsync(string url, Dictionary<string, object> body, Action<Dictionary<string, object>, string> onSuccess, Action<string> onFailure, int timeoutMs)
		{
			string failure;
			try
			{
				// The one token covers sending, waiting and reading the body, so timeoutMs bounds
				// the whole exchange.
				using (var timeout = new CancellationTokenSource(timeoutMs))
				using (var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json"))
				using (HttpResponseMessage response = await _client.PostAsync(url, content, timeout.Token).ConfigureAwait(false))
				{
					// The body is read before the status check so that the failure text for a
					// non-2xx answer includes it.
					string text = await response.Content.ReadAsStringAsync(timeout.Token).ConfigureAwait(false);
					if (!response.IsSuccessStatusCode)
					{
						failure = "HTTP " + (int)response.StatusCode + " " + response.ReasonPhrase + ": " + text;
					}
					else
					{
						Dictionary<string, object> answer = ParseObject(text);
						if (answer != null)
						{
							ThreadingUtils.RunOnForegroundQueue(new ThreadingUtils.ThreadedTask(() => onSuccess?.Invoke(answer, text)));
							// Returning here keeps onFailure from also being queued.
							return;
						}
						failure = "The answer is not a JSON object: " + text;
					}
				}
			}
			catch (OperationCanceledException)
			{
				// Also catches TaskCanceledException, which derives from
				// OperationCanceledException.
				failure = "Timed out after " + timeoutMs + " ms: " + url;
			}
			catch (Exception e)
			{
				failure = e.GetType().Name + ": " + e.Message;
			}
			ThreadingUtils.RunOnForegroundQueue(new ThreadingUtils.ThreadedTask(() => onFailure?.Invoke(failure)));
		}

		private static Dictionary<string, object> ParseObject(string text)
		{
			try
			{
				JToken token = JToken.Parse(text);
				// A valid array or scalar, such as [1] or 42, gives null, which PostAsync reports
				// as not a JSON object.
				return token.Type == JTokenType.Object ? token.ToObject<Dictionary<string, object>>() : null;
			}
			catch (JsonException)
			{
				return null;
			}
		}
	}
}
