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
		string text = Helper.Decrypt(resultCode);
		string[] array = text.Split(',');
		ArrayList arrayList = new ArrayList();
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i].Length > 0 && array[i].Contains(":"))
			{
				string[] array2 = array[i].Split(':');
				MakeReturnItem.DatElement datElement = new MakeReturnItem.DatElement();
				datElement.m_ItemID = (GameItem.eID)int.Parse(array2[0]);
				datElement.m_Num = int.Parse(array2[1]);
				arrayList.Add(datElement);
			}
		}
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
