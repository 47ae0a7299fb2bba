// The in-game menu (GameSystem.MenuOpen loads it additively over the village or a field floor): /MenuUI with
// MenuCtrl and the text prefabs its pages instantiate, the menu's sprite managers, and /MenuUI/MenuCtrl with
// the tabs (MenuTool) and one script per page. The pages draw into the floor's /GameCommon/FieldUI.
using UnityEngine;

public static partial class Scenes
{
	static void Menu()
	{
		MenuCtrl ctrl = Make("MenuUI").AddComponent<MenuCtrl>();
		AddSpriteManager(Make("MenuUI/SpriteManagerMenu"), 512, 512);
		AddSpriteManager(Make("MenuUI/SpriteManagerAunderlay"), 2, 2);
		Make("MenuUI/MenuCtrl", typeof(MenuTool), typeof(MenuStatus), typeof(MenuItems), typeof(MenuEquip), typeof(MenuKeyitem),
			typeof(MenuQuest), typeof(MenuShop), typeof(MenuOption), typeof(MenuSystem), typeof(MenuHelp));

		ctrl.m_StatusPrefab = TextPrefab("StatusText", Numbered(10, "UserName", "MapName"));
		ctrl.m_EquipPrefab = TextPrefab("EquipText", Numbered(7));
		ctrl.m_ItemPrefab = TextPrefab("ItemText", "TextItemName", "TextItemDetail", "TextItemCount", "TextItemParam");
		ctrl.m_QuestPrefab = TextPrefab("QuestText", "TextQuest", "TextDesc");
		ctrl.m_SlotPrefab = TextPrefab("SlotText", "TextDate", "TextTime", "TextLevel", "TextLoc");
	}

	// Text0.., Param0.. (a label and its value per row), then the other names
	static string[] Numbered(int rows, params string[] more)
	{
		string[] names = new string[rows * 2 + more.Length];
		for (int i = 0; i < rows; i++)
		{
			names[i] = "Text" + i;
			names[rows + i] = "Param" + i;
		}
		more.CopyTo(names, rows * 2);
		return names;
	}
}
