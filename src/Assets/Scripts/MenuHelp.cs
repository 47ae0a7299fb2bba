/*
 * Runs a scrollable list of tutorial topics in the menu; tapping a topic hides the list and plays
 * that topic's messages one by one in the message window, then brings the list back. Start must
 * run first: it finds the message window, sprite manager and menu controller and allocates the
 * plate array. PageStart then builds the scroll bar, thumb and plates, and Controller is called
 * each frame, dispatching on m_Phase. The shared m_ListPos drives the position and fade of every
 * row and the thumb, whether it changes by finger drag, inertia, snapping or thumb drag. PageClear
 * releases what PageStart created.
 */
using UnityEngine;

/*
 	チュートリアルヘルプ
*/

public class MenuHelp : MonoBehaviour
{
	/// <summary>
	/// eMain takes list input; eOpen waits for the message window to close before opening the next
	/// page; eEnd and none do nothing in Controller, and none holds from Start until PageStart.
	/// </summary>
	private enum ePhase
	{
		eMain,
		eOpen,
		eEnd,
		none,
	};

	/// <summary>
	/// Layout in UI units: LIST_SIZE is the row pitch, LIST_MIN the row count that fits before
	/// scrolling is enabled, LIST_TOP/LIST_BOTTOM the edges past which rows fade out, LIST_Y the
	/// scroll bar's middle.
	/// </summary>
	const int
		LIST_Y			= -28 ,
		LIST_SIZE		= 32 ,
		LIST_MIN		= 5 ,
		LIST_TOP		= 56  ,
		LIST_BOTTOM		= -112 ;

	private ePhase			m_Phase ;
	private int				m_Select ;
	private MenuHelpList[]	m_HelpPlate ;
	private Sprite[]		m_ScrollBar ;
	private UIButton		m_ScrollPointer ;

	/// <summary>
	/// Start overwrites this with 6, one plate per entry of m_TutrialArray.
	/// </summary>
	private int				m_HelpMax = 10 ;
	private int				m_ListMax ;
	private float			m_DeltaY ;
	/// <summary>
	/// Y of row 0 when unscrolled; SetItemPosition keeps m_ListPos.y between this and this plus
	/// (m_ListMax-LIST_MIN)*LIST_SIZE.
	/// </summary>
	private Vector3			m_ListPosDef = new Vector3( 0 , 36 , 0 ) ;
	private Vector3			m_ListPos ;
	/// <summary>
	/// m_Push holds from a plate press until the touch ends and enables drag scrolling; m_AutoMove
	/// runs inertia and snapping.
	/// </summary>
	private bool			m_Push ;
	private bool			m_AutoMove ;
    /// <summary>
    /// Index of the pressed plate, or -1; any drag movement clears it so a scroll never counts as a
    /// tap.
    /// </summary>
    private int             m_Tap;


    /// <summary>
    /// Atlas pixel corners of the scroll bar's top cap, stretched middle and bottom cap.
    /// </summary>
    protected Vector2[] m_BarUV = new Vector2[] {
		new Vector2( 496 ,  80 ) ,
		new Vector2( 496 ,  96 ) ,
		new Vector2( 496 ,  98 ) ,
    };

	private MenuCtrl		m_MenuCtrl = null ;
	private SpriteManager	spriteManager ;

	//======================================================== 
	private	MessageWindow	m_Message ;

	/// <summary>
	/// Index of the next message to show within the selected topic.
	/// </summary>
	private int				m_TutrialCount ;
	
	public class TutrialArray
	{
		public GameMessage.eID[]	m_Mess ;
		public TutrialArray( GameMessage.eID[] ary )
		{
			m_Mess = ary ;
		}
	}

	/// <summary>
	/// Indexed by plate index m_Select; entry i must match the label taken from
	/// eNameTutorialVillage+i in SetItemList.
	/// </summary>
	private TutrialArray[] m_TutrialArray = new TutrialArray[]
	{
		new TutrialArray( new GameMessage.eID[]{
			GameMessage.eID.eMsgTutorialVillage ,
		} ) ,
		new TutrialArray( new GameMessage.eID[]{
			GameMessage.eID.eMsgTutorialField0 ,
			GameMessage.eID.eMsgTutorialField1 ,
			GameMessage.eID.eMsgTutorialField2 ,
			GameMessage.eID.eMsgTutorialField3 ,
		} ) ,
		new TutrialArray( new GameMessage.eID[]{
			GameMessage.eID.eMsgTutorialBattle0 ,
			GameMessage.eID.eMsgTutorialBattle1 ,
			GameMessage.eID.eMsgTutorialBattle2 ,
			GameMessage.eID.eMsgTutorialBattle3 ,
			GameMessage.eID.eMsgTutorialBattle4 ,
			GameMessage.eID.eMsgTutorialBattle5 ,
			GameMessage.eID.eMsgTutorialBattle6 ,
		} ) ,
		new TutrialArray( new GameMessage.eID[]{
			GameMessage.eID.eMsgTutorialEncount ,
		} ) ,
		new TutrialArray( new GameMessage.eID[]{
			GameMessage.eID.eMsgTutorialStatus0 ,
			GameMessage.eID.eMsgTutorialStatus1 ,
			GameMessage.eID.eMsgTutorialStatus2 ,
			GameMessage.eID.eMsgTutorialStatus3 ,
		} ) ,
		new TutrialArray( new GameMessage.eID[]{
			GameMessage.eID.eMsgTutorialSupplyer0 ,
			GameMessage.eID.eMsgTutorialSupplyer1 ,
		} ) ,
	} ;

	//======================================================== 
	void Start()
	{
		// If any of these objects is missing, Find returns null and GetComponent throws.
		m_Message = GameObject.Find( "MessageWindow" ).GetComponent<MessageWindow>() ;
		spriteManager = GameObject.Find( "/MenuUI/SpriteManagerMenu" ).GetComponent<SpriteManager>() ;
		m_MenuCtrl = GameObject.Find( "/MenuUI" ).GetComponent<MenuCtrl>() ;

		m_HelpMax = 6 ;
		m_HelpPlate = new MenuHelpList[m_HelpMax] ;
		m_ListPos = m_ListPosDef ;

		m_Phase = ePhase.none ;
	}

	//======================================================== 
	public void PageStart()
	{
		// Three bar sprites at x 230: a 16-high top cap at y 44, a middle stretched to (5-1)*32 =
		// 128 at y -28, and a bottom cap at y -100; they start invisible.
		m_ScrollBar = new Sprite[3] ;
		m_ScrollBar[0] = spriteManager.AddSpriteBB( gameObject , 16 , 16 , (int)m_BarUV[0].x , (int)m_BarUV[0].y , 16 , 16 , false ) ;
		m_ScrollBar[0].clientTransform.position = new Vector3( 230 ,   44, 0 ) ;
		m_ScrollBar[0].Transform() ;
		m_ScrollBar[1] = spriteManager.AddSpriteBB( gameObject , 16 ,(LIST_MIN-1)*LIST_SIZE , (int)m_BarUV[1].x , (int)m_BarUV[1].y , 16 , 2 , false ) ;
		m_ScrollBar[1].clientTransform.position = new Vector3( 230 , LIST_Y , 0 ) ;
		m_ScrollBar[1].Transform() ;
		m_ScrollBar[2] = spriteManager.AddSpriteBB( gameObject , 16 , 16 , (int)m_BarUV[2].x , (int)m_BarUV[2].y , 16 , 16 , false ) ;
		m_ScrollBar[2].clientTransform.position = new Vector3( 230 , LIST_Y - 72 , 0 ) ;
		m_ScrollBar[2].Transform() ;
		for( int i=0 ; i<3 ; i++ )
		{
			m_ScrollBar[i].alpha = 0 ;
		}
		// The thumb starts at y 38, the top of its drag range in SlotController.
		m_ScrollPointer = new UIButton( spriteManager , gameObject , 14 , 28 , 482 , 80 ) ;
		m_ScrollPointer.RectExp( LIST_SIZE , 48 ) ;
		m_ScrollPointer.position = new Vector3( 230 ,  38 , 0 ) ;
		m_ScrollPointer.ActiveUV( 482 , 108 ) ;
		m_ScrollPointer.alpha = 0 ;

		// Plates must exist before labels are written, and m_ListMax must be set before rows are
		// laid out.
		ItemPlateInit() ;
		SetItemList() ;
		SetItemPosition() ;

		m_Push = false ;
		// Cleared after SetItemList set it, so the list starts still.
		m_AutoMove = false ;
        m_Tap = -1;

		m_Phase = ePhase.eMain ;
		m_Select = 0 ;
	}

	//======================================================== 
	public void PageClear()
	{
		// Assumes PageStart has run; calling it twice would remove the same sprites again.
		for( int i=0 ; i<m_HelpMax ; i++ )
		{
			m_HelpPlate[i].Remove();
		}
		for( int i=0 ; i<3 ; i++ )
		{
			spriteManager.RemoveSprite( m_ScrollBar[i] ) ;
		}
		m_ScrollPointer.Remove() ;
	}

	//======================================================== 
	public void Controller()
	{
		switch( m_Phase )
		{
			case ePhase.eMain:
				MenuController() ;
				break;

			case ePhase.eOpen:
				if( !m_Message.IsOpen )
				{
					TutrialWindow() ;
				}
				break ;

			case ePhase.eEnd:
				break ;
		}
		ActiveBlink() ;
	}

	//======================================================== 
	void TutrialWindow()
	{
		// Each call shows message m_TutrialCount of topic m_Select and advances; e.g. a 4-message
		// topic shows messages on counts 0 to 3, and the fifth call restores the list and returns
		// to eMain.
		if( m_TutrialCount < m_TutrialArray[m_Select].m_Mess.Length )
		{
			string msg = GameMessage.Get( m_TutrialArray[m_Select].m_Mess[m_TutrialCount] ) ;
			m_Message.Open( msg , TextAnchor.UpperLeft , MessageWindow.eButton.eClose , false ) ;

			m_TutrialCount ++ ;
		}
		else
		{
			ListShow() ;
			m_Phase = ePhase.eMain ;
		}
	}
	

	//======================================================== 
	public void MenuController()
	{
		SlotController() ;
	}

	//======================================================== 
	public void SlotController()
	{
		GameSound gs = GameSound.Instance;

		UITouch.Status state ;
		// Per plate, a press marks it; a release counts as a selection only while m_Tap is still
		// set; leaving the plate just restores its look.
		for( int i=0 ; i<m_ListMax ; i++ )
		{
			state = UITouch.Check( m_HelpPlate[i].rect ) ;
			if( !m_HelpPlate[i].hidden && state == UITouch.Status.eDown )
			{
				m_HelpPlate[i].Down() ;
				m_AutoMove = false ;
				m_Push = true ;
				m_Tap = i ;
			}
			else if( m_HelpPlate[i].push && state == UITouch.Status.eUp )
			{
                if (m_Tap >= 0)
                {
                    m_HelpPlate[i].Up();
                    m_Tap = -1;
                    m_Select = i ;
                    ListHide() ;
                    m_TutrialCount = 0 ;
                    TutrialWindow();

                    m_Phase = ePhase.eOpen ;
                    gs.NoteOnDecide();
                    // The list is hidden now, so scrolling is skipped for this frame.
                    return;
                }
                else
                {
                    m_HelpPlate[i].Up();
                    m_Tap = -1;
                }
			}
            else if (m_HelpPlate[i].push && state == UITouch.Status.eOut)
            {
                m_HelpPlate[i].Up();
                m_Tap = -1;
            }
		}

        // Touch delta in UI units, shared by list dragging and thumb dragging.
        Vector2 delta = GameScreen.VecScreenToUI(new Vector2(UITouch.m_DeltaPos.x, UITouch.m_DeltaPos.y));

        // On release, the last frame's delta becomes the inertial speed, clamped to ±32 per frame.
        if (m_Push && UITouch.m_TouchEnd)
        {
            m_DeltaY = delta.y;
            m_AutoMove = true;
            m_DeltaY = m_DeltaY > 32 ? 32 : m_DeltaY;
            m_DeltaY = m_DeltaY < -32 ? -32 : m_DeltaY;
            m_Push = false;
            m_Tap = -1;
        }

		if( m_Push && UITouch.m_TouchMove )
		{
			m_DeltaY = delta.y ;
			m_ListPos += new Vector3( 0 , m_DeltaY , 0 ) ;
			SetItemPosition() ;
            m_Tap = -1;
        }

		if( m_AutoMove )
		{

			// Speed decays toward zero by half the frame delta without crossing it.
			if( m_DeltaY > 0 )
			{
				m_DeltaY -= Frame.delta/2 ;
				if( m_DeltaY < 0 )
				{
					m_DeltaY = 0 ;
				}
			}
			else if( m_DeltaY < 0 )
			{
				m_DeltaY += Frame.delta/2 ;
				if( m_DeltaY > 0 )
				{
					m_DeltaY = 0 ;
				}
			}
			// Once nearly stopped, snap to a row: offset modulo 32 of 25 or more steps up by 1, 1
			// to 24 steps down, 0 stops; e.g. offset 90 gives 26 and climbs to 96, offset 70 gives
			// 6 and sinks to 64.
			if( Mathf.Abs( m_DeltaY ) < 2 )
			{
				int p = (int)( m_ListPos.y - m_ListPosDef.y ) ;
				int list = p%LIST_SIZE ;
				if( list >= 25 )
				{
	                m_DeltaY = 1f;
				}
				else if( list > 0 && list < 25 )
				{
	                m_DeltaY = -1f;
				}
				else
				{
					m_DeltaY = 0 ;
					m_AutoMove = false ;
				}
			}
			m_ListPos += new Vector3( 0 , m_DeltaY , 0 ) ;
			SetItemPosition() ;
		}
		// The thumb is only usable when rows outnumber LIST_MIN; releasing it starts AutoMove so
		// the list snaps.
		if( m_ListMax > LIST_MIN )
		{

			state = UITouch.Check( m_ScrollPointer.rect ) ;
			if( state == UITouch.Status.eDown )
			{
				m_ScrollPointer.Down() ;
			}
			else if( m_ScrollPointer.push && state == UITouch.Status.eUp )
			{
				m_ScrollPointer.Up() ;
				m_AutoMove = true ;
			}
            else if (m_ScrollPointer.push && state == UITouch.Status.eOut)
            {
                m_ScrollPointer.Up();
                m_AutoMove = true;
            }
				
			if( m_ScrollPointer.push && UITouch.m_TouchMove )
			{
				float ymax = 38f ;
				float ymin = -94f ;
				m_ScrollPointer.position += new Vector3( 0 , delta.y , 0 ) ;
				if( m_ScrollPointer.position.y > ymax )
				{
					m_ScrollPointer.position = new Vector3( m_ScrollPointer.position.x , ymax , m_ScrollPointer.position.z ) ;
				}
				else if( m_ScrollPointer.position.y < ymin )
				{
					m_ScrollPointer.position = new Vector3( m_ScrollPointer.position.x , ymin , m_ScrollPointer.position.z ) ;
				}
				// Maps thumb y 38..-94 (span 132) to offset 0..(m_ListMax-5)*32; with 6 rows a
				// thumb at -28 gives 66/132*32 = 16.
				float listAbs = ( ymax-m_ScrollPointer.position.y ) / ( ymax-ymin ) * (m_ListMax-LIST_MIN)*LIST_SIZE ;
				m_ListPos.y = listAbs + m_ListPosDef.y ;
				SetItemPosition() ;
			}
		}
		else
		{
			// Re-hidden every frame while the list fits without scrolling.
			m_ScrollPointer.alpha = 0 ;
			for( int i=0 ; i<3 ; i++ )
			{
				m_ScrollBar[i].alpha = 0 ;
			}
		}
	}

	//======================================================== 
	// 点滅
	void ActiveBlink()
	{
	}

	//======================================================== 
	void ItemPlateInit()
	{
		GameObject _root = GameObject.Find( "/MenuUI" );
		for( int  i=0 ; i<m_HelpMax ; i++ )
		{
			// Each row clones the menu controller's slot prefab under MenuUI and stays hidden and
			// transparent until laid out.
			Transform prefab = (Transform)Instantiate( m_MenuCtrl.m_SlotPrefab , Vector3.zero , Quaternion.identity ) ;
			prefab.parent = _root.transform ;
			m_HelpPlate[i] = new MenuHelpList( spriteManager , gameObject , prefab ) ;
			m_HelpPlate[i].hidden = true ;
			m_HelpPlate[i].alpha = 0 ;
		}
	}

	//======================================================== 
	void SetItemList()
	{
		int listID = 0 ;
		for( int  i=0 ; i<m_HelpMax ; i++ )
		{
			// Labels come from consecutive message IDs, so their order must follow m_TutrialArray.
			string name = GameMessage.Get( GameMessage.eID.eNameTutorialVillage+i ) ;
			m_HelpPlate[listID].SetGUIText( i , name ) ;
			listID ++ ;
		}
		m_ListMax = listID ;

		for( int i=m_ListMax ; i<m_HelpMax ; i++ )
		{
			m_HelpPlate[i].hidden = true ;
		}

		if( m_ListMax > LIST_MIN )
		{
			m_ScrollPointer.alpha = 1 ;
			for( int i=0 ; i<3 ; i++ )
			{
				m_ScrollBar[i].alpha = 1 ;
			}
		}

		m_AutoMove = true ;
	}

	//======================================================== 
	void ListClear()
	{
		// Zero rows means SlotController and SetItemPosition touch no plates.
		m_ListMax = 0 ;
		for( int  i=0 ; i<m_HelpMax ; i++ )
		{
			m_HelpPlate[i].hidden = true ;
		}
		m_ScrollPointer.alpha = 0 ;
		for( int i=0 ; i<3 ; i++ )
		{
			m_ScrollBar[i].alpha = 0 ;
		}
	}

	//======================================================== 
	void SetItemPosition()
	{
		// With LIST_MIN rows or fewer the list is pinned to the default position; otherwise it is
		// clamped to its scroll range.
		if( m_ListMax <= LIST_MIN )
		{
			m_ListPos = m_ListPosDef ;
		}
		else
		{
			if( m_ListPos.y < m_ListPosDef.y )
			{
				m_ListPos.y = m_ListPosDef.y ;
			}
			else if( m_ListPos.y > m_ListPosDef.y+( m_ListMax-LIST_MIN )*LIST_SIZE )
			{
				m_ListPos.y = m_ListPosDef.y+( m_ListMax-LIST_MIN )*LIST_SIZE ;
			}
		}

		for( int i=0 ; i<m_ListMax ; i++ )
		{
			// Row i sits 32*i below the list top; beyond LIST_TOP 56 or LIST_BOTTOM -112 it fades
			// over 10 units and then hides, e.g. y 61 gives alpha 0.5.
			float y = m_ListPos.y - i*LIST_SIZE ;

			if( y > LIST_TOP )
			{
				float a = y - LIST_TOP ;
				if( a > 10 )
				{
					m_HelpPlate[i].alpha = 0 ;
					m_HelpPlate[i].hidden = true ;
				}
				else
				{
					m_HelpPlate[i].hidden = false ;
					m_HelpPlate[i].alpha = 1f - a/10f ;
				}
			}
			else if( y < LIST_BOTTOM )
			{
				float a = LIST_BOTTOM - y ;
				if( a > 10 )
				{
					m_HelpPlate[i].alpha = 0 ;
					m_HelpPlate[i].hidden = true ;
				}
				else
				{
					m_HelpPlate[i].hidden = false ;
					m_HelpPlate[i].alpha = 1f - a/10f ;
				}
			}
			else
			{
				m_HelpPlate[i].hidden = false ;
				m_HelpPlate[i].alpha = 1.0f ;
			}

			// Hidden rows keep their old position and touch rect.
			if( !m_HelpPlate[i].hidden )
			{
				m_HelpPlate[i].position = new Vector3( m_ListPos.x , y , m_ListPos.z ) ;
			}
		}
		ScrollPointerPosition() ;
	}

	//======================================================== 
	void ScrollPointerPosition()
	{
		// Inverse of the thumb-drag mapping: offset 0 puts the thumb at 38, full offset at -94.
		if( m_ListMax <= LIST_MIN )
		{
			return ;
		}

		float ymax = 38f ;
		float ymin = -94f ;
		float y = ( m_ListPos.y - m_ListPosDef.y ) / ( (m_ListMax-LIST_MIN)*LIST_SIZE ) * ( ymax-ymin ) ;
		m_ScrollPointer.position = new Vector3( m_ScrollPointer.position.x , ymax - y , m_ScrollPointer.position.z ) ;
	}

	//======================================================== 
	void ListHide()
	{
		// Only the first m_ListMax plates are hidden; ListShow relies on SetItemPosition to reveal
		// the rows inside the band.
		for( int i=0 ; i<m_ListMax ; i++ )
		{
			m_HelpPlate[i].hidden = true ;
		}
		m_ScrollPointer.alpha = 0 ;
		for( int i=0 ; i<3 ; i++ )
		{
			m_ScrollBar[i].alpha = 0 ;
		}
	}
	//======================================================== 
	void ListShow()
	{
		SetItemPosition() ;
		m_ScrollPointer.alpha = 1 ;
		for( int i=0 ; i<3 ; i++ )
		{
			m_ScrollBar[i].alpha = 1 ;
		}
	}

}
