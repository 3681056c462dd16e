// Stand-in for Unity's WWW and WWWForm: a real HTTP request. The request completes before the
// frame goes on (network time is zero in game time), with a 10 s real-time cap.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> FFields = new List<KeyValuePair<string, string>>();
		internal List<(string field, byte[] data, string file, string mime)> FBinary = new List<(string, byte[], string, string)>();
		public void AddField(string field, string value) => FFields.Add(new KeyValuePair<string, string>(field, value ?? string.Empty));
		public void AddBinaryData(string field, byte[] data, string fileName, string mimeType) => FBinary.Add((field, data, fileName, mimeType));

		internal HttpContent Content()
		{
			if (FBinary.Count == 0) return new FormUrlEncodedContent(FFields);
			MultipartFormDataContent m = new MultipartFormDataContent();
			foreach (KeyValuePair<string, string> f in FFields) m.Add(new StringContent(f.Value), f.Key);
			foreach (var b in FBinary) {
				ByteArrayContent c = new ByteArrayContent(b.data);
				c.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(b.mime);
				m.Add(c, b.field, b.file);
			}
			return m;
		}
	}

	public class WWW : CustomYieldInstruction
	{
		static readonly HttpClient FClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public string error { get; private set; }
		public byte[] bytes { get; private set; } = new byte[0];
		public string text => System.Text.Encoding.UTF8.GetString(bytes);

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			// Blocks until the response or a failure arrives, unlike Unity's WWW, whose
			// constructor returns at once and loads over later frames.
			try {
				HttpResponseMessage r = form == null ? FClient.GetAsync(url).GetAwaiter().GetResult()
					: FClient.PostAsync(url, form.Content()).GetAwaiter().GetResult();
				bytes = r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e) {
				error = e is TaskCanceledException ? "timeout" : e.Message;
			}
		}
	}
}
