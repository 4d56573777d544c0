// Stand-in for the Unity engine's WWW (no engine here): no request leaves the machine; registered routes answer on the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A request answered at the next EngineLoop.Step by the first route whose prefix matches the URL.
	/// Without a route, a picture URL gets a blank texture and anything else the error "No route for &lt;url&gt;".
	/// Offline (Application.internetReachability NotReachable when sent or answered) it fails with "No internet".
	/// </summary>
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly List<KeyValuePair<string, Func<string, byte[], string>>> s_Routes = new List<KeyValuePair<string, Func<string, byte[], string>>>();
		static readonly List<WWW> s_Pending = new List<WWW>();

		readonly string m_Url;
		readonly byte[] m_PostData;
		readonly bool m_Offline;
		bool m_Done;
		string m_Text = "";
		string m_Error;
		Texture2D m_Texture;

		public WWW(string url) : this(url, null, null)
		{
		}

		public WWW(string url, byte[] postData) : this(url, postData, null)
		{
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			m_Url = url;
			m_PostData = postData;
			m_Offline = Application.internetReachability == NetworkReachability.NotReachable;
			s_Pending.Add(this);
		}

		/// <summary>
		/// Stand-in only: answers requests whose URL starts with urlPrefix. The handler gets the URL and the
		/// posted bytes (null for GET) and returns the response text; an exception's message becomes the error.
		/// A second route with the same prefix replaces the first.
		/// </summary>
		public static void Route(string urlPrefix, Func<string, byte[], string> handler)
		{
			s_Routes.RemoveAll(r => r.Key == urlPrefix);
			s_Routes.Add(new KeyValuePair<string, Func<string, byte[], string>>(urlPrefix, handler));
		}

		public override bool keepWaiting
		{
			get { return !m_Done; }
		}

		public string text
		{
			get { return m_Text; }
		}

		/// <summary>Null on success.</summary>
		public string error
		{
			get { return m_Error; }
		}

		public Texture2D texture
		{
			get { return m_Texture; }
		}

		public void Dispose()
		{
			s_Pending.Remove(this);
		}

		static bool IsPicture(string url)
		{
			string path = url.Split('?')[0].ToLowerInvariant();
			return url.IndexOf("picture", StringComparison.OrdinalIgnoreCase) >= 0 || path.EndsWith(".png") || path.EndsWith(".jpg");
		}

		void Complete()
		{
			m_Done = true;
			if (m_Offline || Application.internetReachability == NetworkReachability.NotReachable)
			{
				m_Error = "No internet";
				return;
			}
			foreach (KeyValuePair<string, Func<string, byte[], string>> route in s_Routes.ToArray())
			{
				if (!m_Url.StartsWith(route.Key, StringComparison.Ordinal))
					continue;
				try
				{
					m_Text = route.Value(m_Url, m_PostData) ?? "";
					m_Texture = new Texture2D(8, 8);
				}
				catch (Exception e)
				{
					m_Text = "";
					m_Error = e.Message;
				}
				return;
			}
			if (IsPicture(m_Url))
			{
				m_Texture = new Texture2D(64, 64);
				m_Texture.name = m_Url;
				return;
			}
			m_Error = "No route for " + m_Url;
		}

		internal static void CompletePending()
		{
			WWW[] pending = s_Pending.ToArray();
			s_Pending.Clear();
			foreach (WWW www in pending)
				www.Complete();
		}

		internal static void ResetState()
		{
			s_Routes.Clear();
			s_Pending.Clear();
		}
	}
}
