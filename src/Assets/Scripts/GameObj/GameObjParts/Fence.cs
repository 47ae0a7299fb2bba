/*
 * A fence that blocks the way until the player holds its key item. When locked it rises to ground
 * level; when unlocked it sinks to minus its collider height and turns off its mesh and collider.
 * Start decides the initial lock from the item data and places an unlocked fence underground at
 * once. Update moves the fence, fades its mesh with the field colour and plays its sound only
 * while it moves. Lock and UnLock only set the state and visibility, leaving the movement to
 * Update.
 */
using UnityEngine;

//***********************************************************
//柵
//***********************************************************
public class Fence : FieldObject
{
	/// <summary>
	/// Duration of a full rise or sink in Frame.delta units. The step is collider height divided by
	/// 60 per unit, so a fence 3 units high moves 0.05 per unit of Frame.delta.
	/// </summary>
	const	float			m_UnlockTime		= 60.0f;
	//***********************************************************
	//変数
	//***********************************************************
	
	private bool			m_bLock;
	private Transform		m_ThisTransform;
	private MeshRenderer	m_mr;
	private BoxCollider		m_Collider;
	private SndPlayer		m_SE;
	
	/// <summary>
	/// Key item that unlocks the fence; eInvalid means Start never locks it.
	/// </summary>
	public GameItem.eID		m_Key			= GameItem.eID.eInvalid;
	eRenderStep				m_RS			= eRenderStep.eRender;
	
	enum eRenderStep
	{
		//描画しない
		eDontRender,
		//アルファ込みで描画する
		eAlphaRender,
		//描画
		eRender
	}
	
	//***********************************************************
	//Unity関数
	//***********************************************************
	void Awake()
    {
        m_ThisGO = this.gameObject;
    }

    // Use this for initialization
    void Start()
    {
        m_ID = eID.eFence;

        m_bLock					= false;
        m_SE					= GetComponentInChildren<SndPlayer>();
        
        if (m_Key != GameItem.eID.eInvalid)
        {
        	//所有していなかったらロック
			if (!UserData.Instance.GetItemData().CheckItem(m_Key))
			{
				m_bLock				= true;
			}
		}
		
		m_ThisTransform			= transform;
		m_mr					= GetComponentInChildren<MeshRenderer>();
		m_Collider				= GetComponentInChildren<BoxCollider>();
		
		m_RS					= eRenderStep.eRender;
		
		//位置を調整
		Vector3 pos = m_ThisTransform.position;
		// A locked fence keeps its placed height. An unlocked one starts fully sunk, with mesh and
		// collider off so it neither shows nor blocks.
		if (!m_bLock)
		{
			//下げる
			pos.y = -m_Collider.size.y;
			
			//すぐにあたり判定を消す
			m_mr.enabled			= false;
			m_Collider.enabled		= false;
		}
		m_ThisTransform.position = pos;
    }
	
	// Update is called once per frame
	void Update()
	{
    	GameSystem	gs		= GameSystem.Instance;
    	
        //ポーズ中であればSEを止めて処理しない
        if (gs.IsPausedGimmick())
        {
        	// While paused, the sound stops and the fence does not move.
        	if (m_SE.IsPlaying()) m_SE.ReqStop();
        	return;
        }

        bool bMove		= true;
        
        Field		field	= gs.GetField();
    	FieldLight fl		= gs.GetFieldLight();
    	// Without a field, the colour falls back to white.
    	Color col			= field != null ? field.GetFieldColor() * fl.GetMatrialColorForUnlight() : Color.white;
        
        //地上に出ていれば表示を更新する
        if (m_ThisTransform.position.y > -m_Collider.size.y)
        {
			if(field != null)
			{
				if ( col.a <= 0.0f )
				{
					if(m_RS != eRenderStep.eDontRender)
					{
						Helper.EnableRender( m_mr, false);
						m_RS =  eRenderStep.eDontRender;
						bMove = false;
					}
				}
				else if ( col.a < 1.0f )
	        	{
	        		if (m_RS != eRenderStep.eAlphaRender)
	        		{
		        		Helper.EnableRender( m_mr, true);
	        			m_RS = eRenderStep.eAlphaRender;
	        		}
	        		Helper.SetRenderColor( m_mr, col);
	        	}else{
	        		if (m_RS != eRenderStep.eRender)
	        		{
		        		Helper.EnableRender( m_mr, true);
		        		Helper.SetRenderColor( m_mr, col);
	        			m_RS = eRenderStep.eAlphaRender;
	        		}
	        	}
			}
        }
        else
        {
    		Helper.SetRenderColor( m_mr, col);
        }
        
        if (m_bLock)
        {
        	if (m_ThisTransform.position.y < 0.0f)
        	{
	        	// Rising stops at exactly 0, which also ends the sound.
	        	m_ThisTransform.position += Vector3.up * (m_Collider.size.y / m_UnlockTime) * Frame.delta;
	        	if (m_ThisTransform.position.y >= 0.0f)
	        	{
		        	Vector3 pos = m_ThisTransform.position;
	        		pos.y = 0.0f;
	        		m_ThisTransform.position = pos;
					bMove = false;
	        	}
        	}
        	else
        	{
				bMove = false;
			}
        }
        else
        {
        	if (m_ThisTransform.position.y > -m_Collider.size.y)
        	{
	        	// Sinking snaps to minus the collider height, then disables the mesh and collider.
	        	m_ThisTransform.position -= Vector3.up * (m_Collider.size.y / m_UnlockTime) * Frame.delta;
	        	if (m_ThisTransform.position.y <= -m_Collider.size.y)
	        	{
		        	Vector3 pos = m_ThisTransform.position;
		        	pos.y = -m_Collider.size.y;
	        		m_ThisTransform.position = pos;
	        		
					//当たり判定も切る
					m_mr.enabled				= false;
	        		m_Collider.enabled		= false;

					bMove = false;
	        	}
			}
			else
			{
				bMove = false;
			}
        }

        // The sound loops only on frames where the fence actually moved.
        if (bMove)
        {
        	if (!m_SE.IsPlaying())
        		m_SE.ReqPlay();
        }
        else
        {
        	if (m_SE.IsPlaying())
        		m_SE.ReqStop();
        }
	}
	
	//ロック
	public void Lock()
	{
		// Lock shows the mesh and enables the collider at once; Update then raises the fence if it
		// is below ground.
		m_bLock = true;
		
		//目立つために即表示
		m_mr.enabled			= true;
		m_Collider.enabled		= true;
	}
	
	//ロック解除
	public void UnLock()
	{
		// A fence already at or below its sunk height is snapped and hidden here, because Update's
		// sinking branch would skip it. Otherwise Update lowers it and hides it at the bottom.
		if (m_ThisTransform.position.y <= -m_Collider.size.y)
		{
			//位置を下げる
			Vector3 pos = m_ThisTransform.position;
			pos.y = -m_Collider.size.y;
			m_ThisTransform.position = pos;
	
			//当たり判定も切る
			m_mr.enabled			= false;
			m_Collider.enabled		= false;
		}
		
		m_bLock					= false;
	}
};
