/// <summary>
/// Sends a user ID to the return-item endpoint and polls for the answer. HTTP_METHOD is left at its
/// default, ePost (value 0). Once the request is done, WaitFor_CheckReturnItem builds the parsed
/// result and calls Finalyze.
/// </summary>
public class Arkwww
{
	private static BBwww.eMethod HTTP_METHOD;

	private static string PNAME_USERID = "user_id";

	public static void CheckReturnItem(string gree_id)
	{
		System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
		arrayList.Add(new BBwww.HttpParam(PNAME_USERID, gree_id));
		BBwww.Instance.Request("/checkreturnitem.php", (BBwww.HttpParam[])arrayList.ToArray(typeof(BBwww.HttpParam)), HTTP_METHOD);
	}

	public static bool WaitFor_CheckReturnItem(out ArkRDH_CheckReturnItem rd)
	{
		rd = null;
		if (!BBwww.Instance.IsDone())
		{
			return false;
		}
		rd = new ArkRDH_CheckReturnItem(BBwww.Instance.GetTextFromResponse(), BBwww.Instance.GetNetErrorMsg());
		BBwww.Instance.Finalyze();
		return true;
	}
}
