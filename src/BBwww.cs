/*
 * Runs one HTTP request at a time through a single shared component instance. Request stores the
 * API path, parameters and method, then starts the Kick coroutine. Kick sends the parameters as a
 * form body or a query string and retries on error. When it ends, Kick clears the static busy flag
 * and marks the request done. Callers poll IsDone, read the text or error, then call Finalyze;
 * since all requests share these fields, a new Request should wait until the previous one has been
 * finalized.
 */
using UnityEngine;
using System.Collections;
using System.Text;

public class BBwww : MonoBehaviour
{
	public enum eMethod
	{
		ePost,
		eGet
	}

	/// <summary>
	/// Holds a parameter name and one typed value; Kick uses the type tag to choose which getter to
	/// read.
	/// </summary>
	public class HttpParam
	{
		public enum eMethod
		{
			eGet,
			ePost
		}

		public enum eType_Value
		{
			eNone,
			eString,
			eInt,
			eUlong,
			eLong
		}

		private string m_ParamName;

		private string m_StrValue;

		private ulong m_ulongValue;

		private long m_longValue;

		private int m_IntValue;

		private eType_Value m_TypeValue;

		/// <summary>
		/// A parameter built without a value is sent as an empty string.
		/// </summary>
		public HttpParam(string paramName)
		{
			m_ParamName = new string(paramName.ToCharArray());
			m_StrValue = null;
			m_IntValue = -1;
			m_ulongValue = 0uL;
			m_TypeValue = eType_Value.eNone;
		}

		public HttpParam(string paramName, string strValue)
		{
			m_ParamName = new string(paramName.ToCharArray());
			m_StrValue = new string(strValue.ToCharArray());
			m_IntValue = -1;
			m_ulongValue = 0uL;
			m_TypeValue = eType_Value.eString;
		}

		public HttpParam(string paramName, int intValue)
		{
			m_ParamName = new string(paramName.ToCharArray());
			m_StrValue = null;
			m_IntValue = intValue;
			m_ulongValue = 0uL;
			m_TypeValue = eType_Value.eInt;
		}

		public HttpParam(string paramName, ulong ulongValue)
		{
			m_ParamName = new string(paramName.ToCharArray());
			m_StrValue = null;
			m_IntValue = -1;
			m_ulongValue = ulongValue;
			m_TypeValue = eType_Value.eUlong;
		}

		public HttpParam(string paramName, long longValue)
		{
			m_ParamName = new string(paramName.ToCharArray());
			m_StrValue = null;
			m_IntValue = -1;
			m_longValue = longValue;
			m_TypeValue = eType_Value.eLong;
		}

		public string GetParamName()
		{
			return m_ParamName;
		}

		public string GetStrValue()
		{
			return m_StrValue;
		}

		public int GetIntValue()
		{
			return m_IntValue;
		}

		public ulong GetUlongValue()
		{
			return m_ulongValue;
		}

		public long GetLongValue()
		{
			return m_longValue;
		}

		public eType_Value GetTypeOfValue()
		{
			return m_TypeValue;
		}
	}

	public class NetLog
	{
		public string m_URL;

		public string m_Param;

		public string m_Response;

		public string m_NetError;

		public string m_Date;

		public NetLog(string url)
		{
			m_URL = url;
			m_Response = string.Empty;
			m_NetError = string.Empty;
		}
	}

	private const int NET_LOG_MAX = 6;

	private static ThreadPriority THREAD_PRIO;

	private static BBwww m_Instance;

	/// <summary>
	/// Static busy flag, set by AcquireHttpCS and cleared when Kick finishes.
	/// </summary>
	private static bool m_bCritialSection;

	/// <summary>
	/// The variable is read on every access, with a fixed fallback; API paths are appended
	/// directly, so they start with "/".
	/// </summary>
	private static string SERVER_URL => System.Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "https://www.game-server.example";

	private WWW m_WWW;

	private WWWForm m_WWWForm;

	/// <summary>
	/// Becomes true only after Kick's loop ends; Request and Finalyze clear it.
	/// </summary>
	private bool m_bSync;

	private eMethod m_Method;

	private RealTimeClock m_RTC;

	private string m_API;

	private HttpParam[] m_ParamArray;

	private bool m_bShow;

	private ArrayList m_NetLog = new ArrayList();

	public static BBwww Instance => m_Instance;

	private void Awake()
	{
		// The first instance to wake stays the singleton; later instances do not replace it.
		if (m_Instance == null)
		{
			m_Instance = this;
		}
	}

	private void Start()
	{
		m_WWW = null;
		m_WWWForm = null;
		// A GameObject named "SystemObject" must exist when Start runs.
		GameObject gameObject = GameObject.Find("SystemObject");
		m_RTC = gameObject.GetComponent<RealTimeClock>();
	}

	private IEnumerator Kick()
	{
		// Allows three attempts: each failure decrements it (3→2→1→0), so a third failure stops
		// the loop after two 5-second waits.
		int retryCnt = 3;
		while (true)
		{
			m_WWWForm = null;
			if (m_ParamArray != null)
			{
				m_WWWForm = new WWWForm();
				if (m_Method == eMethod.ePost)
				{
					foreach (HttpParam param in m_ParamArray)
					{
						switch (param.GetTypeOfValue())
						{
						case HttpParam.eType_Value.eNone:
							m_WWWForm.AddField(param.GetParamName(), string.Empty);
							break;
						case HttpParam.eType_Value.eString:
							m_WWWForm.AddField(param.GetParamName(), param.GetStrValue());
							break;
						case HttpParam.eType_Value.eInt:
							m_WWWForm.AddField(param.GetParamName(), param.GetIntValue());
							break;
						case HttpParam.eType_Value.eUlong:
							m_WWWForm.AddField(param.GetParamName(), param.GetUlongValue().ToString());
							break;
						case HttpParam.eType_Value.eLong:
							m_WWWForm.AddField(param.GetParamName(), param.GetLongValue().ToString());
							break;
						}
					}
					m_WWW = new WWW(SERVER_URL + m_API, m_WWWForm);
				}
				else
				{
					StringBuilder stringBuilder = new StringBuilder();
					foreach (HttpParam param in m_ParamArray)
					{
						// The first parameter gets "?" and the rest get "&"; user_id=abc and n=3
						// give "?user_id=abc&n=3".
						stringBuilder.Append((stringBuilder.Length == 0) ? "?" : "&");
						stringBuilder.Append(param.GetParamName());
						stringBuilder.Append("=");
						switch (param.GetTypeOfValue())
						{
						case HttpParam.eType_Value.eNone:
							stringBuilder.Append(string.Empty);
							break;
						case HttpParam.eType_Value.eString:
							// Only string values are escaped; the numeric types append digits and
							// a sign only.
							stringBuilder.Append(WWW.EscapeURL(param.GetStrValue(), Encoding.UTF8));
							break;
						case HttpParam.eType_Value.eInt:
							stringBuilder.Append(param.GetIntValue());
							break;
						case HttpParam.eType_Value.eUlong:
							stringBuilder.Append(param.GetUlongValue());
							break;
						case HttpParam.eType_Value.eLong:
							stringBuilder.Append(param.GetLongValue());
							break;
						}
					}
					m_WWW = new WWW(SERVER_URL + m_API + stringBuilder.ToString());
				}
			}
			else
			{
				m_WWW = new WWW(SERVER_URL + m_API);
			}
			m_WWW.threadPriority = THREAD_PRIO;
			// Suspends the coroutine until the download finishes or fails.
			yield return m_WWW;
			if (m_WWW.error == null)
			{
				break;
			}
			int num = --retryCnt;
			if (num <= 0)
			{
				break;
			}
			yield return new WaitForSeconds(5f);
		}
		// Runs after either success or the final failure, so m_WWW holds the last attempt's
		// result.
		ReleaseHttpCS();
		m_bSync = true;
	}

	public void Request(string nameAPI, HttpParam[] paramArray, eMethod method)
	{
		m_API = nameAPI;
		m_ParamArray = paramArray;
		// Clearing the flag first prevents an earlier completion from being read as this request's
		// result.
		m_bSync = false;
		m_Method = method;
		StartCoroutine(Kick());
	}

	/// <summary>
	/// Read the text and error before calling this, because GetNetErrorMsg and GetTextFromResponse
	/// dereference m_WWW.
	/// </summary>
	public void Finalyze()
	{
		if (m_WWW != null)
		{
			m_WWW.Dispose();
			m_WWW = null;
		}
		m_WWWForm = null;
		m_bSync = false;
	}

	public bool IsDone()
	{
		return m_bSync;
	}

	public string GetNetErrorMsg()
	{
		// Returns null after a successful request.
		return m_WWW.error;
	}

	/// <summary>
	/// Returns null both while the request is pending and after an error, so callers must check
	/// IsDone and GetNetErrorMsg to tell these apart.
	/// </summary>
	public string GetTextFromResponse()
	{
		if (!IsDone())
		{
			return null;
		}
		if (m_WWW.error != null)
		{
			return null;
		}
		return m_WWW.text;
	}

	/// <summary>
	/// Test-and-set: returns true only for the caller that finds the flag clear.
	/// </summary>
	public bool AcquireHttpCS()
	{
		if (!m_bCritialSection)
		{
			m_bCritialSection = true;
			return true;
		}
		return false;
	}

	public void ReleaseHttpCS()
	{
		m_bCritialSection = false;
	}

	public NetLog GetLatestLog()
	{
		// Returns the most recently appended entry; an empty list throws.
		return (NetLog)m_NetLog[m_NetLog.Count - 1];
	}
}
