// ----------------------------------------------------------------------------
// MenuKeyitem.cs
// メニュー - 大事な物ページ
// ----------------------------------------------------------------------------
using UnityEngine;

/// <summary>
/// Key item page: it lists owned key items and refuses use with the cancel sound.
/// </summary>
public class MenuKeyitem : ItemListBase {
	
	MenuCtrl		m_MenuCtrl;
	
	public MenuKeyitem()
	{
	}
	
	void Start()
	{
		Init();
	}
	
	public override void Init()
	{
		m_MenuCtrl = GameObject.Find("/MenuUI").GetComponent<MenuCtrl>();
		spriteManager = GameObject.Find("/MenuUI/SpriteManagerMenu").GetComponent<SpriteManager>();
		spriteManagerItem = GameObject.Find("/GameCommon/FieldUI/SpriteManager").GetComponent<SpriteManager>();
		// Matches the 82 IDs scanned in SetItemList.
		m_ItemMax = 82;
		
		base.Init();
	}
	
	public override void PageStart()
	{
		base.PageStart();
	}
	
	public override void PageClear()
	{
		base.PageClear();
	}
	
	public override void Controller()
	{
		base.Controller();
	}
	
	public override void UseItem( int n )
	{	
		GameSound gameSound = GameSound.Instance;
		
		gameSound.NoteOnCancel();
	}
	
	public override void SetItemList()
	{
		int listNum = 0;
		// Packs the owned IDs from the range 700000 to 700081 into m_ItemArray; for example,
		// owning 700000 and 700005 gives entries 700000 and 700005 and an m_ListMax of 2.
		for ( int i=0; i<82; i++ ){
			if ( m_It.CheckItem((GameItem.eID)(i+700000)) ){
				m_ItemArray[listNum] = (GameItem.eID)(i+700000);
				listNum++;
			}
		}
		m_ListMax = listNum;
		GameObject go = GameObject.Find("/MenuUI");
		for ( int i=0; i<m_ListMax; i++ ){
			//アイテム生成
			if ( m_Item[i] == null ){
				Transform textObject = (Transform)Instantiate( m_MenuCtrl.m_ItemPrefab, Vector3.zero, Quaternion.identity );
				textObject.transform.parent = go.transform;
				m_Item[i] = new MenuItemPlate( spriteManager, spriteManagerItem, gameObject, textObject, MenuItemPlate.ePlate.eItem  );
			}
			GameItem.ItemInfo	itemInfo = GameItem.GetItemInfo( (GameItem.eID)m_ItemArray[i] );
			m_Item[i].ItemIcon( itemInfo.m_IconID );
			m_Item[i].SetGUIText( m_ItemArray[i],
									GameMessage.Get( itemInfo.m_NameID ),
									GameMessage.Get( itemInfo.m_DetailID ),
									string.Empty,
									m_It.GetItemCount( (GameItem.eID)m_ItemArray[i] ) );
		}
		// Leftover rows from a longer earlier list are hidden and made fully transparent.
		for ( int i=m_ListMax; i<82; i++ ){
			if ( m_Item[i] != null ){
				m_Item[i].hidden = true;
				m_Item[i].alpha = 0;
			}
		}
		// The scroll pointer and bar appear only when there are more than four rows.
		if ( m_ListMax > 4 ){
			m_ScrollPointer.alpha = 1;
			for ( int i=0; i<3; i++ ){
				m_ScrollBar[i].alpha = 1;
			}
		}
		m_AutoMove = true;
	}
}
