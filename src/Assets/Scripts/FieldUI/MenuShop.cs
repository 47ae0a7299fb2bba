/*
 * Runs an in-game shop menu with two tabs, buying paid items on tab 0 and repairing owned weapons
 * on tab 1, on top of the shared item list in ItemListBase. Controller runs once per update and
 * drives the ePay state machine. UseItem asks for confirmation, then either starts a BBGreeObject
 * payment and polls its status, or grants the purchase directly when no payment object exists.
 * SetItemList rebuilds the parallel m_ItemArray, m_Count and m_Coin rows for the active tab and
 * reuses the lazily created plates. Every purchase or repair grants its result, saves the game and
 * shows a message before the list returns to eMain.
 */
using UnityEngine;

public class MenuShop : ItemListBase
{
	/// <summary>
	/// States of the purchase flow: eOpen waits on the yes/no dialog, ePayment polls the external
	/// payment, ePc grants without payment, and eComp, eImpMessage, eNoRepair and eMessage wait for
	/// a message to close before going back to eMain.
	/// </summary>
	private enum ePay
	{
		eMain,

		eOpen,
		ePayment,
		ePc,

		eComp,

		eImpMessage,
		eNoRepair,
		eMessage,

		eClose,

		none,
	};
	private ePay m_Pay;

	private MenuCtrl		m_MenuCtrl;
	private MessageWindow 	m_Message;
	/// <summary>
	/// Item ID of the row chosen in UseItem; used by the payment, grant and repair steps that
	/// follow.
	/// </summary>
	private GameItem.eID	m_ItemSelect;
	private BBGreeObject	m_BBGree;
	private UIButton[]		m_Tab;
	private int				m_TabSelect;
	/// <summary>
	/// True while the item list is shown; Controller uses it so ListHide and ListShow run once per
	/// change instead of every frame.
	/// </summary>
	private bool			m_IsGUI;

	/// <summary>
	/// List row chosen in UseItem, indexing m_Count, m_Coin and m_Item.
	/// </summary>
	private int				m_ItemNum;
	/// <summary>
	/// Per-row quantity and price, parallel to m_ItemArray and filled by SetItemList for the buy
	/// tab.
	/// </summary>
	private int[]			m_Count;
	private int[]			m_Coin;

	void Start()
	{
		Init();
	}

	public override void Init()
	{
		m_Message = GameObject.Find("MessageWindow").GetComponent<MessageWindow>();
		m_MenuCtrl = GameObject.Find("/MenuUI").GetComponent<MenuCtrl>();
		spriteManager		= GameObject.Find("/MenuUI/SpriteManagerMenu").GetComponent<SpriteManager>();
		spriteManagerItem	= GameObject.Find("/GameCommon/FieldUI/SpriteManager").GetComponent<SpriteManager>();
		GameObject obj;
		obj = GameObject.Find("/GameCommon/FieldUI/SpriteManager2");
		if (null != obj)
		{
			// spriteManagerItem2 is set only when this object exists; SetItemList uses it for
			// icons numbered 1000 or higher.
			spriteManagerItem2 = obj.GetComponent<SpriteManager>();
		}
		m_BBGree = BBGreeObject.Instance;
		// Reserves at least 30 rows, or one per payment item if there are more; for example 12
		// payment items give 30, then 31 after the map slot below.
		m_ItemMax = (GameItem.m_PaymentItemArray.Length > 30) ? GameItem.m_PaymentItemArray.Length : 30;
		m_ItemMax += 1; // For Map
		m_Count = new int[m_ItemMax];
		m_Coin = new int[m_ItemMax];
		m_Tab = new UIButton[2];
		base.Init();
	}
	
	public override void PageStart()
	{
		m_Pay = ePay.eMain;
		m_IsGUI = true;

		// The tabs are created again on every PageStart and removed in PageClear, so those two
		// calls must stay paired.
		m_Tab[0] = new UIButton(spriteManager, gameObject, 64, 32, 288, 384);
		m_Tab[0].position = new Vector3(130, 80, 0);
		m_Tab[0].ActiveUV(352, 384);

		m_Tab[1] = new UIButton(spriteManager, gameObject, 64, 32, 288, 448);
		m_Tab[1].position = new Vector3(200, 80, 0);
		m_Tab[1].ActiveUV(352, 448);

		// m_TabSelect is kept between pages, so the tab used last is shown as selected again.
		if (m_TabSelect == 0)
		{
			m_Tab[0].Up();
			m_Tab[1].Down();
		}
		else
		{
			m_Tab[1].Up();
			m_Tab[0].Down();
		}

		base.PageStart();
	}

	public override void PageClear()
	{
		for (int i = 0; i < 2; i++)
		{
			m_Tab[i].Remove();
		}
		base.PageClear();
	}

	public override void Controller()
	{
		switch (m_Pay)
		{
		case ePay.eMain:
			base.Controller();
			TabController();
			break;

		case ePay.eOpen:
			// Waits until the yes/no dialog closes; any answer other than eYes counts as a
			// refusal.
			if (!m_Message.IsOpen)
			{
				if (m_Message.Result == MessageWindow.eSelect.eYes)
				{
					// Without a payment object the flow skips to ePc, which grants the item or
					// repair with no payment.
					if (null != m_BBGree)
					{
						if (m_TabSelect == 0)
						{
							PaymentScreen();
						}
						else
						{
							PaymentRepairScreen();
						}
						m_Pay = ePay.ePayment;
					}
					else
					{
						m_Pay = ePay.ePc;
					}
				}
				else
				{
					ImpNoPurchase();
				}
			}
			break;

		case ePay.ePayment:
			if (null != m_BBGree)
			{
				// PaymentStatus is polled every frame; eOpen means still in progress, and any
				// status other than eDone or eOpen is handled as a cancel.
				if (m_BBGree.PaymentStatus() == BBGreeObject.ePayment.eDone)
				{
					PaymentDone();
				}
				else if (m_BBGree.PaymentStatus() != BBGreeObject.ePayment.eOpen)
				{
					ImpNoPurchase();
				}
			}
			break;

		case ePay.ePc:
			// Works like PaymentDone but without a payment; here the repair branch also ends in
			// eComp.
			if (m_TabSelect == 0)
			{
				GetItem();
				string text;
				if (GameMessage.GetLanguage() == GameMessage.eLanguage.eChinese)
				{
					text = GameMessage.Get(GameMessage.eID.eGetPaymentItem).Replace(GameMessage.GetReplaceKeywordForChinese(), m_Item[m_ItemNum].m_ItemName);
				}
				else
				{
					text = m_Item[m_ItemNum].m_ItemName + GameMessage.Get(GameMessage.eID.eGetPaymentItem);
				}
				m_Message.Open(text, TextAnchor.UpperLeft, MessageWindow.eButton.eClose, true);
				m_Message.SetCloseFrames(5 * Frame.GAME_FPS);
				m_Pay = ePay.eComp;
			}
			else
			{
				GameItem.ItemInfo itemInfo = GameItem.GetItemInfo(m_ItemSelect);
				// A negative consume amount equal to the weapon's edge maximum refills the edge.
				m_It.ConsumeWeaponEdge(m_ItemSelect, -GameItem.GetWeaponEdgeMax(m_ItemSelect));

				string text;
				if (GameMessage.GetLanguage() == GameMessage.eLanguage.eChinese)
				{
					text = GameMessage.Get(GameMessage.eID.eImpRepairComp).Replace(GameMessage.GetReplaceKeywordForChinese(), GameMessage.Get(itemInfo.m_NameID));
				}
				else
				{
					text = GameMessage.Get(itemInfo.m_NameID) + GameMessage.Get(GameMessage.eID.eImpRepairComp);
				}
				m_Message.Open(text, TextAnchor.UpperLeft, MessageWindow.eButton.eClose, true);
				m_Message.SetCloseFrames(5 * Frame.GAME_FPS);
				m_Pay = ePay.eComp;
			}

			GameSave gameSave = GameSystem.Instance.GetGameSave();
			if (null != gameSave)
			{
				gameSave.Save();
			}
			break;

		case ePay.eComp:
			if (!m_Message.IsOpen)
			{
				// 格好良くなったので、購入した事を伝える
				m_MenuCtrl.SetImpBuy(true);
				// A finished purchase resets the refusal counter that ImpNoPurchase uses to pick
				// its message.
				UserData.Instance.m_ImpCancel = 0;

				SetItemList();
				m_Pay = ePay.eMain;
			}
			break;

		case ePay.eImpMessage:
			if (!m_Message.IsOpen)
			{
				SetItemList();
				m_Pay = ePay.eMain;
			}
			break;

		case ePay.eNoRepair:
			if (!m_Message.IsOpen)
			{
				m_Pay = ePay.eMain;
			}
			break;

		case ePay.eMessage:
			if (!m_Message.IsOpen)
			{
				m_Pay = ePay.eMain;
			}
			break;
		}

		// After the state step, the list is hidden while any message is open or the flow is
		// outside eMain, and shown again once both clear.
		if (m_Message.IsOpen || ePay.eMain != m_Pay)
		{
			if (m_IsGUI == true)
			{
				ListHide();
				m_IsGUI = false;
			}
		}
		else
		{
			if (m_IsGUI == false)
			{
				ListShow();
				m_IsGUI = true;
			}			
		}
	}
	
	/// <summary>
	/// Only touching the tab that is not selected does anything; it swaps the highlight, rebuilds
	/// the list for the new tab and repositions it.
	/// </summary>
	public void TabController()
	{
		GameSound gameSound = GameSound.Instance;
		if (m_TabSelect == 0)
		{
			if (UITouch.Status.eDown == UITouch.Check(m_Tab[1].rect))
			{
				m_Tab[0].Down();
				m_Tab[1].Up();
				m_TabSelect = 1;
				SetItemList();
				SetItemPosition();
				gameSound.NoteOnDecide();
			}
		}
		else
		{
			if (UITouch.Status.eDown == UITouch.Check(m_Tab[0].rect))
			{
				m_Tab[1].Down();
				m_Tab[0].Up();
				m_TabSelect = 0;
				SetItemList();
				SetItemPosition();
				gameSound.NoteOnDecide();
			}
		}	
	}

	/// <summary>
	/// Called with the tapped row. The buy tab asks to confirm with the price put into
	/// &lt;COIN&gt;; the repair tab first checks the repair price and shows a plain message if it
	/// is zero or less.
	/// </summary>
	public override void UseItem(int n)
	{
		m_ItemNum = n;
		if (m_TabSelect == 0)
		{
			m_ItemSelect = m_ItemArray[m_ItemNum];

			string text;
			if (GameMessage.GetLanguage() == GameMessage.eLanguage.eChinese)
			{
				// For Chinese the item name is placed into the template at the keyword; for other
				// languages the name comes before the message.
				text = GameMessage.Get(GameMessage.eID.eAskPayment).Replace(GameMessage.GetReplaceKeywordForChinese(), m_Item[m_ItemNum].m_ItemName);
			}
			else
			{
				text = m_Item[m_ItemNum].m_ItemName + GameMessage.Get(GameMessage.eID.eAskPayment);
			}
			text = text.Replace("<COIN>", m_Coin[m_ItemNum].ToString());

			m_Message.Open(text, TextAnchor.UpperCenter, MessageWindow.eButton.eYesNo, false);
			m_Pay = ePay.eOpen;
		}
		else
		{
			m_ItemSelect = m_Item[m_ItemNum].m_ID;
			GameItem.ItemInfo itemInfo = GameItem.GetItemInfo(m_ItemSelect);

			// A price of zero or below means nothing to repair, so the eNoRepair message is shown
			// and no confirmation is asked.
			if (0 >= m_It.GetRepairPrice(m_ItemSelect))
			{
				string msg = GameMessage.Get(itemInfo.m_NameID) + GameMessage.Get(GameMessage.eID.eImpNoRepair);
				m_Message.Open(msg, TextAnchor.UpperCenter, MessageWindow.eButton.eClose, false);
				m_Pay = ePay.eNoRepair;
			}
			else
			{
				string text;

				if (GameMessage.GetLanguage() == GameMessage.eLanguage.eChinese)
				{
					text = GameMessage.Get(GameMessage.eID.eImpRepair).Replace(GameMessage.GetReplaceKeywordForChinese(), GameMessage.Get(itemInfo.m_NameID));
				}
				else
				{
					text = GameMessage.Get(itemInfo.m_NameID) + GameMessage.Get(GameMessage.eID.eImpRepair);
				}
				text = text.Replace("<COIN>", m_It.GetRepairPrice(m_ItemSelect).ToString());

				m_Message.Open(text, TextAnchor.UpperCenter, MessageWindow.eButton.eYesNo, false);
				m_Pay = ePay.eOpen;
			}
		}

		GameSound gameSound = GameSound.Instance;
		gameSound.NoteOnDecide();
	}

	/// <summary>
	/// Decides whether a payment item may be listed; the four named key items need their event
	/// completed (the gender item also needs IsUseCandy to be false), and all other items are
	/// allowed.
	/// </summary>
	public bool CheckKeyItem(GameItem.eID itemID)
	{
		EventData eventData = UserData.Instance.GetEventData();
		PlayerData playerData = UserData.Instance.GetPlayerData();

		switch(itemID)
		{
		case GameItem.eID.eSolientesPendant:
			return eventData.IsCompleted(GameEventInfo.eID.eImpSalesInSolientesTower);
		case GameItem.eID.eSealedDevilsTowerTalisman:
			return eventData.IsCompleted(GameEventInfo.eID.eImpSalesInSolientesTowerHard);
		case GameItem.eID.eKarmaDevilsTowerMedallion:
			return eventData.IsCompleted(GameEventInfo.eID.eImpSalesInSolientesTowerSuperHard);
		case GameItem.eID.eGenderSwitcher:
			return (!playerData.IsUseCandy() && eventData.IsCompleted(GameEventInfo.eID.eFinalBoutEnd));
		}
		return true;
	}

	public override void SetItemList()
	{
		GameObject parent = GameObject.Find("/MenuUI");

		if (m_TabSelect == 0)
		{
			int itemIndex;
			int itemMax;

			itemIndex = 0;
			ItemData itemData = UserData.Instance.GetItemData();

			// Fieldの地図があるか
			GameFieldInfo.eFieldID fieldID = GameSystem.Instance.GetFieldID();
			// When the player lacks this field's map it takes row 0 as a single item, which is why
			// Init reserves one extra row.
			if(false == itemData.HasMap(fieldID))
			{
				m_ItemArray[itemIndex] = itemData.GetFieldMap(fieldID);
				m_Count[itemIndex] = 1;
				m_Coin[itemIndex] = GameItem.GetItemInfo(m_ItemArray[itemIndex]).m_Coin;
				itemIndex++;
			}

			for (int i = 0; i < GameItem.m_PaymentItemArray.Length; i++)
			{
				// キーアイテムの場合は条件を確認する
				GameItem.eID itemID = GameItem.m_PaymentItemArray[i].m_ItemID;
				if(CheckKeyItem(itemID))
				{
					// 個数上限に達していないか
					int itemMaxCount = m_It.GetItemMax(itemID);
					int itemCount = m_It.GetItemCount(itemID);
					int addCount = GameItem.m_PaymentItemArray[i].m_Count;

					// Hides items that would go over the carry limit; for example with a limit of
					// 99, 95 held and a bundle of 10, 105 exceeds 99 and the item is left out.
					if(itemMaxCount >= itemCount + addCount)
					{
						m_ItemArray[itemIndex] = itemID;
						m_Count[itemIndex] = GameItem.m_PaymentItemArray[i].m_Count;
						m_Coin[itemIndex] = GameItem.m_PaymentItemArray[i].m_Coin;
						itemIndex++;
					}
				}

			}
			
			m_ListMax = itemIndex;
			for (int i = 0; i < m_ListMax; i++)
			{
				GameItem.ItemInfo itemInfo = GameItem.GetItemInfo(m_ItemArray[i]);
				// Plates are created on first use and reused on later rebuilds; rows past
				// m_ListMax are hidden further down instead of destroyed.
				if (null == m_Item[i])
				{
					Transform tf = (Transform)Object.Instantiate(m_MenuCtrl.m_ItemPrefab, Vector3.zero, Quaternion.identity);
					tf.parent = parent.transform;
					// Icon IDs of 1000 and above are drawn from the second item sprite manager.
					if (1000 <= itemInfo.m_IconID)
					{
						m_Item[i] = new MenuItemPlate(spriteManager, spriteManagerItem2, gameObject, tf, MenuItemPlate.ePlate.eShop);
					}
					else
					{
						m_Item[i] = new MenuItemPlate(spriteManager, spriteManagerItem, gameObject, tf, MenuItemPlate.ePlate.eShop);
					}
				}
				m_Item[i].ItemIcon(itemInfo.m_IconID);

				string nameText;
				// Bundles show their quantity, for example "name x 10"; single items show the name
				// only.
				if (m_Count[i] == 1)
				{
					nameText = GameMessage.Get(itemInfo.m_NameID);
				}
				else
				{
					nameText = GameMessage.Get(itemInfo.m_NameID) + " x " + m_Count[i];
				}
				m_Item[i].SetGUIText(m_ItemArray[i], nameText, GameMessage.Get(itemInfo.m_DetailID), string.Empty, m_Coin[i]);
			}
		}
		else
		{
			int itemIndex = 0;

			// Scans three blocks of IDs (0–9, 2000–2009, 4000–4009) for owned weapons, keeping
			// them in that order.
			for (int i = 0; i < 10; i++)
			{
				GameItem.eID itemID = (GameItem.eID)i;
				if (m_It.CheckItem(itemID))
				{
					m_ItemArray[itemIndex] = itemID;
					if (m_MenuCtrl.GetNowWeapon() == m_ItemArray[itemIndex])
					{
						// Scrolls so the equipped weapon's row is in view, at 40 units per row
						// from the default list position.
						m_ListPos.y = m_ListPosDef.y + (itemIndex * 40);
					}
					itemIndex++;
				}
			}

			for (int i = 0; i < 10; i++)
			{
				GameItem.eID itemID = (GameItem.eID)(i + 2000);
				if (m_It.CheckItem(itemID))
				{
					m_ItemArray[itemIndex] = itemID;
					if (m_MenuCtrl.GetNowWeapon() == m_ItemArray[itemIndex])
					{
						m_ListPos.y = m_ListPosDef.y + (itemIndex * 40);
					}
					itemIndex++;
				}
			}

			for (int i = 0; i < 10; i++)
			{
				GameItem.eID itemID = (GameItem.eID)(i + 4000);
				if (m_It.CheckItem(itemID))
				{
					m_ItemArray[itemIndex] = itemID;
					if (m_MenuCtrl.GetNowWeapon() == m_ItemArray[itemIndex])
					{
						m_ListPos.y = m_ListPosDef.y + (itemIndex * 40);
					}
					itemIndex++;
				}
			}

			m_ListMax = itemIndex;
			for (int i = 0; i < m_ListMax; i++)
			{
				if (null == m_Item[i])
				{
					Transform tf = (Transform)Object.Instantiate(m_MenuCtrl.m_ItemPrefab, Vector3.zero, Quaternion.identity);
					tf.parent = parent.transform;
					m_Item[i] = new MenuItemPlate(spriteManager, spriteManagerItem, gameObject, tf, MenuItemPlate.ePlate.eRepair);
				}
				GameItem.ItemInfo itemInfo = GameItem.GetItemInfo(m_ItemArray[i]);
				m_Item[i].ItemIcon(itemInfo.m_IconID);
				// The edge ratio is scaled to tenths of a percent and cut to an integer; for
				// example a ratio of 0.456 gives 456, shown below as "WF 45.6%".
				float numF = (float)(int)((m_It.GetWeaponEdge(m_ItemArray[i]) / GameItem.GetWeaponEdgeMax(m_ItemArray[i])) * 1000);
				string work = numF.ToString();
				// Pads to two digits so a decimal point can always be placed before the last
				// digit: 5 becomes "05" and shows as 0.5%, and 0 shows as 0.0%.
				if (2 > work.Length)
				{
					work = "0" + work;
				}
				string str = "WF " + work.Substring(0, work.Length - 1) + "." + work.Substring(work.Length - 1) + "%";
				m_Item[i].SetGUIText(m_ItemArray[i], GameMessage.Get(itemInfo.m_NameID), GameMessage.Get(itemInfo.m_DetailID), str, m_It.GetRepairPrice(m_ItemArray[i]));
				if (m_MenuCtrl.GetNowWeapon() == m_ItemArray[i])
				{
					m_Item[i].selecter = true;
				}
			}
		}

		// Hides plates left over from a longer earlier list.
		for (int i = m_ListMax; i < m_ItemMax; i++)
		{
			if (null != m_Item[i])
			{
				m_Item[i].hidden = true;
				m_Item[i].alpha = 0.0f;
			}
		}

		// The scroll pointer and bar are shown only when more than four rows exist.
		if (4 < m_ListMax)
		{
			m_ScrollPointer.alpha = 1.0f;
			for (int i = 0; i < 3; i++)
			{
				m_ScrollBar[i].alpha = 1.0f;
			}
		}

		m_AutoMove = true;
	}

	/// <summary>
	/// Builds the payment request for the selected row. A count of 1 uses the item's own name,
	/// price, detail and icon; a larger count uses the bundle record and its m_Bundle10_Coin price.
	/// </summary>
	private void PaymentScreen()
	{
		string item;
		string name = "";
		int price = 0;
		string iconURL = "";
		string detail = "";
		int count = m_Count[m_ItemNum];
		
		if(1 == count)
		{
			GameItem.ItemInfo itemInfo = GameItem.GetItemInfo(m_ItemSelect);
			item = "HS" + ((int)m_ItemSelect).ToString();
			name = GameMessage.Get(itemInfo.m_NameID);
			price = itemInfo.m_Coin;
			detail = GameMessage.Get(itemInfo.m_DetailID);
			iconURL = m_BBGree.GetDomain() + "img/icon" + itemInfo.m_IconID + ".gif";
		}
		else
		{
			GameItem.BundleItemInfo bundleItemInfo = GameItem.GetBundleItemInfo(m_ItemSelect);

			item = "HS" + ((int)m_ItemSelect).ToString() + "x" + count.ToString();
			name = GameMessage.Get(bundleItemInfo.m_NameID) + "x " + count.ToString();
			price = bundleItemInfo.m_Bundle10_Coin;
			detail = GameMessage.Get(bundleItemInfo.m_DetailID);
			iconURL = m_BBGree.GetDomain() + "img/icon" + bundleItemInfo.m_IconID + ".gif";
		}

		if (null != m_BBGree)
		{
			m_BBGree.Payment("HS" + ((int)m_ItemSelect).ToString(), name, price, 1, iconURL, detail, "Imp Shop");
		}
	}

	/// <summary>
	/// Sends a payment request for repairing the selected weapon, priced at its current repair
	/// price, with "RP" appended to the item code.
	/// </summary>
	private void PaymentRepairScreen()
	{
		GameItem.ItemInfo itemInfo = GameItem.GetItemInfo(m_ItemSelect);
		
		string nameText;
		if (GameMessage.GetLanguage() == GameMessage.eLanguage.eChinese)
		{
			nameText = GameMessage.Get(GameMessage.eID.eWeaponRepair).Replace(GameMessage.GetReplaceKeywordForChinese(), GameMessage.Get(itemInfo.m_NameID));
		}
		else
		{
			nameText = GameMessage.Get(itemInfo.m_NameID) + GameMessage.Get(GameMessage.eID.eWeaponRepair);
		}
		
		if (null != m_BBGree)
		{
			m_BBGree.Payment("HS" + ((int)m_ItemSelect).ToString() + "RP", nameText, m_It.GetRepairPrice(m_ItemSelect), 1,
			                 m_BBGree.GetDomain() + "img/icon45.gif", GameMessage.Get(GameMessage.eID.eWeaponRepairDesc), "Imp Shop");
		}
	}

	/// <summary>
	/// Runs once the external payment reports eDone. The buy tab adds the item with its row count;
	/// the repair tab refills the edge and ends in eImpMessage, which rebuilds the list without the
	/// SetImpBuy call that eComp makes. The game is saved in both cases.
	/// </summary>
	private void PaymentDone()
	{
		if (m_TabSelect == 0)
		{
			GetItem();
			string text;
			if (GameMessage.GetLanguage() == GameMessage.eLanguage.eChinese)
			{
				text = GameMessage.Get(GameMessage.eID.eGetPaymentItem).Replace(GameMessage.GetReplaceKeywordForChinese(), m_Item[m_ItemNum].m_ItemName);
			}
			else
			{
				text = m_Item[m_ItemNum].m_ItemName + GameMessage.Get(GameMessage.eID.eGetPaymentItem);
			}
			m_Message.Open(text, TextAnchor.UpperLeft, MessageWindow.eButton.eClose, true);
			m_Message.SetCloseFrames(5 * Frame.GAME_FPS);
			m_Pay = ePay.eComp;
		}
		else
		{
			GameItem.ItemInfo itemInfo = GameItem.GetItemInfo(m_ItemSelect);
			m_It.ConsumeWeaponEdge(m_ItemSelect, -GameItem.GetWeaponEdgeMax(m_ItemSelect));

			string text;
			if (GameMessage.GetLanguage() == GameMessage.eLanguage.eChinese)
			{
				text = GameMessage.Get(GameMessage.eID.eImpRepairComp).Replace(GameMessage.GetReplaceKeywordForChinese(), GameMessage.Get(itemInfo.m_NameID));
			}
			else
			{
				text = GameMessage.Get(itemInfo.m_NameID) + GameMessage.Get(GameMessage.eID.eImpRepairComp);
			}
			m_Message.Open(text, TextAnchor.UpperLeft, MessageWindow.eButton.eClose, true);
			m_Message.SetCloseFrames(5 * Frame.GAME_FPS);
			m_Pay = ePay.eImpMessage;
		}

		GameSave gameSave = GameSystem.Instance.GetGameSave();
		if (null != gameSave)
		{
			gameSave.Save();
		}
	}

	/// <summary>
	/// Picks a refusal message from the number of earlier refusals: below 10 gives the first
	/// message, and 10 to 18 step through the following ones; for example a count of 13 gives the
	/// first message ID plus 3.
	/// </summary>
	private void ImpNoPurchase()
	{
		int work = (UserData.Instance.m_ImpCancel < 10) ? 0 : (UserData.Instance.m_ImpCancel - 10);
		string text = GameMessage.Get((GameMessage.eID)((int)GameMessage.eID.eMsgImpNoPurchase0 + work));
		m_Message.Open(text, TextAnchor.UpperLeft, MessageWindow.eButton.eClose, true);

		// The count goes up after the message is chosen and stops at 18, so the offset above never
		// goes past 8.
		UserData.Instance.m_ImpCancel++;
		if (18 < UserData.Instance.m_ImpCancel)
		{
			UserData.Instance.m_ImpCancel = 18;
		}

		m_Pay = ePay.eMessage;
	}

	void GetItem()
	{
		// Adds the quantity of the chosen row, so a bundle row of 10 adds 10 items.
		m_It.AddItem(m_ItemSelect, m_Count[m_ItemNum]);
	}
}
