// ----------------------------------------------------------------------------
// MenuItems.cs
// メニュー - アイテムページ
// ----------------------------------------------------------------------------
using UnityEngine;


/// <summary>
/// Menu item page that adds a phase machine to ItemListBase: it asks for confirmation, applies the
/// item, chains up to two level-ups for the level-up item and hands the ticket item to the game
/// system.
/// </summary>
public class MenuItems : ItemListBase {

	private			MenuCtrl		m_MenuCtrl;
	private			ePhase			m_Phase;
	private			MessageWindow	m_Message;
	private			int				m_ItemNum;
	/// <summary>
	/// Counts finished level-up displays while in eLevelup.
	/// </summary>
	private			int				m_LevelUpCount;
	
	/// <summary>
	/// Whether the list is currently shown, so that ListHide and ListShow run only when the
	/// visibility changes.
	/// </summary>
	private			bool			m_IsGUI;
	
	enum ePhase
	{
		eMain,
		eOpen,
		eLevelup,
		eTicket,
		eEnd,
	}
	
	void Start()
	{
		Init();
	}
	
	public MenuItems()
	{
	
	}

	public override void Init()
	{
		m_Message = GameObject.Find("MessageWindow").GetComponent<MessageWindow>();
		m_MenuCtrl = GameObject.Find("/MenuUI").GetComponent<MenuCtrl>();
		spriteManager = GameObject.Find("/MenuUI/SpriteManagerMenu").GetComponent<SpriteManager>();
		spriteManagerItem = GameObject.Find("/GameCommon/FieldUI/SpriteManager").GetComponent<SpriteManager>();
		// The second item sprite manager is optional; the other lookups above assume their objects
		// exist.
		GameObject go = GameObject.Find("/GameCommon/FieldUI/SpriteManager2");
		if ( null != go ){
			spriteManagerItem2 = go.GetComponent<SpriteManager>();
		}
		// Must be set before base.Init runs.
		m_ItemMax = 98;
		
		base.Init();
	}
	
	public override void PageStart()
	{
		m_Phase = ePhase.eMain;
		m_IsGUI = true;
		base.PageStart();
	}

	public override void PageClear()
	{
		base.PageClear();
	}
	
	public override void Controller()
	{
		UILevelUp levelup = GameSystem.Instance.GetLevelUp();
		PlayerData playerData = UserData.Instance.GetPlayerData();
		
		switch( m_Phase )
		{
		case ePhase.eMain:
			// アイテムページ
			base.Controller();
			break;
		// Waits for the yes/no window to close; only a Yes followed by a successful UseItem
		// removes one item from the inventory and from the row count.
		case ePhase.eOpen:
			// 選択したアイテムを使用
			if ( !m_Message.IsOpen ){
				if ( m_Message.Result == MessageWindow.eSelect.eYes ){
					ItemData itemData = UserData.Instance.GetItemData();
					if ( itemData.UseItem( m_Item[m_ItemNum].m_ID ) ){
						itemData.SubItem( m_Item[m_ItemNum].m_ID );
						m_Item[m_ItemNum].m_Count--;
						m_Item[m_ItemNum].SetGUITextCount();
						ActiveUpdate();
						if ( m_Item[m_ItemNum].m_ID == GameItem.eID.eLevelUpItem ){
							if ( levelup != null ){
								m_LevelUpCount = 0;
								// Grants exactly the experience to the next level, so the first
								// use always reaches a level-up check.
								playerData.AddExp( playerData.GetNextLevelExp() );
								if ( playerData.IsLevelUp() ){
									levelup.LevelUpStart();
									m_MenuCtrl.MenuPause(true);
									// レベルアップ中
									m_Phase = ePhase.eLevelup;
								} else {
									m_Phase = ePhase.eMain;
								}
							} else {
								m_Phase = ePhase.eMain;
							}
						} else if ( m_Item[m_ItemNum].m_ID == GameItem.eID.eImpKankoLimoTicket ) {
							// 貴婦人専用リムジン　チケット
							PlayerAct player = GameSystem.Instance.GetPlayer();
							// The near-death warning takes precedence over the weapon-edge
							// warning; without a player object the plain message is used.
							GameMessage.eID msgID;
							if ( player != null ){
								if ( player.IsAlmostDead() ){
									// ライフが危ない
									msgID = GameMessage.eID.eMsgImpLimousinLifeWeak;
								} else if ( itemData.IsLittleEdge() ){
									// 武器が危ない
									msgID = GameMessage.eID.eMsgImpLimousinWeaponWeak;
								}
								else
								{
									msgID = GameMessage.eID.eMsgImpLimousin;
								}
							}
							else
							{
								msgID = GameMessage.eID.eMsgImpLimousin;
							}
							m_Message.Open( GameMessage.Get(msgID), TextAnchor.UpperLeft, MessageWindow.eButton.eClose, true );
							m_MenuCtrl.MenuPause(true);
							m_Phase = ePhase.eTicket;
						} else {
							// Other items just blink their row and return to the main page.
							BlinkStart( m_ItemNum );
							m_Phase = ePhase.eMain;
						}
					} else {
						m_Phase = ePhase.eMain;
					}
				} else {
					m_Phase = ePhase.eMain;
				}
			}
			break;
		case ePhase.eLevelup:
			if ( !levelup.IsLevelUp() ){
				m_LevelUpCount++;
				// Trace: the first display ends with count 1, which is below 2, so one more
				// level's experience is granted; the second ends with count 2, which unpauses the
				// menu. This gives at most two level-ups per item.
				if ( m_LevelUpCount < 2 ){
					playerData.AddExp( playerData.GetNextLevelExp() );
					if ( playerData.IsLevelUp() ){
						levelup.LevelUpStart();
						break;
					}
				}
				m_MenuCtrl.MenuPause(false);
				// The list is rebuilt and repositioned because the inventory changed and the used
				// item may now be gone.
				SetItemList();
				SetItemPosition();
				m_Phase = ePhase.eMain;
			}
			break;
		case ePhase.eTicket:
			if ( !m_Message.IsOpen ){
				GameSystem.Instance.ImpKankoLimo();
				m_Phase = ePhase.eEnd;
			}
			break;
		case ePhase.eEnd:
			break;
		}
		
		// メッセージ　ウィンドウ（無し，はい、いいえ）
		if ( m_Message.IsOpen || m_Phase != ePhase.eMain ){
			if ( m_IsGUI ){
				ListHide();
				m_IsGUI = false;
			}
		}else{
			if ( !m_IsGUI ){
				ListShow();
				m_IsGUI = true;
			}
		}
	}
	
	public override void UseItem( int n )
	{
		PlayerData playerData = UserData.Instance.GetPlayerData();
		GameSound gameSound = GameSound.Instance;
		
		m_ItemNum = n;
		
		if ( playerData != null ){
			// Nothing happens, not even a sound, while the can't-use-item disease is active.
			if ( !playerData.IsDiseased( PlayerData.eDisease.eCantUseItem ) ){
				// アイテムが使用するならアイテムを使用する？
				ItemData itemData = UserData.Instance.GetItemData();
				if ( itemData.CheckUseItem( m_Item[m_ItemNum].m_ID ) ){
					string strmsg;
					if ( GameMessage.GetLanguage() == GameMessage.eLanguage.eChinese ){
						// Chinese puts the item name into a placeholder in the question, while
						// other languages put the name in front of it.
						strmsg = GameMessage.Get(GameMessage.eID.eAskItemUse).Replace( GameMessage.GetReplaceKeywordForChinese(), m_Item[m_ItemNum].m_ItemName);
					} else {
						strmsg = m_Item[m_ItemNum].m_ItemName + GameMessage.Get(GameMessage.eID.eAskItemUse);
					}
					m_Message.Open( strmsg, TextAnchor.UpperCenter, MessageWindow.eButton.eYesNo, false );
					m_Phase = ePhase.eOpen;
					gameSound.NoteOnDecide();
				} else {
					gameSound.NoteOnCancel();
				}
			}
		}
	}
	
	public override void SetItemList()
	{
		// Sets the row prefab and parent object before the base builds the rows.
		m_ItemPrefab = m_MenuCtrl.m_ItemPrefab;
		m_Go = GameObject.Find("/MenuUI");
		base.SetItemList();
	}
}
