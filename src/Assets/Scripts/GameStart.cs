/*
 * Keeps one persistent boot object: a later copy destroys itself in Awake, while the first
 * survives scene loads, creates the shared systems in the order shown and adds InputTouch only if
 * none exists.
 */
using UnityEngine;

/**
 * GameStart は、最初のシーンの SystemObject に付くブートオブジェクト
 * ゲーム全体で使うシングルトン（GameSound, BBUnityPlugin, FieldObjectManager, GameSystem）を一度だけ生成し，
 * SystemObject（システムSE 等）をシーンをまたいで残す
 */
public class GameStart : MonoBehaviour
{
	// 生成済みのブートオブジェクト
	private static GameObject m_BootObject = null;

	void Awake()
	{
		// The return matters because Destroy only takes effect at the end of the frame; without it
		// the duplicate would run the Create calls again.
		if( m_BootObject != null && m_BootObject != gameObject )
		{
			// タイトルに戻ったときなど、二つ目のブートオブジェクトは不要
			Destroy( gameObject );
			return;
		}
		m_BootObject = gameObject;
		DontDestroyOnLoad( gameObject );

		GameSystem.Create();
		GameSound.Create();
		BBUnityPlugin.Create();
		FieldObjectManager.Create();
		if( InputTouch.Instance == null )
		{
			gameObject.AddComponent<InputTouch>();
		}
	}
}
