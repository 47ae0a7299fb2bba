// The player's side of a battle. AddPlayer (called by each field scene's builder): /Player with its
// PlayerAct/PlayerAnim, the hero and heroine models (PlayerAct keeps the one PlayerData names) with their
// bones, clips and voices, and the battle parts beside it (battle camera, attack trace, shield plate, damage
// plate, stagger ring, bomb). AddBattleUI (called by a field scene's builder after Common()): what the battle
// scripts find under /GameCommon.
// The weapon scenes (Sword01..Ax10) that PlayerAct.LoadWeapon loads additively: one object tagged "Weapon".
using UnityEngine;

public static partial class Scenes
{
	static readonly string[] PLAYER_SE = {
		"voice_down", "voice_dmg", "SE_warp", "SE_recovery", "SE_foot1", "SE_foot2", "SE_foot3", "SE_foot4",
		"SE_dmg_s", "SE_dmg_m", "SE_dmg_l", "SE_hit_s", "SE_hit_m", "SE_hit_l", "SE_grd", "SE_grd_red",
		"SE_arm", "SE_arm_res", "voice_dwn_girl", "voice_dmg_girl" };

	// the clips PlayerAnim plays, with their lengths in seconds
	static readonly string[] PLAYER_CLIPS = {
		"stand01:2", "walk_f_start:0.3", "walk_f_loop:0.8", "walk_f_end:0.3", "damage01:0.5", "down01:1.5",
		"ready01_start01:0.4", "ready01_start02:0.4", "ready01_loop:1", "ready01_end01:0.4", "ready01_end02:0.4",
		"ready02_start01:0.4", "ready02_start02:0.4", "ready02_loop:1", "ready02_end01:0.4", "ready02_end02:0.4",
		"ready03_start01:0.4", "ready03_start02:0.4", "ready03_loop:1", "ready03_end01:0.4", "ready03_end02:0.4" };

	static void RegisterWeaponScenes()
	{
		foreach (string kind in new[] { "Sword", "Spear", "Ax" })
			for (int i = 1; i <= 10; i++)
			{
				string scene = kind + i.ToString("00");
				Host.AddScene(scene, () => Weapon(scene));
			}
	}

	static void Weapon(string name)
	{
		GameObject go = Make(name);
		go.tag = "Weapon";
		Make(name + "/mesh", typeof(MeshRenderer));
	}

	public static GameObject AddPlayer(Vector3 position, float angleY = 0f)
	{
		GameObject player = Make("Player");
		player.tag = "Player";
		player.layer = (int)GameLayer.eLayerID.eLayer_Player;
		player.transform.position = position;
		player.transform.eulerAngles = new Vector3(0f, angleY, 0f);
		CharacterController cc = player.AddComponent<CharacterController>();
		cc.center = new Vector3(0f, 0.9f, 0f);
		cc.radius = 0.4f;
		cc.height = 1.8f;
		foreach (string model in new[] { "hero", "heroine" })
		{
			string bones = "Player/" + model + "/root/transform1/A_01/A_02/A_03/";
			Make(bones + "A_04");
			Make(bones + "arm_R_01/arm_R_02/arm_R_03/arm_R_04/weapon_hand");
			foreach (string back in new[] { "sword_back", "spear_back", "ax_back" }) Make(bones + back);
			Make("Player/" + model + "/mesh", typeof(SkinnedMeshRenderer));
			Animation anim = Make("Player/" + model, typeof(Animation)).GetComponent<Animation>();
			foreach (string clip in PLAYER_CLIPS)
			{
				string[] c = clip.Split(':');
				anim.AddClip(new AnimationClip(c[0], float.Parse(c[1], System.Globalization.CultureInfo.InvariantCulture)), c[0]);
			}
		}
		foreach (string se in PLAYER_SE) Sound("Player/SE/" + se, se.StartsWith("voice") ? 1f : 0.3f);
		player.AddComponent<PlayerAnim>();
		player.AddComponent<PlayerAct>();

		// battle parts
		Make("BattleCamera", typeof(Camera), typeof(BattleCamera));
		Make("AttackTrace", typeof(LineRenderer), typeof(AttackTrace));
		GameObject shield = Make("ShieldPlate");
		shield.layer = (int)GameLayer.eLayerID.eLayer_BattleShield;
		shield.AddComponent<BoxCollider>().isTrigger = true;
		Make("ShieldPlate/plate", typeof(MeshRenderer), typeof(Animation));
		Make("ShieldPlate/hero_hand", typeof(MeshRenderer));
		Make("ShieldPlate/heroine_hand", typeof(MeshRenderer));
		shield.AddComponent<ShieldPlate>();
		GameObject damage = Make("DamagePlate");
		damage.layer = (int)GameLayer.eLayerID.eLayer_BattleDamage;
		damage.AddComponent<BoxCollider>().isTrigger = true;
		damage.AddComponent<DamagePlate>();
		Make("StaggerRing/ring", typeof(MeshRenderer));
		Make("StaggerRing", typeof(StaggerRing));
		// Bomb.LateUpdate lights one of 12 blast frames at a time: the core, the flash, then a loop of 10
		for (int i = 0; i < 12; i++) Make("Bomb/blast" + i.ToString("00"), typeof(MeshRenderer));
		Sound("Bomb/SE_bom", 1f);
		Sound("Bomb/SE_boming", 1f);
		Make("Bomb", typeof(Bomb));
		return player;
	}

	public static void AddBattleUI()
	{
		AddSpriteManager(Make("/GameCommon/BattleUI/SpriteManagerEffect"), 512, 512);
		GameObject ctrl = Make("/GameCommon/BattleUI/BattleCtrl", typeof(BattleEffect), typeof(UIBattleMode), typeof(UIBattleItem),
			typeof(UILevelUp), typeof(UIBomb), typeof(UIItem), typeof(GameOver));
		ctrl.AddComponent<UIBattleResult>().m_ItemPrefab = TextPrefab("ItemText", "TextItemName", "TextItemDetail", "TextItemCount", "TextItemParam");
		GameObject fieldCtrl = Make("/GameCommon/FieldUI/FieldCtrl");
		if (fieldCtrl.GetComponent<UIStatusBar>() == null) fieldCtrl.AddComponent<UIStatusBar>();
		Sound("/GameCommon/FieldUI/SE/GameOver", 3f);
	}

	static void Sound(string path, float length) { Sound(Make(path), length, false); }
}
