/*
 * Holds the player's inventory: ownership and shop-availability bits for weapons, armor and key
 * items, durability for weapons, and counts for consumables and five enchant categories. Every
 * query and update takes a GameItem.eID, finds which numeric ID band it falls in, and indexes that
 * band's array with the offset GetIntID gives, so Init must run before anything else because the
 * arrays start null. AddItem and SubItem clamp counts to the range 0 to GetItemMax. CheckUseItem
 * and UseItem test and apply item effects through PlayerData and GameSystem. The remaining helpers
 * derive sell and repair prices, icon UVs, map ownership and random enchant drops.
 */
using UnityEngine;
using System;

public class ItemData{
	/// <summary>
	/// 所持数
	/// </summary>
	public const int INIT_ITEM_COUNT						= 0;
	
	//回復量
	public const float m_PortionS							= 0.12f;
	/// <summary>
	/// Potion heal amounts are fractions of the real max HP. UseItem truncates the product to int,
	/// so with a max of 250 the small potion heals 30, the medium 120 and the large 250.
	/// </summary>
	public const float m_PortionM							= 0.48f;
	public const float m_PortionL							= 1.00f;
	
	/// <summary>
	/// Divisors for sell prices in GetSelling: weapons sell for 1/100 of their base price before
	/// durability scaling, other items for 1/200.
	/// </summary>
	public const int WEAPON_BUY_SCALE_FACTOR				= 100;
	public const int ITEM_BUY_SCALE_FACTOR					= 200;
	/// <summary>
	/// Repair cost for a fully broken weapon; GetRepairPrice scales it by the fraction of
	/// durability that is missing.
	/// </summary>
	private const int WF_SCALE_FACTOR						= 50;

	/// <summary>
	/// Weapon slots, 30 in all, covering the three weapon ID bands as laid out by GetIntID. Each
	/// m_Flag uses bit 1 for owned and bit 2 for buyable in the shop.
	/// </summary>
	public Weapon[]					m_Weapon				= null;
	public Armor[]					m_Armor					= null;
	/// <summary>
	/// Consumable counts, indexed by itemID - 400000.
	/// </summary>
	public Item[]					m_Item					= null;
	public KeyItem[]				m_KeyItem				= null;
	/// <summary>
	/// Each enchant array holds 10 level counts for one category; its base ID is 1000000, 1000100,
	/// 1000200, 1000300 or 1000400.
	/// </summary>
	public Enchant[]				m_EnchantAtk			= null;
	public Enchant[]				m_EnchantDef			= null;
	public Enchant[]				m_EnchantAtkFollow		= null;
	public Enchant[]				m_EnchantAp				= null;
	public Enchant[]				m_EnchantInvincible		= null;
	/// <summary>
	/// Dirty flag raised by AddItem and SubItem only for consumables (the 400000 band); read
	/// through IsUpdate and reset through SetItemUpdate.
	/// </summary>
	public bool						m_ItemUpdate			= false;
	public int						m_UIItemSelect			= 0;
	/// <summary>
	/// m_Flag bit 1 means owned and bit 2 means buyable. m_Edge is current durability, kept by
	/// SetWeaponEdge and ConsumeWeaponEdge between 0 and GameItem.GetWeaponEdgeMax.
	/// </summary>
	public struct Weapon {
		public int 					m_Flag;
		public float 				m_Edge;
	}

	public struct Armor {
		public int 					m_Flag;
	}
	
	/// <summary>
	/// Stack count for a consumable; a count above zero counts as owned.
	/// </summary>
	public struct Item {
		public int 					m_Count;
	}
	
	public struct KeyItem {
		public int 					m_Flag;
	}
	
	/// <summary>
	/// Stack count for one enchant level; AddItem caps it at that level's GetItemMax.
	/// </summary>
	public struct Enchant {
		public int 					m_Count;
	}
	
	/// <summary>
	/// Each array size is the span of its ID band: 200020-200000 gives 20 armor slots and
	/// 400048-400000 gives 48 item slots. The weapon and armor arrays must exist before the shop
	/// loops below write bit 2 into them.
	/// </summary>
	public void Init() {
		m_Weapon				= new Weapon[30];
		for(int ii=0; ii<30; ii++) {
			m_Weapon[ii].m_Flag	= 0;
			m_Weapon[ii].m_Edge	= 0;
		}
		
		m_Armor					= new Armor[200020-200000];
		for(int ii=0; ii<20; ii++) {
			m_Armor[ii].m_Flag	= 0;
		}
		//購入できる品に１をたてていく
		for(int ii=0; ii<GameItem.m_ShopWeaponArray.Length; ii++){
			// Bit 2 marks a weapon as buyable. It is ORed in, so bit 1 (owned) is untouched and
			// repeated shop entries are harmless.
			m_Weapon[GetIntID(GameItem.m_ShopWeaponArray[ii])].m_Flag|=2;
		}
		for(int ii=0; ii<GameItem.m_ShopArmorArray.Length; ii++){
			m_Armor[GetIntID(GameItem.m_ShopArmorArray[ii])].m_Flag|=2;
		}
		
		m_Item					= new Item[400048-400000];
		for(int ii=0; ii<48; ii++) {
			m_Item[ii].m_Count 	= 0;
		}
		
		m_KeyItem				= new KeyItem[700082-700000];
		for(int ii=0; ii<82; ii++) {
			m_KeyItem[ii].m_Flag= 0;
		}
		
		m_EnchantAtk			= new Enchant[1000010-1000000];
		for(int ii=0; ii<10; ii++) {
			m_EnchantAtk[ii].m_Count= 0;
		}
		
		m_EnchantDef			= new Enchant[1000110-1000100];
		for(int ii=0; ii<10; ii++) {
			m_EnchantDef[ii].m_Count= 0;
		}
		
		m_EnchantAtkFollow		= new Enchant[1000210-1000200];
		for(int ii=0; ii<10; ii++) {
			m_EnchantAtkFollow[ii].m_Count= 0;
		}
		
		m_EnchantAp				= new Enchant[1000310-1000300];
		for(int ii=0; ii<10; ii++) {
			m_EnchantAp[ii].m_Count= 0;
		}
		
		m_EnchantInvincible		= new Enchant[1000410-1000400];
		for(int ii=0; ii<10; ii++) {
			m_EnchantInvincible[ii].m_Count= 0;
		}
	
		// Resets the UI selection index; no other method in this class reads it.
		m_UIItemSelect			= 0;
	}
	
	/// <summary>
	/// 持ってるか？
	/// </summary>
	public bool CheckItem(GameItem.eID[] itemIDArray, bool bAll) {
		// In all-mode, an empty array returns true; in any-mode it returns false. Each branch
		// returns as soon as the result is known.
		if(bAll) {
			foreach(GameItem.eID itemID in itemIDArray) {
				if(!CheckItem(itemID))
					return false;
			}
			return true;
		}
		else {
			foreach(GameItem.eID itemID in itemIDArray) {
				if(CheckItem(itemID))
					return true;
			}
			return false;
		}
	}
	public bool CheckItem(GameItem.eID itemID) {
		// Ownership rule per category: weapons, armor and key items test bit 1 of m_Flag, while
		// consumables and enchants test count > 0. IDs at or above 1000410 return false.
		if((int)itemID < 10)
			return ((m_Weapon[GetIntID(itemID)].m_Flag&1)>0);
		else if((int)itemID < 2010)
			return ((m_Weapon[GetIntID(itemID)].m_Flag&1)>0);
		else if((int)itemID < 4010)
			return ((m_Weapon[GetIntID(itemID)].m_Flag&1)>0);
		else if((int)itemID < 200020)
			return ((m_Armor[GetIntID(itemID)].m_Flag&1)>0);
		else if((int)itemID < 400048)
			return (m_Item[GetIntID(itemID)].m_Count>0);
		else if((int)itemID < 700082)
			return ((m_KeyItem[GetIntID(itemID)].m_Flag&1)>0);
		else if((int)itemID < 1000010)
			return (m_EnchantAtk[GetIntID(itemID)].m_Count>0);
		else if((int)itemID < 1000110)
			return (m_EnchantDef[GetIntID(itemID)].m_Count>0);
		else if((int)itemID < 1000210)
			return (m_EnchantAtkFollow[GetIntID(itemID)].m_Count>0);
		else if((int)itemID < 1000310)
			return (m_EnchantAp[GetIntID(itemID)].m_Count>0);
		else if((int)itemID < 1000410)
			return (m_EnchantInvincible[GetIntID(itemID)].m_Count>0);
		return false;
	}
	
	/// <summary>
	/// 持ってる数
	/// </summary>
	public int GetItemCount(GameItem.eID itemID) {
		// For flag-based categories the result is only 0 or 1 (bit 1 of m_Flag); consumables and
		// enchants return the real stack count.
		if((int)itemID < 10)
			return (m_Weapon[GetIntID(itemID)].m_Flag&1);
		else if((int)itemID < 2010)
			return (m_Weapon[GetIntID(itemID)].m_Flag&1);
		else if((int)itemID < 4010)
			return (m_Weapon[GetIntID(itemID)].m_Flag&1);
		else if((int)itemID < 200020)
			return (m_Armor[GetIntID(itemID)].m_Flag&1);
		else if((int)itemID < 400048)
			return m_Item[GetIntID(itemID)].m_Count;
		else if((int)itemID < 700082)
			return (m_KeyItem[GetIntID(itemID)].m_Flag&1);
		else if((int)itemID < 1000010)
			return m_EnchantAtk[GetIntID(itemID)].m_Count;
		else if((int)itemID < 1000110)
			return m_EnchantDef[GetIntID(itemID)].m_Count;
		else if((int)itemID < 1000210)
			return m_EnchantAtkFollow[GetIntID(itemID)].m_Count;
		else if((int)itemID < 1000310)
			return m_EnchantAp[GetIntID(itemID)].m_Count;
		else if((int)itemID < 1000410)
			return m_EnchantInvincible[GetIntID(itemID)].m_Count;
		return 0;
	}
	
	/// <summary>
	/// 持てる最大値
	/// </summary>
	public int GetItemMax(GameItem.eID itemID) {
		// The cap comes from the item's static info table, not from any state stored here.
		GameItem.ItemInfo itemInfo = GameItem.GetItemInfo(itemID);
		return itemInfo.m_MaxNum;
	}

	/// <summary>
	/// アイテムを増やす
	/// </summary>
	public void AddItem(GameItem.eID itemID) {
		AddItem(itemID, 1);
	}
	
	/// <summary>
	/// アイテムを増やす
	/// </summary>
	public void AddItem(GameItem.eID itemID, int count) {
		// Zero or negative counts are ignored, so SubItem is the only way to lower a count.
		if(count<=0)
			return;
		
		int itemMax = GetItemMax(itemID);
		int iid = GetIntID(itemID);
		// Getting a weapon sets its owned bit and restores full durability, even if it was already
		// owned.
		if((int)itemID < 10) {
			m_Weapon[GetIntID(itemID)].m_Flag |= 1;
			m_Weapon[GetIntID(itemID)].m_Edge = GameItem.GetWeaponEdgeMax(itemID);
		}
		else if((int)itemID < 2010) {
			m_Weapon[GetIntID(itemID)].m_Flag |= 1;
			m_Weapon[GetIntID(itemID)].m_Edge = GameItem.GetWeaponEdgeMax(itemID);
		}
		else if((int)itemID < 4010) {
			m_Weapon[GetIntID(itemID)].m_Flag |= 1;
			m_Weapon[GetIntID(itemID)].m_Edge = GameItem.GetWeaponEdgeMax(itemID);
		}
		else if((int)itemID < 200020) {
			m_Armor[GetIntID(itemID)].m_Flag |= 1;
		}
		else if((int)itemID < 400048) {
			// Adds and then caps; for example a max of 99, a stock of 95 and a count of 10 gives
			// 99.
			m_Item[iid].m_Count += count;
			if(m_Item[iid].m_Count > itemMax)
				m_Item[iid].m_Count = itemMax;
			m_ItemUpdate = true;
		}
		else if((int)itemID < 700082) {
			// Key items are flags, so count is ignored and adding twice still leaves bit 1 set
			// once.
			m_KeyItem[GetIntID(itemID)].m_Flag |= 1;
		}
		else if((int)itemID < 1000010) {
			m_EnchantAtk[iid].m_Count += count;
			if(m_EnchantAtk[iid].m_Count > itemMax)
				m_EnchantAtk[iid].m_Count = itemMax;
		}
		else if((int)itemID < 1000110) {
			m_EnchantDef[iid].m_Count += count;
			if(m_EnchantDef[iid].m_Count > itemMax)
				m_EnchantDef[iid].m_Count = itemMax;
		}
		else if((int)itemID < 1000210) {
			m_EnchantAtkFollow[iid].m_Count += count;
			if(m_EnchantAtkFollow[iid].m_Count > itemMax)
				m_EnchantAtkFollow[iid].m_Count = itemMax;
		}
		else if((int)itemID < 1000310) {
			m_EnchantAp[iid].m_Count += count;
			if(m_EnchantAp[iid].m_Count > itemMax)
				m_EnchantAp[iid].m_Count = itemMax;
		}
		else if((int)itemID < 1000410) {
			m_EnchantInvincible[iid].m_Count += count;
			if(m_EnchantInvincible[iid].m_Count > itemMax)
				m_EnchantInvincible[iid].m_Count = itemMax;
		}
	}
	
	/// <summary>
	/// アイテムを減らす
	/// </summary>
	public void SubItem(GameItem.eID itemID) {
		SubItem(itemID, 1);
	}
	
	/// <summary>
	/// アイテムを減らす
	/// </summary>
	public void SubItem(GameItem.eID itemID, int count) {
		// Like AddItem, non-positive counts do nothing.
		if(count<=0)
			return;
		
		int iid = GetIntID(itemID);
		if((int)itemID < 10) {
			// For weapons and armor, count is ignored: the owned bit is flipped with XOR and bit 2
			// is set, so CheckShopBuy reports the item as buyable again.
			m_Weapon[GetIntID(itemID)].m_Flag ^= 1;
			m_Weapon[GetIntID(itemID)].m_Flag |= 2;
		}
		else if((int)itemID < 2010) {
			m_Weapon[GetIntID(itemID)].m_Flag ^= 1;
			m_Weapon[GetIntID(itemID)].m_Flag |= 2;
		}
		else if((int)itemID < 4010) {
			m_Weapon[GetIntID(itemID)].m_Flag ^= 1;
			m_Weapon[GetIntID(itemID)].m_Flag |= 2;
		}
		else if((int)itemID < 200020) {
			m_Armor[GetIntID(itemID)].m_Flag ^= 1;
			m_Armor[GetIntID(itemID)].m_Flag |= 2;
		}
		else if((int)itemID < 400048) {
			// Subtracts and floors at zero; for example a stock of 2 minus 5 becomes 0. The update
			// flag is raised for consumables as in AddItem.
			m_Item[iid].m_Count -= count;
			if(m_Item[iid].m_Count < 0)
				m_Item[iid].m_Count = 0;
			m_ItemUpdate = true;
		}
		else if((int)itemID < 700082) {
			// Key items only flip bit 1 and leave bit 2 unchanged.
			m_KeyItem[GetIntID(itemID)].m_Flag ^= 1;
		}
		else if((int)itemID < 1000010) {
			m_EnchantAtk[iid].m_Count -= count;
			if(m_EnchantAtk[iid].m_Count < 0)
				m_EnchantAtk[iid].m_Count = 0;
		}
		else if((int)itemID < 1000110) {
			m_EnchantDef[iid].m_Count -= count;
			if(m_EnchantDef[iid].m_Count < 0)
				m_EnchantDef[iid].m_Count = 0;
		}
		else if((int)itemID < 1000210) {
			m_EnchantAtkFollow[iid].m_Count -= count;
			if(m_EnchantAtkFollow[iid].m_Count < 0)
				m_EnchantAtkFollow[iid].m_Count = 0;
		}
		else if((int)itemID < 1000310) {
			m_EnchantAp[iid].m_Count -= count;
			if(m_EnchantAp[iid].m_Count < 0)
				m_EnchantAp[iid].m_Count = 0;
		}
		else if((int)itemID < 1000410) {
			m_EnchantInvincible[iid].m_Count -= count;
			if(m_EnchantInvincible[iid].m_Count < 0)
				m_EnchantInvincible[iid].m_Count = 0;
		}
	}
	
	/// <summary>
	/// 購入できるかどうか
	/// </summary>
	public bool CheckShopBuy(GameItem.eID itemID) {
		// Only weapons and armor carry a buyable bit; every ID at or above 200020 returns false.
		if((int)itemID < 10)
			return ((m_Weapon[GetIntID(itemID)].m_Flag&2)>0);
		else if((int)itemID < 2010)
			return ((m_Weapon[GetIntID(itemID)].m_Flag&2)>0);
		else if((int)itemID < 4010)
			return ((m_Weapon[GetIntID(itemID)].m_Flag&2)>0);
		else if((int)itemID < 200020)
			return ((m_Armor[GetIntID(itemID)].m_Flag&2)>0);
		return false;
	}
	
	/// <summary>
	/// Converts an eID to an index within its category array by subtracting the band's base. Weapon
	/// bands are packed one after another: 5 maps to 5, 2003 maps to 13, 4007 maps to 27. Enchant
	/// 1000205 maps to 5 in m_EnchantAtkFollow. IDs past every band return 0.
	/// </summary>
	public int GetIntID(GameItem.eID itemID) {
		if((int)itemID < 10)
			return (int)itemID;
		else if((int)itemID < 2010)
			return (int)itemID - 2000 + 10;
		else if((int)itemID < 4010)
			return (int)itemID - 4000 + 20;
		else if((int)itemID < 200020)
			return (int)itemID - 200000;
		else if((int)itemID < 400048)
			return (int)itemID - 400000;
		else if((int)itemID < 700082)
			return (int)itemID - 700000;
		else if((int)itemID < 1000010)
			return (int)itemID - 1000000;
		else if((int)itemID < 1000110)
			return (int)itemID - 1000100;
		else if((int)itemID < 1000210)
			return (int)itemID - 1000200;
		else if((int)itemID < 1000310)
			return (int)itemID - 1000300;
		else if((int)itemID < 1000410)
			return (int)itemID - 1000400;
		return 0;
	}
	
	/// <summary>
	/// 武器の耐久度を得る
	/// </summary>
	public float GetWeaponEdge(GameItem.eID itemID) {
		// Repeats GetIntID's weapon mapping locally, but any ID at or above 4010 leaves iid at -1,
		// so non-weapons report zero durability.
		int iid = -1;
		if((int)itemID < 10)
			iid = (int)itemID;
		else if((int)itemID < 2010)
			iid = (int)itemID - 2000 + 10;
		else if((int)itemID < 4010)
			iid = (int)itemID - 4000 + 20;
		
		if(iid<0)
			return 0;
		
		return m_Weapon[iid].m_Edge;
	}
	
	/// <summary>
	/// 武器の耐久度をセットする
	/// </summary>
	public void SetWeaponEdge(GameItem.eID itemID, float edge) {
		int iid = -1;
		if((int)itemID < 10)
			iid = (int)itemID;
		else if((int)itemID < 2010)
			iid = (int)itemID - 2000 + 10;
		else if((int)itemID < 4010)
			iid = (int)itemID - 4000 + 20;
		
		// Non-weapon IDs are ignored.
		if(iid<0)
			return;
		
		// Clamps to between 0 and the weapon's max, so setting 120 on a weapon with a max of 100
		// stores 100.
		m_Weapon[iid].m_Edge = edge;
		if(m_Weapon[iid].m_Edge < 0)
			m_Weapon[iid].m_Edge = 0;
		else if(m_Weapon[iid].m_Edge > GameItem.GetWeaponEdgeMax(itemID))
			m_Weapon[iid].m_Edge = GameItem.GetWeaponEdgeMax(itemID);
	}
	
	/// <summary>
	/// 武器の耐久度を消費する
	/// </summary>
	public void ConsumeWeaponEdge(GameItem.eID itemID, float edge) {
		int iid = -1;
		if((int)itemID < 10)
			iid = (int)itemID;
		else if((int)itemID < 2010)
			iid = (int)itemID - 2000 + 10;
		else if((int)itemID < 4010)
			iid = (int)itemID - 4000 + 20;
		
		if(iid<0)
			return;
		
		// Subtracts and then applies the same clamp as SetWeaponEdge. A negative edge adds
		// durability, still capped at the max.
		m_Weapon[iid].m_Edge -= edge;
		if(m_Weapon[iid].m_Edge < 0)
			m_Weapon[iid].m_Edge = 0;
		else if(m_Weapon[iid].m_Edge > GameItem.GetWeaponEdgeMax(itemID))
			m_Weapon[iid].m_Edge = GameItem.GetWeaponEdgeMax(itemID);
	}
	
	/// <summary>
	/// 装備武器の耐久度が少ないかどうか
	/// </summary>
	public bool IsLittleEdge() {
		// Low means at or below 30% of the equipped weapon's max; with a max of 80 the threshold
		// is 24.
		GameItem.eID weaponID = UserData.Instance.GetPlayerData().GetWeapon();
		return (GetWeaponEdge(weaponID) <= GameItem.GetWeaponEdgeMax(weaponID) *0.3f);	// おまけに 0.3=3/10
	}
	
	/// <summary>
	/// 復活アイテムを持っているかどうか
	/// </summary>
	public bool IsAutoResurrection() {
		// Resurrection items are consumables, so this tests the stack count rather than a flag.
		return (GetItemCount(GameItem.eID.eResurrection) > 0);
	}
	
	public bool HasNowMap() {
		GameFieldInfo.eFieldID fid = GameSystem.Instance.GetFieldID();
		// Uses the field the game system reports as current.
		return HasMap(fid);
	}
	
	public bool HasMap(GameFieldInfo.eFieldID fieldID) {
		// Fields with no map item (eInvalid) are treated as not owned, so CheckItem never gets an
		// invalid ID.
		GameItem.eID itemid = GetFieldMap(fieldID);
		if(itemid == GameItem.eID.eInvalid)
			return false;
		bool hasMap = CheckItem(itemid);
		return hasMap;
	}
	
	/// <summary>
	/// Each dungeon level owns a block of consecutive key-item IDs, offset by the floor number.
	/// Levels not listed in the switch return eInvalid.
	/// </summary>
	public GameItem.eID GetFieldMap(GameFieldInfo.eFieldID fieldID) {
		GameItem.eID mapID = GameItem.eID.eInvalid;
		GameFieldInfo.eLevelID level = GameFieldInfo.GetLevelID(fieldID);
		GameFieldInfo.eFloorID floor = GameFieldInfo.GetFloorID(fieldID);
		
		switch(level) {
		case GameFieldInfo.eLevelID.eLevel1:
			// 700000,1,2,3,4,5,6
			mapID = (GameItem.eID)(700000 + (int)floor);
			break;
		case GameFieldInfo.eLevelID.eLevel2:
			// 700007,8,9,10,11,12,13
			mapID = (GameItem.eID)(700007 + (int)floor);
			break;
		case GameFieldInfo.eLevelID.eLevel3:
			// 700014,5,6,7,8,9,20
			mapID = (GameItem.eID)(700014 + (int)floor);
			break;
		case GameFieldInfo.eLevelID.eLevel4:
			// 700021,2,3,4,5,6,7,8,9,30,1,2,3,4
			mapID = (GameItem.eID)(700021 + ((int)floor-6));
			break;
		}
		
		return mapID;
	}
	
	/// <summary>
	/// Checks the same conditions as UseItem without changing any state, so callers can enable or
	/// disable menu entries. IDs with no case fall to the default branch, which allows only
	/// enchants during battle.
	/// </summary>
	public bool CheckUseItem(GameItem.eID itemID) {
		GameSystem gameSystem = GameSystem.Instance;
		bool bUse = false;
		PlayerData playerData = UserData.Instance.GetPlayerData();
		switch(itemID) {
		// 回復
		case GameItem.eID.ePortionS:
		case GameItem.eID.ePortionM:
		case GameItem.eID.ePortionL:
			// Potions are usable only while HP is below the real max.
			bUse = playerData.GetHp() < playerData.GetRealHpMax();
			break;

		// 状態回復
		case GameItem.eID.eAntidote:
			bUse = playerData.IsDiseased(PlayerData.eDisease.ePoison);
			break;
		case GameItem.eID.eTranquilizer:
			bUse = playerData.IsDiseased(PlayerData.eDisease.eConfusion);
			break;
		case GameItem.eID.eEyedrops:
			bUse = playerData.IsDiseased(PlayerData.eDisease.eBlind);
			break;
		case GameItem.eID.eIdatenEraser:
			bUse = playerData.IsDiseased(PlayerData.eDisease.eIdaten);
			break;
		case GameItem.eID.eIdaten:
			// The speed item works the other way from its eraser: it is usable only when that
			// status is not already active.
			bUse = !playerData.IsDiseased(PlayerData.eDisease.eIdaten);
			break;
		case GameItem.eID.eCureAll:
			bUse = playerData.IsDiseased();
			break;

		// 便利アイテム
		case GameItem.eID.eRunAwayBall:
		case GameItem.eID.ePerfectRunAwayBall:
			bool bEnableUseRunAwayBall = true;
			// Running away is blocked in the listed boss rooms, when there is no enemy symbol to
			// flee from, outside battle mode, and during the tutorial battle; all four checks must
			// pass.
			switch(gameSystem.GetFieldID()) {
			case GameFieldInfo.eFieldID.eField_00_lv3bsrm0:
			case GameFieldInfo.eFieldID.eField_00_lv4bsrm0:
			case GameFieldInfo.eFieldID.eField_00_lv4bsrm1:
			case GameFieldInfo.eFieldID.eField_00_lv4bsrm2:
			case GameFieldInfo.eFieldID.eField_00_lv1bsrm0:
			case GameFieldInfo.eFieldID.eField_00_lv2bsrm0:
				bEnableUseRunAwayBall = false;
				break;
			}
			if(gameSystem.GetBattleEnemySymbol() == null)
				bEnableUseRunAwayBall = false;
			if(gameSystem.GetMode() != GameSystem.eMode.eMode_Battle)
				bEnableUseRunAwayBall = false;
			
			// チュートリアル戦闘中は封じる
			if( GameSystem.Instance.TutorialBattle ) {
				bEnableUseRunAwayBall = false;
			}

			if(bEnableUseRunAwayBall) {
				bUse = true;
			}
			break;
		case GameItem.eID.eInvisibleItem:
		case GameItem.eID.eInvisibleLongItem:
			// Usable only when the previous mode is field and no invisibility time remains, and
			// always blocked until the forced-encounter tutorial event is complete.
			if(gameSystem.GetModeBack() == GameSystem.eMode.eMode_Field) {
				bUse = (playerData.GetInvisibleSecondLeft() < 0.0f);
			}
			// チュートリアル：エンカウント 未終了 は使えない。
			if( !UserData.Instance.GetEventData().IsCompleted( GameEventInfo.eID.eTutorialForceEncount ) ) {
				bUse = false;
			}
			break;
		case GameItem.eID.eSparkLvUpItem:
			// Allowed only while the mine bomb slot is below level 2, the same cap UseItem
			// enforces.
			if(UserData.Instance.GetBombData().GetBombArray( BombData.eBombSlot.eMine ).m_Level < 2 ){
				bUse = true;
			}
			break;
		case GameItem.eID.eLevelUpItem:
			bUse = playerData.GetLevel() < playerData.GetLevelMax();
			break;
		case GameItem.eID.eImpKankoLimoTicket:
			bUse = true;
			if(gameSystem.GetModeBack() != GameSystem.eMode.eMode_Field) {
				bUse = false;
			}
			break;
		case GameItem.eID.eGenderSwitcher:
			bUse = true;
			// Usable if candy has already been used or the previous mode is village; it is blocked
			// only when both are false.
			if (!playerData.IsUseCandy () && gameSystem.GetModeBack () != GameSystem.eMode.eMode_Village) {
				bUse = false;
			}
			break;
		default:
			// Enchant IDs have no case of their own and are usable only in battle mode.
			if((int)itemID >= 1000000 && (int)itemID < 1000410 && gameSystem.IsBattleMode()) {
				bUse = true;
			}
			break;
		}
		return bUse;
	}
	
	/// <summary>
	/// アイテムを使う
	/// </summary>
	public bool UseItem(GameItem.eID itemID) {
		// Applies the effect and returns whether it took effect. Counts are never changed here, so
		// removing the used item is left to the caller.
		GameSystem gameSystem = GameSystem.Instance;
		bool bUse = false;
		PlayerData playerData = UserData.Instance.GetPlayerData();
		switch(itemID) {
		// 回復
		case GameItem.eID.ePortionS:
			if(playerData.GetHp() < playerData.GetRealHpMax()) {
				// Heals a fraction of real max HP, truncated to int. For example, 30 HP out of 250
				// with the small potion gives 30 + 30 = 60.
				playerData.SetHp(playerData.GetHp() + (int)(playerData.GetRealHpMax() * m_PortionS));
				bUse = true;
			}
			break;
		case GameItem.eID.ePortionM:
			if(playerData.GetHp() < playerData.GetRealHpMax()) {
				playerData.SetHp(playerData.GetHp() + (int)(playerData.GetRealHpMax() * m_PortionM));
				bUse = true;
			}
			break;
		case GameItem.eID.ePortionL:
			if(playerData.GetHp() < playerData.GetRealHpMax()) {
				playerData.SetHp(playerData.GetHp() + (int)(playerData.GetRealHpMax() * m_PortionL));
				bUse = true;
			}
			break;
		case GameItem.eID.eResurrection:
			// Resurrection and the life-supply item act only while the world is not paused.
			if ( !gameSystem.IsPaused( GameSystem.ePause.eWorld ) ) {
				playerData.SetHp(playerData.GetRealHpMax());
				bUse = true;
			}
			break;
		
		// 状態回復
		case GameItem.eID.eAntidote:
			if(playerData.IsDiseased(PlayerData.eDisease.ePoison)) {
				playerData.RemoveDisease(PlayerData.eDisease.ePoison);
				bUse = true;
			}
			break;
		case GameItem.eID.eTranquilizer:
			if(playerData.IsDiseased(PlayerData.eDisease.eConfusion)) {
				playerData.RemoveDisease(PlayerData.eDisease.eConfusion);
				bUse = true;
			}
			break;
		case GameItem.eID.eEyedrops:
			if(playerData.IsDiseased(PlayerData.eDisease.eBlind)) {
				playerData.RemoveDisease(PlayerData.eDisease.eBlind);
				bUse = true;
			}
			break;
		case GameItem.eID.eIdatenEraser:
			if(playerData.IsDiseased(PlayerData.eDisease.eIdaten)) {
				playerData.RemoveDisease(PlayerData.eDisease.eIdaten);
				bUse = true;
			}
			break;
		case GameItem.eID.eIdaten:
			if( !playerData.IsDiseased( PlayerData.eDisease.eIdaten ) ) {
				playerData.AddDisease( PlayerData.eDisease.eIdaten );
				bUse = true;
			}
			break;
		case GameItem.eID.eCureAll:
			if(playerData.IsDiseased()) {
				playerData.ClearDisease();
				bUse = true;
			}
			break;
		
		// 便利アイテム
		case GameItem.eID.eRunAwayBall:
		case GameItem.eID.ePerfectRunAwayBall:
			bool bEnableUseRunAwayBall = true;
			switch(gameSystem.GetFieldID()) {
			case GameFieldInfo.eFieldID.eField_00_lv3bsrm0:
			case GameFieldInfo.eFieldID.eField_00_lv4bsrm0:
			case GameFieldInfo.eFieldID.eField_00_lv4bsrm1:
			case GameFieldInfo.eFieldID.eField_00_lv4bsrm2:
			case GameFieldInfo.eFieldID.eField_00_lv1bsrm0:
			case GameFieldInfo.eFieldID.eField_00_lv2bsrm0:
				bEnableUseRunAwayBall = false;
				break;
			}
			if(gameSystem.GetBattleEnemySymbol() == null)
				bEnableUseRunAwayBall = false;
			if(gameSystem.GetMode() != GameSystem.eMode.eMode_Battle)
				bEnableUseRunAwayBall = false;
			
			// チュートリアル戦闘中は封じる
			if( GameSystem.Instance.TutorialBattle ) {
				bEnableUseRunAwayBall = false;
			}
			
			// The plain ball escapes only on an odd roll from GetIRandom(0, 9); the perfect ball
			// always escapes.
			if(bEnableUseRunAwayBall) {
				if(itemID == GameItem.eID.eRunAwayBall) {
					int dice = Helper.GetIRandom(0, 9);
					gameSystem.RunAway((dice&1)>0);
					bUse = true;
				} else {
					gameSystem.RunAway(true);
					bUse = true;
				}
			}
			break;
		case GameItem.eID.eInvisibleItem:
		case GameItem.eID.eInvisibleLongItem:
			if(gameSystem.GetModeBack() == GameSystem.eMode.eMode_Field) {
				if(playerData.GetInvisibleSecondLeft() < 0.0f){
					// The long variant is chosen by passing true to StartInvisible.
					gameSystem.GetPlayer().StartInvisible(itemID == GameItem.eID.eInvisibleLongItem);
					bUse = true;
				}
			}
			break;
		case GameItem.eID.eLevelUpItem:
			if(playerData.GetLevel() < playerData.GetLevelMax()) {
				// Only checks the level cap; no level change happens in this method.
				bUse = true;
			}
			break;
		case GameItem.eID.eImpKankoLimoTicket:
			// Only checks that the previous mode is field; no other effect happens here.
			bUse = true;
			if(gameSystem.GetModeBack() != GameSystem.eMode.eMode_Field) {
				bUse = false;
			}
			break;
		case GameItem.eID.eRecoveryLifeSupplyer:
			if ( !gameSystem.IsPaused( GameSystem.ePause.eWorld ) ) {
				gameSystem.ResetRecoveryLife();
				bUse = true;
			}
			break;
		case GameItem.eID.eSparkLvUpItem:
			if(UserData.Instance.GetBombData().GetBombArray( BombData.eBombSlot.eMine ).m_Level < 2 ){
				// Raises the mine bomb slot level by one, up to level 2.
				UserData.Instance.GetBombData().GetBombArray( BombData.eBombSlot.eMine ).m_Level ++;
				bUse = true;
			}
			break;
		case GameItem.eID.eGenderSwitcher:
			// This branch acts only when the previous mode is village, and it looks up the menu
			// controller by its scene path.
			if (gameSystem.GetModeBack () == GameSystem.eMode.eMode_Village) {
				playerData.SetUseCandy ();
				MenuTool controller = GameObject.Find ("/MenuUI/MenuCtrl").GetComponent<MenuTool> ();
				controller.EnableSexButtom ();
				bUse = true;
			}
			break;
		}
		
		// 戦闘中のみ
		if((int)itemID >= 1000000 && (int)itemID < 1000410) {
			PlayerAct playerAct = gameSystem.GetPlayer();
			if(playerAct != null) {
				if( gameSystem.IsBattleMode() ) {
					playerAct.AddEnchant(itemID);
					bUse = true;
				}
			}
		}
		return bUse;
	}
	
	/// <summary>
	/// エンチャント強化アイテムがまだ上げられるかどうか
	/// </summary>
	public bool IsEnchant() {
		// 攻撃力魔防力の強化アイテム
		int total						= 0;
		// Checks the categories in this order: attack, defense, AP, follow-up attack, invincible.
		// For each it counts how many levels are at or above their max, and the method returns
		// false as soon as one category has every level maxed. It returns true only when each
		// category still has a level that can grow.
		int max							= 0;
		for(GameItem.eID itemID = GameItem.eID.eEnchantAtk_Lv1; (int)itemID < 1000010; itemID++) {
			if(GetItemCount(itemID) >= GetItemMax(itemID)) {
				max++;
			}
			total++;
		}
		if(total == max)
			return false;
		
		total							= 0;
		max								= 0;
		for(GameItem.eID itemID = GameItem.eID.eEnchantDef_Lv1; (int)itemID < 1000110; itemID++) {
			if(GetItemCount(itemID) >= GetItemMax(itemID)) {
				max++;
			}
			total++;
		}
		if(total == max)
			return false;
		
		total							= 0;
		max								= 0;
		for(GameItem.eID itemID = GameItem.eID.eEnchantAp_Lv1; (int)itemID < 1000310; itemID++) {
			if(GetItemCount(itemID) >= GetItemMax(itemID)) {
				max++;
			}
			total++;
		}
		if(total == max)
			return false;
		
		// 追加攻撃アイテムか
		total							= 0;
		max								= 0;
		for(GameItem.eID itemID = GameItem.eID.eEnchantAtkFollow_Lv1; (int)itemID < 1000210; itemID++) {
			if(GetItemCount(itemID) >= GetItemMax(itemID)) {
				max++;
			}
			total++;
		}
		if(total == max)
			return false;
		
		// 無敵か
		total							= 0;
		max								= 0;
		for(GameItem.eID itemID = GameItem.eID.eEnchantInvincible_Lv1; (int)itemID < 1000410; itemID++) {
			if(GetItemCount(itemID) >= GetItemMax(itemID)) {
				max++;
			}
			total++;
		}
		if(total == max)
			return false;

		return true;
	}
	
	/// <summary>
	/// エンチャントアイテムをランダムゲット
	/// </summary>
	public GameItem.eID GetEnchantItem(Color color) {
		// Picks an enchant level from 0 to 9 and a category from a color, then moves away from a
		// maxed level if it can.
		int plus = 0;
		
		DateTime now = System.DateTime.Now;
		// When day, hour and minute are all equal, for example on the 12th at 12:12, the highest
		// level (9) is given directly.
		if(now.Day == now.Hour &&
			now.Day == now.Minute ) {
			// 日も時も分もいっしょ！我々はレアを引き当てられるのでしょうか……
			plus						= 9;
		} else {
			int num						= Helper.GetIRandom(1, 10);
			float fRandom				= 0.0f;		// 大きい方がレアにくくする
			// Draws a random number of times but keeps only the last draw.
			for(int ii=0; ii<num; ii++) {
				 fRandom				= Helper.GetFRandom(0.0f, 1.0f);
			}
			// Squaring skews toward low levels: 0.5 gives 0.25 × 9 = 2.25, so level 2, while only
			// draws near 1 reach level 8.
			plus						= (int)(fRandom * fRandom * 9);
		}
		
		int tensPlace					= 0;// １０の位。元がゼロから始まるので気をつける
		int enchantItemID				= -1;
		// A channel of at least 0.5 that beats the other two picks attack (red), defense (green)
		// or AP (blue). Dark colors, with every channel at or below 0.45, pick follow-up attack.
		// Anything else picks invincible.
		if(color.r >= 0.5f && color.r > color.g && color.r > color.b) { // 赤
			tensPlace					= 1000000;
			enchantItemID				= tensPlace + plus; 
		} else if(color.g >= 0.5f && color.g > color.r && color.g > color.b) { // 緑
			tensPlace					= 1000100;
			enchantItemID				= tensPlace + plus;
		} else if(color.b >= 0.5f && color.b > color.r && color.b > color.g) { // 青
			tensPlace					= 1000300;
			enchantItemID				= tensPlace + plus;
		} else if(color.r <= 0.45f && color.g <= 0.45f && color.b <= 0.45f) { // 黒
			tensPlace					= 1000200;
			enchantItemID				= tensPlace + plus;
		} else { // 白とか銀とか
			tensPlace					= 1000400;
			enchantItemID				= tensPlace + plus;
		}
		
		if(enchantItemID < 0)
			return GameItem.eID.eInvalid;
		
		// If the chosen level is already at its max, the first lower or higher level in the same
		// category that still has room replaces it. If every level is maxed, the original ID is
		// returned.
		if(GetItemCount((GameItem.eID)enchantItemID) >= GetItemMax((GameItem.eID)enchantItemID)) {
			for(int ii=0; ii<10; ii++) {
				int enchantItemID2		= tensPlace + ii;
				if(GetItemCount((GameItem.eID)enchantItemID2) < GetItemMax((GameItem.eID)enchantItemID2)) {
					enchantItemID		= enchantItemID2;
					break;
				}
			}
		}
		
		return (GameItem.eID)enchantItemID;
	}
	
	/// <summary>
	/// アイテム一覧のアイテム値段
	/// </summary>
	public int GetItemPrice(GameItem.eID itemID) {
		// Reads the price straight from the static item table.
		GameItem.ItemInfo itemInfo = GameItem.GetItemInfo(itemID);
		return itemInfo.m_Gold;
	}
	
	/// <summary>
	/// アイテム購入一覧の武器値段
	/// </summary>
	public int GetSelling(GameItem.eID itemID) {
		int gold = 0;
		// Weapon IDs (below 4010) take durability into account: a price of 5000 at 40 of 80 edge
		// gives 5000 / 100 × 0.5 = 25. Any positive base price yields at least 1, and a zero base
		// price stays 0.
		if((int)itemID < 4010) {
			GameItem.WeaponInfo weaponInfo = GameItem.GetWeaponInfo(itemID);
			gold = weaponInfo.m_Gold;
			if(gold > 0) {
				float itemEdge = GetWeaponEdge(itemID);
				gold = (int)(gold / (float)WEAPON_BUY_SCALE_FACTOR * (itemEdge / weaponInfo.m_Edge));
				if(gold == 0)
					gold = 1;
			}
		} else {
			GameItem.ItemInfo itemInfo = GameItem.GetItemInfo(itemID);
			gold = itemInfo.m_Gold;
			if(gold > 0) {
				// For example, a price of 150 / 200 = 0.75 truncates to 0 and is raised to 1.
				gold = (int)(gold / (float)ITEM_BUY_SCALE_FACTOR);
				if(gold == 0)
					gold = 1;
			}
		}
		return gold;
	}
	
	/// <summary>
	/// アイテム一覧の武器修理値段
	/// </summary>
	public int GetRepairPrice(GameItem.eID itemID) {
		int gold = 0;
		// Cost is the missing durability fraction times 50, rounded up: a max of 80 and an edge of
		// 30 give 50/80 × 50 = 31.25, so 32. A full weapon costs 0.
		gold = (int)Mathf.Ceil((GameItem.GetWeaponEdgeMax(itemID) - GetWeaponEdge(itemID)) / GameItem.GetWeaponEdgeMax(itemID) * WF_SCALE_FACTOR);
		return gold;
	}
	
	/// <summary>
	/// ゲーム開始時の武器に
	/// </summary>
	public void EquipInitWeapon() {
		GameItem.eID weaponID = GameItem.eID.eSword01;
		// Equips the starting sword and reloads the actor's weapon only when it changes and a
		// player actor exists.
		if(UserData.Instance.GetPlayerData().GetWeapon() != weaponID) {
			UserData.Instance.GetPlayerData().SetWeapon(weaponID);
			PlayerAct playerAct = GameSystem.Instance.GetPlayer();
			if(playerAct != null) {
				playerAct.LoadWeapon();
			}
		}
	}
	
	/// <summary>
	/// ゲーム開始時の防具に
	/// </summary>
	public void EquipInitArmor() {
		GameItem.eID armorID = GameItem.eID.eArmor01;
		// Armor has no actor reload here; only the stored equipment changes.
		if(UserData.Instance.GetPlayerData().GetArmor() != armorID) {
			UserData.Instance.GetPlayerData().SetArmor(armorID);
		}
	}
	
	/// <summary>
	/// アイコンのUV取得
	/// </summary>
	public Vector2 GetIconUV(int iconID) {
		// Icons sit in 48-pixel cells, ten per row. Enchant icons (ID 1000 and up) start at y 0,
		// so 1012 gives (96, 48). Others start at y 256, so 23 gives (144, 352).
		if(iconID >= 1000) {
			// エンチャントアイテム
			iconID -= 1000;
			return new Vector2((iconID%10)*48, (iconID/10)*48);
		}
		
		return new Vector2((iconID%10)*48, 256+((iconID/10)*48));
	}
	
	/// <summary>
	/// Returns the consumable-change flag, which this class never clears on its own.
	/// </summary>
	public bool IsUpdate() {
		return m_ItemUpdate;
	}
	
	public void SetItemUpdate(bool val) {
		m_ItemUpdate = val;
	}
}
