// The enemy scenes that GameSystem.BeginBattle loads additively (names from GameEnemyInfo.GetSceneName:
// "Ene1Type1".."Ene5Type5", "Boss1Type1".."Boss3Type5"). Each holds one enemy under a root "Enemy" (the
// Act destroys its parent when the battle ends): the model with its Act/AI/Anim, its Animation with the
// clips its Anim names (AnimStr), the bones the Act looks up, colliders on the battle-enemy layer for the
// attack trace, the blob shadow and the SE_* sound players. The model types (Type1..5) share the model.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	const float FPS = 30f;

	static void RegisterEnemyScenes()
	{
		for (int e = 1; e <= 5; e++) RegisterEnemy("Ene" + e, "ene" + e, false);
		for (int b = 1; b <= 3; b++) RegisterEnemy("Boss" + b, "boss" + b, true);
	}

	static void RegisterEnemy(string kind, string model, bool boss)
	{
		for (int t = 1; t <= 5; t++) Host.AddScene(kind + "Type" + t, () => Enemy(kind, model, boss));
	}

	static Type GameType(string name) { return typeof(EnemyActBase).Assembly.GetType(name); }

	static void Enemy(string kind, string model, bool boss)
	{
		GameEnemyInfo.eEnemyID id = boss
			? GameEnemyInfo.eEnemyID.eBoss1 + (int.Parse(kind.Substring(4)) - 1)
			: GameEnemyInfo.eEnemyID.eEnemy1 + (int.Parse(kind.Substring(3)) - 1);
		float height = boss ? 3.5f : 1.8f;

		GameObject root = new GameObject("Enemy");
		GameObject act = Child(root.transform, kind);

		// model and the bones the Act finds (look-at, shadow base, stagger ring, projectiles)
		GameObject mdl = Child(act.transform, model);
		mdl.AddComponent<SkinnedMeshRenderer>();
		List<string> bones = new List<string> {
			GameEnemyInfo.GetLookAtBone(id), GameEnemyInfo.GetShadowBaseBone(id), GameEnemyInfo.GetStaggerTransformName(id) };
		if (kind == "Boss1")
		{
			bones.Add("boss1/root/A_01/A_02/arm_R_01/arm_R_02/arm_R_03/arm_R_04");
			bones.Add("boss1/root/A_01/waist_01/waist_02/waist_03");
		}
		if (kind == "Boss3")
			for (int i = 1; i <= 8; i++) bones.Add("boss3/root/A_01/A_02/A_03/A_04/ring_01/blade_0" + i + "/blade_0" + i + "_L");
		foreach (string b in bones)
		{
			GameObject bone = Child(act.transform, b);
			if (bone.name == "A_01") bone.transform.localPosition = new Vector3(0f, height * 0.5f, 0f);
			if (bone.name == "LookAtTarget_Gr") bone.transform.localPosition = new Vector3(0f, height * 0.7f, 0f);
		}

		// the body the attack trace hits
		CapsuleCollider body = act.AddComponent<CapsuleCollider>();
		body.center = new Vector3(0f, height * 0.5f, 0f);
		body.radius = boss ? 1.2f : 0.6f;
		body.height = height;
		act.layer = (int)GameLayer.eLayerID.eLayer_BattleEnemyCollision;

		GameObject shadow = Child(act.transform, "BlobShadow");
		shadow.AddComponent<MeshRenderer>();
		shadow.AddComponent<BlobShadow>();

		foreach (EnemyAnimBase.eSE_ID se in Enum.GetValues(typeof(EnemyAnimBase.eSE_ID)))
		{
			if (se == EnemyAnimBase.eSE_ID.Max) continue;
			Sound(Child(act.transform, "SE_" + se.ToString().ToLower()), 0.5f, false);
		}

		EnemyAnimBase anim = (EnemyAnimBase)act.AddComponent(GameType(kind + "Anim"));
		AddEnemyClips(mdl.AddComponent<Animation>(), anim, GameType(kind + "AtkInfo"));
		act.AddComponent(GameType(kind + "Act"));
		act.AddComponent(GameType(kind + "AI"));

		if (kind == "Boss3") Boss3Parts(root.transform);
	}

	// the clips the Anim plays, long enough for the frames its attack table and sound events name
	static void AddEnemyClips(Animation animation, EnemyAnimBase anim, Type atkInfoType)
	{
		foreach (EnemyAnimBase.eAnimID id in Enum.GetValues(typeof(EnemyAnimBase.eAnimID)))
		{
			string name = anim.AnimStr(id);
			if (string.IsNullOrEmpty(name) || animation[name] != null) continue;
			float frames = 15f;
			EnemyAnimBase.SndEvent[] snds = anim.GetSndEvtList(id);
			if (snds != null) foreach (EnemyAnimBase.SndEvent s in snds) frames = Math.Max(frames, s.m_Frame);
			if (id == EnemyAnimBase.eAnimID.Down) frames = Math.Max(frames, 45f);
			if (id >= EnemyAnimBase.eAnimID.Atk1_act && id <= EnemyAnimBase.eAnimID.Atk8_act)
			{
				EnemyAtkInfoBase.AtkInfo info = (EnemyAtkInfoBase.AtkInfo)atkInfoType.GetMethod("GetAtkInfo").Invoke(null, new object[] { id - EnemyAnimBase.eAnimID.Atk1_act });
				frames = Math.Max(frames, Math.Max(info.m_ReturnEndFrame, Math.Max(info.m_MoveEndFrame, info.m_CancelFrame)));
				foreach (EnemyAtkInfoBase.AtkInfo.HitInfo h in info.m_Hit)
					frames = Math.Max(frames, Math.Max(h.m_Frame, Math.Max(h.m_FireFrame, h.m_ReturnFrame)));
			}
			animation.AddClip(new AnimationClip(name, (frames + 10f) / FPS), name);
		}
	}

	// boss 3's laser (copied per beam by its Act), energy ball and photon sword, beside the boss under "Enemy"
	static void Boss3Parts(Transform root)
	{
		Child(root, "Laser").AddComponent<LineRenderer>();
		Child(root, "Laser/LaserEmitLight").AddComponent<MeshRenderer>();
		GameObject ball = Child(root, "E-Ball");
		AuraAndCore(ball.transform);
		ball.AddComponent<E_Ball>();
		GameObject photon = Child(root, "photon");
		photon.AddComponent<ParticleRenderer>();
		photon.AddComponent<ParticleEmitter>();
	}
}
