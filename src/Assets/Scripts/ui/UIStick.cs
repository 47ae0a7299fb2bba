/*
 * Draws two on-screen sticks, one per hand, each a base sprite with a knob sprite over it.
 * stickMove places both sprites from normalised touch positions, shows them and resets a hold
 * timer. Update lets the knob ease back to the base and, once the timer runs out or in battle
 * mode, fades both sprites out. The sprites come from the shared field UI SpriteManager, found in
 * Start.
 */
using UnityEngine;

public class UIStick : MonoBehaviour
{
	//----------------------------------------------------
	private const int WAIT_TIME = 15;
	/// <summary>
	/// Per-hand state: m_PtPos is the base centre and m_StPos the knob centre, both in centred UI
	/// units. m_Front records whether the sprites were already raised above the others.
	/// </summary>
	public class Stick
	{
		public Sprite m_StickPoint;
		public Sprite m_Stick;
		public float m_Alpha;
		public float m_ShowTime;
		public Vector3 m_StPos;
		public Vector3 m_PtPos;
		public bool m_Front;
		public Stick()
		{
			this.m_Alpha = 0.0f;
			this.m_ShowTime = 0.0f;
			this.m_StPos = Vector3.zero;
			this.m_PtPos = Vector3.zero;
			this.m_Front = false;
		}
	}
	/// <summary>
	/// Indexed by InputTouch.eHandID cast to int.
	/// </summary>
	Stick[] m_St;
	SpriteManager spriteManager;
	//----------------------------------------------------
	void Start()
	{
		this.spriteManager = GameObject.Find("/GameCommon/FieldUI/SpriteManager").GetComponent<SpriteManager>();
		this.m_St = new Stick[2];
		this.m_St[(int)InputTouch.eHandID.eRight] = new Stick();
		this.m_St[(int)InputTouch.eHandID.eLeft] = new Stick();

		this.m_St[(int)InputTouch.eHandID.eRight].m_StickPoint =
			this.spriteManager.AddSpriteBB( this.gameObject , 64.0f , 64.0f , 272,0,64,64);
		this.m_St[(int)InputTouch.eHandID.eLeft].m_StickPoint =
			this.spriteManager.AddSpriteBB( this.gameObject , 64.0f , 64.0f , 272,0,64,64);

		this.m_St[(int)InputTouch.eHandID.eRight].m_Stick =
			this.spriteManager.AddSpriteBB( this.gameObject , 54.0f , 54.0f , 217,1,54,54);
		this.m_St[(int)InputTouch.eHandID.eLeft].m_Stick =
			this.spriteManager.AddSpriteBB( this.gameObject , 54.0f , 54.0f , 217,1,54,54);
		this.setAlpha(InputTouch.eHandID.eLeft, 0.0f);
		this.setAlpha(InputTouch.eHandID.eRight, 0.0f);
	}
	//----------------------------------------------------
	//----------------------------------------------------
	// 毎フレームの処理
	//----------------------------------------------------
	void Update()
	{
		GameSystem system = GameSystem.Instance;
		if (system.IsPaused(GameSystem.ePause.eUI)) return;

		for (int touch=0; touch<2; touch++)
		{
			// Easing starts only after the timer drops under WAIT_TIME, so a frame right after
			// stickMove resets it to 15 leaves the knob where the touch put it.
			if (this.m_St[touch].m_ShowTime<WAIT_TIME)
				this.stickNeutral((InputTouch.eHandID)touch);
				
			// In battle mode the timer stops counting down and the sticks fade at once.
			if (this.m_St[touch].m_ShowTime>0.0f && !system.IsBattleMode())
			{
				this.m_St[touch].m_ShowTime -= Frame.delta;
			}
			else
			{
				if (this.m_St[touch].m_Alpha > 0.0f)
				{
					// Alpha drops by 0.1 per unit of Frame.delta, so a fully shown stick fades out
					// after 10 units. Dropping below zero clears m_Front, so the next stickMove
					// raises the sprites again.
					this.m_St[touch].m_Alpha -= Frame.delta*0.1f;
					if (this.m_St[touch].m_Alpha<0.0f)
					{
						this.m_St[touch].m_Alpha = 0.0f;
						this.m_St[touch].m_Front = false;
					}
					this.setAlpha((InputTouch.eHandID)touch, this.m_St[touch].m_Alpha);
				}
			}
		}
		if (system.GetMode()==GameSystem.eMode.eMode_MenuOver)
		{
			this.setAlpha(InputTouch.eHandID.eLeft, 0.0f);
			this.setAlpha(InputTouch.eHandID.eRight, 0.0f);
		}
	}
	//----------------------------------------------------
	public void stickNeutral(InputTouch.eHandID st)
	{
		int rl = (int)st;

		// Moves the knob one eighth of the way to the base per call; a knob 28 units right of the
		// base ends at 24.5.
		this.m_St[rl].m_StPos += (this.m_St[rl].m_PtPos - this.m_St[rl].m_StPos)/8;
		this.m_St[rl].m_Stick.client.transform.position = this.m_St[rl].m_StPos;
		this.m_St[rl].m_Stick.Transform();
	}
	//--------------------------------------------
	public void stickMove(InputTouch.eHandID st, Vector3 pos, Vector3 vec)
	{
		int rl = (int)st;
		// Converts 0..1 screen fractions to centred UI units; with a width of 480, x 0.75 becomes
		// 360-240 = 120.
		this.m_St[rl].m_PtPos = new Vector2(GameScreen.Width*pos.x-GameScreen.Width/2, GameScreen.Height*pos.y-GameScreen.Height/2);
		this.m_St[rl].m_StPos = new Vector2(GameScreen.Width*vec.x-GameScreen.Width/2, GameScreen.Height*vec.y-GameScreen.Height/2);
		this.setAlpha(st, 1.0f);
		this.m_St[rl].m_ShowTime = WAIT_TIME;

		float distance = Vector3.Distance(this.m_St[rl].m_PtPos, this.m_St[rl].m_StPos);
		const float amp = 28;
		// Keeps the knob within 28 units of the base along the same direction; at a distance of 40
		// it is pulled back to 28.
		if (distance>amp)
		{
			this.m_St[rl].m_StPos = ((this.m_St[rl].m_StPos - this.m_St[rl].m_PtPos).normalized*amp + this.m_St[rl].m_PtPos);
		}

		// The left knob is locked to the base's height, so it moves only sideways.
		if ((int)st==(int)InputTouch.eHandID.eLeft)
			this.m_St[rl].m_StPos.y = this.m_St[rl].m_PtPos.y;

		this.m_St[rl].m_StickPoint.client.transform.position = this.m_St[rl].m_PtPos;
		this.m_St[rl].m_StickPoint.Transform();
		this.m_St[rl].m_Stick.client.transform.position = this.m_St[rl].m_StPos;
		this.m_St[rl].m_Stick.Transform();

		if (this.m_St[rl].m_Front==false)
		{
			this.spriteManager.MoveToFront(this.m_St[rl].m_StickPoint);
			this.spriteManager.MoveToFront(this.m_St[rl].m_Stick);
            this.m_St[rl].m_Front = true;
		}
	}
	//--------------------------------------------
	public void setAlpha(InputTouch.eHandID st, float val)
	{
		int rl = (int)st;
		this.m_St[rl].m_Alpha = val;
		this.m_St[rl].m_StickPoint.alpha = this.m_St[rl].m_Alpha;
		this.m_St[rl].m_Stick.alpha = this.m_St[rl].m_Alpha;
	}
	
}
