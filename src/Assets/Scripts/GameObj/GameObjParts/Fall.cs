/*
 * Holds the scene name and start point name for a fall point, returned by GetNextSceneName and
 * GetNextStartPointName. It keeps its mesh in step with the field's fade. Start passes both names
 * through Helper.CheckAvailableString and gives the mesh render queue 1004. Update then applies
 * the field colour multiplied by the field light's unlit material colour.
 */
using UnityEngine;
using System;

public class Fall : FieldObject
{
    public string		m_NextSceneName;
    public string		m_NextStartPointName;
    
    eRenderStep			m_RS				= eRenderStep.eRender;
    MeshRenderer		m_mr;
    
    /// <summary>
    /// Records which render step was last applied, so EnableRender is only called when the step
    /// changes.
    /// </summary>
    enum eRenderStep
    {
    	//描画しない
    	eDontRender,
    	//アルファ込みで描画する
    	eAlphaRender,
    	//描画
    	eRender
    };
    
    void Awake()
    {
        m_ThisGO			= this.gameObject;
    }

    // Use this for initialization
    void Start()
    {
        m_ID				= eID.eFall;
        m_NextSceneName		= Helper.CheckAvailableString(m_NextSceneName);
        m_NextStartPointName= Helper.CheckAvailableString(m_NextStartPointName);
        
        m_RS = eRenderStep.eRender;
        
        m_mr = GetComponentInChildren<MeshRenderer>();
        
        //ゾーン、フィールドの分割リソースを導入したので、レンダーキュー割り当て
        Helper.SetRenderOrder( m_mr, 1004);
    }
    
    void Update()
    {
    	GameSystem	gs		= GameSystem.Instance;
    	Field		field	= gs.GetField();
    	if ( field != null ){
    		FieldLight fl		= gs.GetFieldLight();
    		Color col			= field.GetFieldColor() * fl.GetMatrialColorForUnlight();
        
	        //透明になったときの処理
			if (col.a <= 0.0f)
			{
				// Alpha 0 hides the mesh. Partial alpha shows it and reapplies the colour every
				// frame. Full alpha shows it and sets the colour whenever the stored step is not
				// eRender.
				if(m_RS != eRenderStep.eDontRender)
				{
					Helper.EnableRender( m_mr, false);
					m_RS = eRenderStep.eDontRender;
				}
			}
			else if (col.a < 1.0f)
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
    
    //***********************************************************
    //メンバ関数
    //***********************************************************
    public String GetNextSceneName()			{ return m_NextSceneName; }
    public String GetNextStartPointName()		{ return m_NextStartPointName; }
};
