// The debug scenes (nothing in the game loads them; each is named after its script):
// MessageCheck pages the messages, MakeReturnItem writes <user>.dat, RayCastTest loads additive_load_test
// (the robot's capsule), chara_test plays a character's queued animations, FailToLoad warns of broken data.
using UnityEngine;

public static partial class Scenes
{
	static void RegisterDebugScenes()
	{
		Host.AddScene("MessageCheck", DebugMessageCheck);
		Host.AddScene("MakeReturnItem", DebugMakeReturnItem);
		Host.AddScene("RayCastTest", DebugRayCastTest);
		Host.AddScene("additive_load_test", AdditiveLoadTest);
		Host.AddScene("chara_test", DebugCharaTest);
		Host.AddScene("FailToLoad", DebugFailToLoad);
	}

	// run on their own (from the editor): the boot object as the first scene has it
	static void DebugMessageCheck()
	{
		Boot();
		Common();
		Make("MessageCheck", typeof(MessageCheck)).GetComponent<MessageCheck>().m_StartMsgID = GameMessage.eID.eMsgTutorialVillage;	// the events' texts
	}

	static void DebugMakeReturnItem()
	{
		MakeReturnItem make = Make("MakeReturnItem", typeof(MakeReturnItem)).GetComponent<MakeReturnItem>();
		make.m_UserID = "10001";	// the GREE stand-in's local user
		make.m_OutputData = new[] {
			new MakeReturnItem.DatElement { m_ItemID = GameItem.eID.eRepairKit, m_Num = 3 },
			new MakeReturnItem.DatElement { m_ItemID = GameItem.eID.eGoldenMass, m_Num = 1 },
		};
	}

	static void DebugRayCastTest()
	{
		GameObject cam = Make("Main Camera", typeof(Camera));
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 1, -10);
		Make("RayCastTest", typeof(RayCastTest));
	}

	// the robot: a capsule on the layer that RayCastTest casts against
	static void AdditiveLoadTest()
	{
		GameObject robot = Make("robot", typeof(CapsuleCollider));
		robot.layer = (int)GameLayer.eLayerID.eLayer_BattleEnemyCollision;
		robot.transform.position = new Vector3(0, 1, 0);
		CapsuleCollider cc = robot.GetComponent<CapsuleCollider>();
		cc.height = 2f;
		cc.radius = 0.5f;
	}

	static void DebugCharaTest()
	{
		Animation anim = Make("chara", typeof(Animation)).GetComponent<Animation>();
		foreach (string name in new[] { "ready01_start01", "ready01_start02", "ready01_loop", "ready01_end01", "ready01_end02" })
			anim.AddClip(new AnimationClip(name, 0.5f), name);
		anim.gameObject.AddComponent<chara_test>();
	}

	static void DebugFailToLoad()
	{
		Boot();
		Common();
		Make("FailToLoad", typeof(FailToLoad));
	}
}
