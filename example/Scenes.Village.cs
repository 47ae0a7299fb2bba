// The village scenes: the hub (Village, with the menu's backgrounds) and the facilities it loads additively (VillageShop, VillageBar,
// VillageQuest, VillageOut), each under its own /VillageController, and the field BGM (BGM_field).
using UnityEngine;

public static partial class Scenes
{
	static void Village()
	{
		Common();
		Make("/GameCommon/FieldUI/FieldCtrl", typeof(UIMap));
		SpriteMgr("Village/SpriteManagerBase");
		// the menu's backgrounds (hero, heroine): MenuCtrl draws a 798 x 320 picture from one of them
		foreach (string bg in new[] { "Village/SpriteManagerMB", "Village/SpriteManagerFB" }) AddSpriteManager(Make(bg), 1024, 512);
		Make("Village/VillageCtrl", typeof(VillageMain));
		Bgm("Village/BGM");
	}

	static void VillageShop()
	{
		GameObject ctrl = Facility("Shop");
		foreach (string name in new[] { "stay", "buy_sell", "enc_comp" })
			Make("VillageController/SE/" + name, typeof(AudioSource), typeof(SndPlayer));
		foreach (string name in new[] { "TextStatus", "TextParam", "TextTotal", "TextGold" })
			Make("VillageController/" + name, typeof(GUIText));
		SpriteMgr("VillageController/SpriteManagerEnchant");
		ctrl.AddComponent<EnchantShop>();
		ctrl.AddComponent<VillageShop>().m_Prefab = TextPrefab("ItemText", "TextItemName", "TextItemDetail", "TextItemGold", "TextItemCount", "TextItemNum");
	}

	static void VillageBar()
	{
		GameObject ctrl = Facility("Bar");
		SpriteMgr("VillageController/SpriteManagerAvatar");
		SpriteMgr("VillageController/SpriteManagerName");
		ctrl.AddComponent<VillageBar>();
	}

	static void VillageQuest()
	{
		GameObject ctrl = Facility("Quest");
		ctrl.AddComponent<VillageQuest>().m_Prefab = TextPrefab("QuestText", "TextQuestName", "TextQuestDesc");
	}

	static void VillageOut()
	{
		SpriteMgr("VillageController/SpriteManagerOut");
		Make("VillageController", typeof(VillageController));
		Make("VillageController/TextName", typeof(GUIText));
		Make("VillageController/Out", typeof(VillageOut));
	}

	static void BGM_field()
	{
		Bgm("BGM_field");
	}

	// a facility's root: /VillageController with its sprites, and the object its script goes on
	static GameObject Facility(string path)
	{
		SpriteMgr("VillageController/SpriteManagerIn");
		Make("VillageController", typeof(VillageController));
		return Make("VillageController/" + path);
	}

	// a SpriteManager on the material's default texture (256 x 256)
	static void SpriteMgr(string path) { AddSpriteManager(Make(path), 256, 256); }

	static void Bgm(string path)
	{
		GameObject go = Make(path, typeof(AudioSource));
		go.tag = "BGM";
		go.AddComponent<SndPlayer>();
	}

	// a prefab: a parent with one GUIText child per name
	static Transform TextPrefab(string root, params string[] names)
	{
		GameObject go = new GameObject(root);
		foreach (string name in names)
		{
			GameObject text = new GameObject(name);
			text.AddComponent<GUIText>();
			text.transform.SetParent(go.transform, false);
		}
		Host.MakePrefab(go);
		return go.transform;
	}
}
