/*
 * Runs a scrollable item list for a menu page. Init sizes the plate and ID arrays from m_ItemMax,
 * and PageStart then creates the scrollbar sprites, fills the list with SetItemList and lays it
 * out. Controller runs each frame: while a use blink plays it only animates that, otherwise it
 * handles row taps, drag scrolling, fling inertia that snaps to 40-unit rows, and dragging of the
 * scroll pointer. SetItemPosition clamps m_ListPos, fades rows at the band edges and moves the
 * pointer to match, while a pointer drag maps back to the list position. PageClear frees the
 * plates and scrollbar sprites.
 */
using UnityEngine;

public class ItemListBase : MonoBehaviour
{
	protected const int LIST_Y = -24;
	/// <summary>
	/// Row pitch: row i sits at m_ListPos.y - i * 40, and scroll snapping uses this as its modulus.
	/// </summary>
	protected const int LIST_SIZE = 40;
	/// <summary>
	/// Rows that fit without scrolling; with more rows the scrollbar shows and the scroll range is
	/// (m_ListMax - 4) * LIST_SIZE.
	/// </summary>
	protected const int LIST_MIN = 4;
	
	/// <summary>
	/// Visible band for row y; rows past either edge fade out over 10 units and are hidden beyond
	/// that.
	/// </summary>
	protected const float LIST_TOP = 56f;
	protected const float LIST_BOTTOM = -104f;

	protected Transform	m_ItemPrefab;

	protected GameObject m_Go;
	
	/// <summary>
	/// Texture origins for the scrollbar's top cap, track and bottom cap, in the order PageStart
	/// uses them.
	/// </summary>
	protected Vector2[] m_BarUV = new Vector2[] { new Vector2(496, 80), new Vector2(496, 96), new Vector2(496, 98) };
	protected Sprite[]					m_ScrollBar;
	protected UIButton					m_ScrollPointer;
	/// <summary>
	/// Values passed to the scroll pointer's UIButton constructor and its ActiveUV in PageStart.
	/// </summary>
	protected Vector2[] m_Spot = new Vector2[]{	new Vector2(14, 28), new Vector2(482, 80), new Vector2(482, 108) };

	/// <summary>
	/// Slots 0..m_ListMax-1 are live rows; later slots may keep hidden plates that SetItemList
	/// reuses.
	/// </summary>
	protected MenuItemPlate[] m_Item;
	protected int					m_ListMax;	// リスト上の有効アイテム数
	/// <summary>
	/// Capacity of both arrays; it is not set in this class and must be set before Init.
	/// </summary>
	protected int					m_ItemMax;
	protected ItemData m_It;
	protected GameItem.eID[] m_ItemArray;
	/// <summary>
	/// Scroll speed per frame: the drag delta while held, clamped to ±40 on release, then decayed
	/// and used for snapping.
	/// </summary>
	float				m_DeltaY;
	protected Vector3 m_ListPosDef = new Vector3(0, 36f, 0);	// 初期地
	protected Vector3 m_ListPos;		// 現在地

	/// <summary>
	/// True from a row touch-down until the touch ends; drag scrolling only applies while set.
	/// </summary>
	bool				m_Push;
	protected bool				m_AutoMove;
	
	/// <summary>
	/// Row index pressed, or -1; any drag resets it, so releasing after a drag does not use the
	/// item.
	/// </summary>
	int					m_Tap;

	// ここからアイテムを使用した時の点滅処理に使用
	int				m_ItemNum;
	bool				m_IsUse;
	float				m_UseBlink;

	protected MenuItemPlate.ePlate m_Mode;
	protected SpriteManager spriteManager;
	protected SpriteManager spriteManagerItem;
	protected SpriteManager spriteManagerItem2;

	public virtual void Init()
	{
		m_It = UserData.Instance.m_ItemData;

		m_Item = new MenuItemPlate[m_ItemMax];
		m_ItemArray = new GameItem.eID[m_ItemMax];

		m_ListPos = m_ListPosDef;
		
		m_Go = gameObject;
	}

	public virtual void PageStart()
	{
		// スクロールバー表示用
		m_ScrollBar = new Sprite[3];
		m_ScrollBar[0] = spriteManager.AddSpriteBB(gameObject, 16, 16, (int)m_BarUV[0].x, (int)m_BarUV[0].y, 16, 16);
		m_ScrollBar[0].clientTransform.position = new Vector3( 200.0f, 48.0f, 0.0f);
		m_ScrollBar[0].Transform();
		m_ScrollBar[1] = spriteManager.AddSpriteBB(gameObject, 16, 128, (int)m_BarUV[1].x, (int)m_BarUV[1].y, 16, 2);
		m_ScrollBar[1].clientTransform.position = new Vector3( 200.0f, -24.0f, 0.0f);
		m_ScrollBar[1].Transform();
		m_ScrollBar[2] = spriteManager.AddSpriteBB(gameObject, 16, 16, (int)m_BarUV[2].x, (int)m_BarUV[2].y, 16, 16);
		m_ScrollBar[2].clientTransform.position = new Vector3( 200.0f, -96.0f, 0.0f);
		m_ScrollBar[2].Transform();
		for(int i=0; i<3; ++i) m_ScrollBar[i].alpha = 0;

		// スクロールバー当たり判定用
		m_ScrollPointer = new UIButton( spriteManager, gameObject, (int)m_Spot[0].x, (int)m_Spot[0].y, (int)m_Spot[1].x, (int)m_Spot[1].y);
		m_ScrollPointer.RectExp(32, 48);
		m_ScrollPointer.position = new Vector3( 200.0f, 42.0f, 0.0f);
		m_ScrollPointer.ActiveUV( (int)m_Spot[2].x, (int)m_Spot[2].y);
		m_ScrollPointer.alpha = 0;

		// SetItemList must come after the scrollbar is created, because it sets the scrollbar's
		// alpha.
		SetItemList();
		SetItemPosition();

		m_Push = false;
		m_AutoMove = true;
		m_DeltaY = 0.0f;

		m_IsUse = false;
		m_Tap = -1;
	}

	public virtual void PageClear()
	{
		// アイテムの削除
		for(int i=0; i<m_ItemMax; ++i){
			if (m_Item[i] != null) {
				m_Item[i].Remove();
				m_Item[i] = null;
			}
		}
		// スクロールバー削除
		for(int i=0; i<3; ++i) spriteManager.RemoveSprite(m_ScrollBar[i]);
		m_ScrollPointer.Remove();
	}

	public virtual void Controller()
	{
		GameSound gs = GameSound.Instance;

		if ( IsUse() )
		{
			//点滅処理
			BlinkItemSelecter();
		}
		else
		{
			// タッチ判定
			UITouch.Status status;
			
			for (int i = 0; i < m_ListMax; i++)
			{
				status = UITouch.Check(m_Item[i].rect);
				
				// Hidden rows ignore touch-down, so faded-out rows cannot be pressed.
				if (!m_Item[i].hidden && status == UITouch.Status.eDown) {
					m_Item[i].Down();
					m_AutoMove = false;
					m_Push = true;
					m_Tap = i;
			    } else if (m_Item[i].push && status == UITouch.Status.eUp) {
					if ( 0 <= m_Tap )
					{
						// アイテム使用
						UseItem(i);
					}
					
					m_Item[i].Up();
					m_Tap = -1;
			    } else if (m_Item[i].push && status == UITouch.Status.eOut) {
					m_Item[i].Up();
					m_Tap = -1;
			    }
			}

			Vector2 delta = GameScreen.VecScreenToUI(new Vector2(UITouch.m_DeltaPos.x, UITouch.m_DeltaPos.y) );
			// On release, the last drag delta becomes the fling speed, clamped to ±40.
			if (m_Push && UITouch.m_TouchEnd) {
				m_DeltaY = delta.y;
				m_AutoMove = true;
				m_DeltaY = m_DeltaY > 40.0f ? 40.0f : m_DeltaY;
				m_DeltaY = m_DeltaY < -40.0f ? -40.0f : m_DeltaY;
				m_Push = false;
				m_Tap = -1;
			}

			if (m_Push && UITouch.m_TouchMove) {
				m_DeltaY = delta.y;
				m_ListPos += new Vector3(0.0f, m_DeltaY, 0.0f);
				SetItemPosition();
				m_Tap = -1;
			}

			// Decays the speed toward zero by deltaOrg/2; e.g. a fling of 20 with deltaOrg 1 lasts
			// about 40 frames.
			if (m_AutoMove) {
				if (m_DeltaY > 0.0f) {
					m_DeltaY -= Frame.deltaOrg / 2;
					if (m_DeltaY < 0.0f) {
						m_DeltaY = 0.0f;
					}
				} else if (m_DeltaY < 0.0f) {
					m_DeltaY += Frame.deltaOrg / 2;
					if (m_DeltaY > 0.0f) {
						m_DeltaY = 0.0f;
					}
				}

				// Once slow, snaps to a row: an offset of 130 gives m=10 and steps -1 back to 120,
				// an offset of 147 gives m=27 and steps +1 to 160, and m=0 stops auto-move.
				if (Mathf.Abs(m_DeltaY) < 2.0f) {
					int p = (int)( m_ListPos.y - m_ListPosDef.y );
					int m = p%LIST_SIZE;
					if ( 25 <= m){
						m_DeltaY = 1.0f;
					}else if( 0 < m && m < 25){
						m_DeltaY = -1.0f;
					}else{
						m_DeltaY = 0.0f;
						m_AutoMove = false;
					}
				}

				m_ListPos += new Vector3(0.0f, m_DeltaY, 0.0f);
				SetItemPosition();
			}

			// The scrollbar works only with more than LIST_MIN rows; otherwise it is re-hidden
			// every frame.
			if( m_ListMax > LIST_MIN )
			{
				// スクロールバー移動
				status = UITouch.Check(m_ScrollPointer.rect);
				if (status == UITouch.Status.eDown) {
					m_ScrollPointer.Down();
			    } else if (m_ScrollPointer.push && status == UITouch.Status.eUp) {
					m_ScrollPointer.Up();
					m_AutoMove = true;
			    } else if (m_ScrollPointer.push && status == UITouch.Status.eOut) {
					m_ScrollPointer.Up();
					m_AutoMove = true;
			    }

				if (m_ScrollPointer.push && UITouch.m_TouchMove) {
					const float top = 42.0f;
					const float bottom = -90.0f;
					m_ScrollPointer.position += new Vector3(0.0f, delta.y, 0.0f);
					if(m_ScrollPointer.position.y > top){
						m_ScrollPointer.position = new Vector3( m_ScrollPointer.position.x, top, m_ScrollPointer.position.z );
					}else if( m_ScrollPointer.position.y < bottom){
						m_ScrollPointer.position = new Vector3( m_ScrollPointer.position.x, bottom, m_ScrollPointer.position.z );
					}
					// Maps pointer travel to list offset; e.g. 6 rows (range 80) with the pointer
					// at -24 gives d=66, h=40 and list y=76.
					float d = top - m_ScrollPointer.position.y;
					float h = ( d / (top-bottom) ) * (m_ListMax-4) * LIST_SIZE;
					m_ListPos.y = h + m_ListPosDef.y;
					SetItemPosition();
				}
			}
			else
			{
				// スクロールバー非表示
				m_ScrollPointer.alpha = 0;
				for(int i=0; i<3; ++i) m_ScrollBar[i].alpha = 0;
			}
		}
	}

	/// <summary>
	/// Hook called with the released row index; it does nothing here.
	/// </summary>
	public virtual void UseItem(int n)
	{
	}

	/// <summary>
	/// Collects owned IDs in GameItem.m_ItemSort order, then five enchant families of ten levels
	/// each, taken as offsets from each Lv1 ID. m_ItemArray must have room for every owned entry,
	/// or the write past its end throws.
	/// </summary>
	public virtual void SetItemList()
	{
		int count = 0;
		for (int i = 0; i < GameItem.m_ItemSort.Length; i++) {
			if (m_It.GetItemCount( GameItem.m_ItemSort[i] ) > 0) {
				m_ItemArray[count] = GameItem.m_ItemSort[i];
				count++;
			}
		}
		for (int i = 0; i < 10; i++) {
			if (m_It.m_EnchantAtk[i].m_Count > 0) {
				m_ItemArray[count] = (GameItem.eID)((int)GameItem.eID.eEnchantAtk_Lv1 + i);
				count++;
			}
		}
		for (int i = 0; i < 10; i++) {
			if (m_It.m_EnchantDef[i].m_Count > 0) {
				m_ItemArray[count] = (GameItem.eID)((int)GameItem.eID.eEnchantDef_Lv1 + i);
				count++;
			}
		}
		for (int i = 0; i < 10; i++) {
			if (m_It.m_EnchantAtkFollow[i].m_Count > 0) {
				m_ItemArray[count] = (GameItem.eID)((int)GameItem.eID.eEnchantAtkFollow_Lv1 + i);
				count++;
			}
		}
		for (int i = 0; i < 10; i++) {
			if (m_It.m_EnchantAp[i].m_Count > 0) {
				m_ItemArray[count] = (GameItem.eID)((int)GameItem.eID.eEnchantAp_Lv1 + i);
				count++;
			}
		}
		for (int i = 0; i < 10; i++) {
			if (m_It.m_EnchantInvincible[i].m_Count > 0) {
				m_ItemArray[count] = (GameItem.eID)((int)GameItem.eID.eEnchantInvincible_Lv1 + i);
				count++;
			}
		}

		m_ListMax = count;
		PlayerData pd = UserData.Instance.GetPlayerData();

		for (int i = 0; i < m_ListMax; i++) {

			GameItem.ItemInfo info = GameItem.GetItemInfo(m_ItemArray[i]);

			// Plates are reused across refreshes and created only for empty slots; icon IDs of
			// 1000 or more use the second item sprite manager.
			if( m_Item[i] == null)
			{
				Transform t = (Transform)Instantiate(m_ItemPrefab, Vector3.zero, Quaternion.identity);
				t.transform.parent = m_Go.transform;
				if (1000 <= info.m_IconID) {
					m_Item[i] = new MenuItemPlate(spriteManager, spriteManagerItem2, gameObject, t, m_Mode);
				} else {
					m_Item[i] = new MenuItemPlate(spriteManager, spriteManagerItem, gameObject, t, m_Mode);
				}
			}

			m_Item[i].ItemIcon(info.m_IconID);
			m_Item[i].SetGUIText(m_ItemArray[i], GameMessage.Get(info.m_NameID), GameMessage.Get(info.m_DetailID), string.Empty, m_It.GetItemCount(m_ItemArray[i]));
			if (m_It.CheckUseItem(m_ItemArray[i])) {
				m_Item[i].Active();
			} else {
				m_Item[i].DeActive();
			}

			// While the player has the cant-use-item state, every row is tinted (0, 0.5, 1);
			// otherwise rows are white.
			if (null != pd && pd.IsDiseased(PlayerData.eDisease.eCantUseItem))
			{
				m_Item[i].SetColor( new Color(0.0f, 0.5f, 1.0f, 1.0f) );
			}
			else
			{
				m_Item[i].SetColor( Color.white );
			}
		}
		// Plates left over from a longer earlier list are hidden, not destroyed.
		for(int i=m_ListMax; i<m_ItemMax; ++i){
			if(m_Item[i]!=null){
				m_Item[i].hidden = true;
				m_Item[i].alpha = 0;
			}
		}
		if( m_ListMax > LIST_MIN )
		{
			// スクロールバー表示
			m_ScrollPointer.alpha = 1.0f;
			for(int i=0; i<3; ++i) m_ScrollBar[i].alpha = 1.0f;
		}

		m_AutoMove = true;
	}

	public virtual void SetItemPosition()
	{
		// With 4 rows or fewer the list is pinned at its default position; otherwise y stays in
		// [36, 36 + (n-4)*40], e.g. 156 for 7 rows.
		if (m_ListMax <= LIST_MIN) {
			m_ListPos = m_ListPosDef;
		} else if (m_ListPos.y < m_ListPosDef.y) {
			m_ListPos.y = m_ListPosDef.y;
		} else if (m_ListPos.y > (m_ListPosDef.y + (m_ListMax - LIST_MIN) * LIST_SIZE)) {
			m_ListPos.y = (m_ListPosDef.y + (m_ListMax - LIST_MIN) * LIST_SIZE);
		}

		for (int i = 0; i < m_ListMax; i++) {
			// At y=36, row 4 lands at -124, 20 below LIST_BOTTOM, so it is hidden.
			float ypos = m_ListPos.y - (i * LIST_SIZE);

			if (ypos > LIST_TOP) {
				// E.g. ypos 61 gives ymin 5 and alpha 0.5.
				float ymin = ypos - LIST_TOP;
				if (ymin > 10.0f) {
					// 見えない
					m_Item[i].alpha = 0.0f;
					m_Item[i].hidden = true;
				} else {
					// だんだん見えなくなる
					m_Item[i].hidden = false;
					m_Item[i].alpha = 1.0f - (ymin / 10.0f);
				}
			} else if (ypos < LIST_BOTTOM) {
				float ymax = LIST_BOTTOM - ypos;
				if (ymax > 10.0f) {
					// 見えない
					m_Item[i].alpha = 0.0f;
					m_Item[i].hidden = true;
				} else {
					// だんだん見えなくなる
					m_Item[i].hidden = false;
					m_Item[i].alpha = 1.0f - (ymax / 10.0f);
				}
			} else {
				// 普通に見える
				m_Item[i].hidden = false;
				m_Item[i].alpha = 1.0f;
			}

			// Hidden rows keep their old position.
			if(false == m_Item[i].hidden ){
				m_Item[i].position = new Vector3(m_ListPos.x, ypos, m_ListPos.z);
			}
		}

		ScrollPointerPosition();
	}

	public virtual void ScrollPointerPosition()
	{
		if (m_ListMax <= LIST_MIN) {
			return;
		}

		const float top = 42.0f;
		const float bottom = -90.0f;

		// アイテム位置とスクロールバーポインタの位置関係
		float yzure = m_ListPos.y - m_ListPosDef.y;

		// 現在地/可動域 * 表示領域
		float py2 = (yzure/( (m_ListMax-4) * LIST_SIZE )) * (top-bottom);

		// 座標さ位置設定
		m_ScrollPointer.position = new Vector3( m_ScrollPointer.position.x, (top - py2), m_ScrollPointer.position.z );
	}

	// アイテムの使用可・不可更新
	protected void ActiveUpdate()
	{
		for (int i = 0; i < m_ListMax; i++) {
			// Reads each plate's m_ID rather than m_ItemArray, because removing a used-up row
			// shifts the plates but not m_ItemArray.
			if (m_It.CheckUseItem(m_Item[i].m_ID)) {
				m_Item[i].Active();
			} else {
				m_Item[i].DeActive();
			}
		}
	}

	// アイテムを使用した時の点滅を始める
	protected void BlinkStart(int num)
	{
		m_ItemNum = num;
		m_IsUse = true;
		// Blink length in Frame.deltaOrg units, counted down in BlinkItemSelecter.
		m_UseBlink = 15.0f;
	}
	
	// アイテムを使用した時の点滅処理
	void BlinkItemSelecter()
	{
		m_UseBlink -= Frame.deltaOrg;

		if (m_UseBlink <= 0) {
			// 点滅処理を終了
			m_IsUse = false;
			m_Item[m_ItemNum].selecter = false;

			// When the count reaches zero, the plate is removed, later plates shift up one slot
			// and m_ListMax shrinks.
			if (m_Item[m_ItemNum].m_Count <= 0) {
				// アイテムのセレクター移動
				m_Item[m_ItemNum].Remove();
				m_Item[m_ItemNum] = null;
				for(int i=m_ItemNum; i<m_ListMax-1; ++i){
					m_Item[i] = m_Item[i+1];
				}
				m_Item[m_ListMax-1] = null;
				m_ListMax--;
				
				SetItemPosition();
			} else {
				m_Item[m_ItemNum].SetGUITextCount();
			}
		} else {
			//点滅
			int flash = ((int)m_UseBlink / 2) % 2;
			if (flash == 0) {
				m_Item[m_ItemNum].selecter = false;
			} else {
				m_Item[m_ItemNum].selecter = true;
			}
		}
	}

	// リストを隠す
	protected void ListHide()
	{
		// Only hides the rows; ListShow lets SetItemPosition recompute visibility from their
		// positions.
		for (int i = 0; i < m_ListMax; i++) {
			m_Item[i].hidden = true;
		}
		m_ScrollPointer.alpha = 0.0f;
		for(int i=0; i<3; ++i) m_ScrollBar[i].alpha = 0.0f;
	}

	// リストを見せる
	protected void ListShow()
	{
		SetItemPosition();
		m_ScrollPointer.alpha = 1.0f;
		for(int i=0; i<3; ++i) m_ScrollBar[i].alpha = 1.0f;
	}

	protected bool IsUse()
	{
		return m_IsUse;
	}
};
