/// <summary>
/// Render order values fall in bands starting at 1000; unnumbered members count up by one, so
/// eFieldFloor is 1001 and ePlayer is 1017.
/// </summary>
public static class GameRenderOrder
{
	public enum eID
	{
		eBackGround = 1000,
		eFieldFloor,
		eDecalSlip,
		eDecalPoison,
		eDecalFall,
		eDecalWarp,
		eDecalSwitch,
		eField,
		eFieldAlpha,
		eShadow,
		eEnemy,
		eEnemyAlpha,
		eGimmick,
		eEnemyOver,
		eAttackTracer,
		eBomb,
		eShield,
		ePlayer,
		eGeometry = 2000,
		eTransparent = 3000,
		eTransparentAura,
		eOverlay = 4000
	}
}
