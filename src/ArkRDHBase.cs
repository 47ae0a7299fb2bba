/// <summary>
/// Keeps a request's outcome: the constructor stores the network error if one is given, otherwise
/// the raw response text.
/// </summary>
public class ArkRDHBase
{
	protected string m_NetErrorMsg;

	protected string m_ResultCode;

	public ArkRDHBase(string response, string netError)
	{
		if (netError != null)
		{
			m_NetErrorMsg = netError;
		}
		else
		{
			m_ResultCode = response;
		}
	}

	public string GetNetErrorMsg()
	{
		return m_NetErrorMsg;
	}

	public string GetResultCode()
	{
		return m_ResultCode;
	}
}
