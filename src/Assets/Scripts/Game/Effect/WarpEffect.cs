/*
 * Shows a vertically stretched, spinning mesh during warp and field transitions, with its alpha
 * driven by the player's warp animation progress. Start hides the renderer, sets its render order
 * and registers with EffectManager. Activate places the mesh at a transform and shows it fully
 * transparent. LateUpdate then chooses its behaviour by GameSystem mode: battle transitions leave
 * the effect untouched, and any other unlisted mode deactivates it.
 */
using UnityEngine;

public class WarpEffect : MonoBehaviour {
	
	private MeshRenderer m_mr;
	private Transform m_ThisTransform;
	private bool m_bActive;
	
	// Use this for initialization
	void Start () {

		m_mr = GetComponentInChildren<MeshRenderer>();
		m_mr.enabled = false;
		m_bActive = false;
		m_ThisTransform = transform;

		Helper.SetRenderOrder( m_mr, 3000 );
		
		EffectManager.Instance.SetWarp(this);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void LateUpdate ()
	{
		GameSystem gs = GameSystem.Instance;

		switch( gs.GetMode() ){
		
		case GameSystem.eMode.eMode_FieldOut:
		case GameSystem.eMode.eMode_WarpIn:
			if( m_bActive ){

				// Alpha reaches 1 at half progress: 0.25 gives 0.5, and 0.6 gives 1.2, clamped to
				// 1.
				float a = gs.GetPlayer().GetWarpAnimProgress() * 2.0f;
				a = Mathf.Min( a, 1.0f );
				
				Color color = Color.white;
				color.a = a;
				Helper.SetRenderColor( m_mr, color );
				
				Vector3 scale = Vector3.one;
				scale.y = 2.0f;
				m_ThisTransform.localScale = scale;
				// Turns 0.2 degrees per LateUpdate about the up axis, not scaled by frame time.
				m_ThisTransform.Rotate( Vector3.up * 0.2f );
			}
			break;

		case GameSystem.eMode.eMode_FieldIn:
		case GameSystem.eMode.eMode_WarpOut:

			if( m_bActive ){

				float a = gs.GetPlayer().GetWarpAnimProgress() * 2.0f;
				a = Mathf.Min( a, 1.0f );

				// At zero alpha the color, scale and rotation are left as they were.
				if( a > 0.0f ){
					Color color = Color.white;
					color.a = a;
					Helper.SetRenderColor( m_mr, color );

					Vector3 scale = Vector3.one;
					scale.y = 2.0f;
					m_ThisTransform.localScale = scale;
					m_ThisTransform.Rotate( Vector3.up * 0.2f );
				}
			}
			break;

		case GameSystem.eMode.eMode_FieldToBattle:
		case GameSystem.eMode.eMode_BattleToField:
			break;
		
		default:
			Deactivate();
			break;
		}
	}

	public void Activate( Transform trfm )
	{
		m_ThisTransform.position = trfm.position;

		m_bActive = true;
		m_mr.enabled = true;

		Color color = Color.white;
		// Starts invisible until LateUpdate raises the alpha.
		color.a = 0;
		Helper.SetRenderColor( m_mr, color );
	}

	public void Deactivate()
	{
		// The guard makes the per-frame calls from the default branch do nothing after the first.
		if( m_bActive ){
			m_mr.enabled = false;
			m_bActive = false;
		}
	}
}
