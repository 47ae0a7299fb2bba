/*
 * Lazily created single registry holding at most one warp, one recovery and one enemy explosion
 * effect. Each Set call replaces the stored reference. Each Activate or Deactivate call forwards
 * to the stored effect, or does nothing when none has been set. Because it is a plain class in a
 * static field, the stored references outlive any one scene until replaced.
 */
using UnityEngine;

// フィールド上のエフェクトの登録先
// 各エフェクトは Start で自分を登録し、利用側はここを通して起動する
public sealed class EffectManager
{
	private static EffectManager m_Instance = null;

	public static EffectManager Instance
	{
		get{
			if( m_Instance == null ){
				m_Instance = new EffectManager();
			}
			return m_Instance;
		}
	}

	private WarpEffect m_Warp;
	private RecoveryEffect m_Recovery;
	private EnemyExplosionEffect m_EnemyExplosion;

	private EffectManager()
	{
	}

	// 登録 / Regist
	public void SetWarp( WarpEffect effect ) { m_Warp = effect; }
	public void SetRecovery( RecoveryEffect effect ) { m_Recovery = effect; }
	public void SetEnemyExpolosion( EnemyExplosionEffect effect ) { m_EnemyExplosion = effect; }

	// ワープ
	public void ActivateWarp( Transform trfm )
	{
		if( m_Warp != null ){
			m_Warp.Activate( trfm );
		}
	}

	// 回復
	public void ActivateRecovery( Transform pl_tf )
	{
		if( m_Recovery != null ){
			m_Recovery.Activate( pl_tf );
		}
	}

	public void DeactivateRecovery()
	{
		if( m_Recovery != null ){
			m_Recovery.Deactive();
		}
	}

	// 敵シンボル消滅
	public void ActivateEnemyExpolosion( EnemySymbol eneSym )
	{
		if( m_EnemyExplosion != null ){
			m_EnemyExplosion.Activate( eneSym );
		}
	}
}
