/*
 * Parses a return-item reply into item ID and count pairs, unless the base stored a network error
 * or the reply is empty or "no user".
 */
using System.Collections;

public class ArkRDH_CheckReturnItem : ArkRDHBase
{
	private MakeReturnItem.DatElement[] m_DataArray;

	public ArkRDH_CheckReturnItem(string response, string netError)
		: base(response, netError)
	{
		if (GetNetErrorMsg() != null)
		{
			return;
		}
		string resultCode = GetResultCode();
		if (resultCode.Length <= 0 || resultCode.Equals("no user"))
		{
			return;
		}
		// The decoded text is a comma-separated list of id:num pairs; for example "5:2,7:1" yields
		// two elements: item 5 with count 2 and item 7 with count 1.
		string[] elements = Helper.Decrypt(resultCode).Split(',');
		ArrayList arrayList = new ArrayList();
		for (int i = 0; i < elements.Length; i++)
		{
			if (elements[i].Length > 0 && elements[i].Contains(":"))
			{
				string[] idAndNum = elements[i].Split(':');
				MakeReturnItem.DatElement datElement = new MakeReturnItem.DatElement();
				datElement.m_ItemID = (GameItem.eID)int.Parse(idAndNum[0]);
				datElement.m_Num = int.Parse(idAndNum[1]);
				arrayList.Add(datElement);
			}
		}
		// With no valid pairs the array stays null, which GetReturnItemNum reports as 0.
		if (arrayList.Count > 0)
		{
			m_DataArray = (MakeReturnItem.DatElement[])arrayList.ToArray(typeof(MakeReturnItem.DatElement));
		}
	}

	public int GetReturnItemNum()
	{
		return (m_DataArray == null) ? 0 : m_DataArray.Length;
	}

	public MakeReturnItem.DatElement[] GetDataArray()
	{
		return m_DataArray;
	}
}
