// Stand-in for the Unity engine: WWW and WWWForm, real HTTP through HttpClient to the address given.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed partial class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) { m_Fields.Add(new KeyValuePair<string, string>(name, value)); }
		public void AddField(string name, int value) { AddField(name, value.ToString()); }
		public Dictionary<string, string> headers { get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; } }
		public byte[] data
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (KeyValuePair<string, string> kv in m_Fields)
					sb.Append(sb.Length > 0 ? "&" : "").Append(Uri.EscapeDataString(kv.Key)).Append('=').Append(Uri.EscapeDataString(kv.Value ?? ""));
				return Encoding.UTF8.GetBytes(sb.ToString());
			}
		}
	}

	public sealed partial class WWW : IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<byte[]> m_Task;
		string m_Error;
		public string url;
		public ThreadPriority threadPriority = ThreadPriority.Normal;

		public WWW(string url) : this(url, (byte[])null, (Dictionary<string, string>)null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
		public WWW(string url, byte[] postData) : this(url, postData, (Dictionary<string, string>)null) { }
		public WWW(string url, byte[] postData, Hashtable headers) : this(url, postData, ToDict(headers)) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			m_Task = Fetch(url, postData, headers);
		}
		static Dictionary<string, string> ToDict(Hashtable h)
		{
			Dictionary<string, string> d = new Dictionary<string, string>();
			if (h != null) foreach (DictionaryEntry e in h) d[e.Key.ToString()] = e.Value.ToString();
			return d;
		}
		async Task<byte[]> Fetch(string u, byte[] post, Dictionary<string, string> headers)
		{
			try
			{
				HttpRequestMessage req = new HttpRequestMessage(post != null ? HttpMethod.Post : HttpMethod.Get, u);
				if (post != null)
				{
					req.Content = new ByteArrayContent(post);
					string ct;
					if (headers != null && headers.TryGetValue("Content-Type", out ct)) req.Content.Headers.TryAddWithoutValidation("Content-Type", ct);
				}
				if (headers != null) foreach (KeyValuePair<string, string> kv in headers) if (kv.Key != "Content-Type") req.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
				HttpResponseMessage res = await s_Client.SendAsync(req).ConfigureAwait(false);
				byte[] body = await res.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				if (!res.IsSuccessStatusCode) m_Error = (int)res.StatusCode + " " + res.ReasonPhrase;
				return body;
			}
			catch (Exception e) { m_Error = e.Message; return new byte[0]; }
		}
		public bool isDone { get { return m_Task.IsCompleted; } }
		public string error { get { return isDone ? m_Error : null; } }
		public string text { get { return isDone ? Encoding.UTF8.GetString(m_Task.Result) : ""; } }
		public Texture2D texture { get { return new Texture2D(2, 2); } }
		/// <summary>
		/// Does nothing in this stub, so a request still in flight keeps running, unlike Unity,
		/// where Dispose aborts a download that is still in progress.
		/// </summary>
		public void Dispose() { }
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
		public static string EscapeURL(string s, Encoding e) { return System.Web.HttpUtility.UrlEncode(s, e); }
	}
}
