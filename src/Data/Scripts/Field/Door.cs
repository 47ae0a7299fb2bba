/*
 * Animates a two-part field door. Each LateUpdate reads the game mode to hide or recolor the
 * door's renderers, then slides the upper part up and the lower part down in proportion to an
 * open-frame counter that runs from 0 to m_OpenAnimation. The door opens only while it is
 * requested on every frame, either by Req or by a linked FieldSwitch that is on, because the state
 * falls back to closed at the end of each LateUpdate. A sound player runs while the parts move.
 * Doors with a key register a permanent flag, and IsUnlocked and Unlock read and set that flag in
 * the labyrinth data.
 */
using System;
using UnityEngine;

public class Door : FieldObject
{
	public enum eState
	{
		eOpen,
		eClose
	}

	/// <summary>
	/// Length of a full open in Frame.delta units; m_OpenFrame is clamped to the range 0 to this
	/// value.
	/// </summary>
	public const float m_OpenAnimation = 8f;

	private Door.eState m_State;

	public string m_SwitchObjectName;

	private float m_OpenFrame;

	private SndPlayer m_SE;

	private Transform m_UpperTr;

	private Transform m_UnderTr;

	private MeshRenderer[] m_mrArray;

	private FieldSwitch m_FieldSwitch;

	private float m_MatAlpha;

	private bool m_bRenderEnable;

	private float m_UpperMovingLength;

	private float m_UnderMovingLength;

	public GameItem.eID m_Key = GameItem.eID.eInvalid;

	private Vector3 m_UpperBasePos = Vector3.zero;

	private Vector3 m_UnderBasePos = Vector3.zero;

	private void Awake()
	{
		this.m_ID = FieldObject.eID.eDoor;
		this.m_State = Door.eState.eClose;
		this.m_SE = base.GetComponentInChildren<SndPlayer>();
		this.m_ThisGO = base.gameObject;
		// Only keyed doors register; IsUnlocked and Unlock use m_RegistFOWithPermFlagIdx for the
		// flag.
		if (this.GetKey() != GameItem.eID.eInvalid)
		{
			this.RegistFOWithPermFlagToFieldObjectManager();
		}
	}

	private void Start()
	{
		this.m_UpperTr = null;
		this.m_UnderTr = null;
		this.m_mrArray = base.GetComponentsInChildren<MeshRenderer>();
		Transform[] componentsInChildren = base.GetComponentsInChildren<Transform>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			Transform transform = componentsInChildren[i];
			GameObject gameObject = transform.gameObject;
			if (gameObject.tag.Equals("DoorUpperSide"))
			{
				this.m_UpperTr = transform;
				// Travel is the collider height capped at 3.5 for the upper part (6 for the
				// lower), so a collider 5 units tall moves only 3.5.
				this.m_UpperMovingLength = Mathf.Min(gameObject.collider.bounds.size.y, 3.5f);
				this.m_UpperBasePos = this.m_UpperTr.position;
			}
			else if (gameObject.tag.Equals("DoorUnderSide"))
			{
				this.m_UnderTr = transform;
				this.m_UnderMovingLength = Mathf.Min(gameObject.collider.bounds.size.y, 6f);
				this.m_UnderBasePos = this.m_UnderTr.position;
			}
		}
		Helper.SetRenderOrder(this.m_mrArray, 1012);
		this.m_SwitchObjectName = Helper.CheckAvailableString(this.m_SwitchObjectName);
		if (this.m_SwitchObjectName != null)
		{
			GameObject switchObject = GameObject.Find(this.m_SwitchObjectName);
			if (switchObject != null)
			{
				this.m_FieldSwitch = switchObject.GetComponent<FieldSwitch>();
			}
		}
		this.m_OpenFrame = 0f;
		this.m_MatAlpha = 1f;
		this.m_bRenderEnable = true;
	}

	private void LateUpdate()
	{
		GameSystem instance = GameSystem.Instance;
		if (instance.IsPausedGimmick())
		{
			this.m_SE.ReqStop();
			return;
		}
		switch (instance.GetMode())
		{
		case GameSystem.eMode.eMode_Battle:
			// In battle the renderers are hidden and the method returns before any movement, so
			// the door stops wherever it was.
			if (0f <= this.m_MatAlpha && this.m_bRenderEnable)
			{
				Helper.EnableRender(this.m_mrArray, false);
				this.m_MatAlpha = 0f;
			}
			return;
		case GameSystem.eMode.eMode_Field:
			if (1f > this.m_MatAlpha)
			{
				this.m_MatAlpha = 1f;
				Helper.SetRenderColor(this.m_mrArray, instance.GetField().GetFieldColor());
			}
			break;
		case GameSystem.eMode.eMode_FieldToBattle:
		case GameSystem.eMode.eMode_BattleToField:
		{
			Field field = instance.GetField();
			if (field != null)
			{
				Helper.SetRenderColor(this.m_mrArray, field.GetFieldColor());
				// During a transition the door's alpha follows the field color's alpha. At 0 or
				// below, the renderers and sound are switched off once; when the alpha rises
				// again, the renderers come back on.
				this.m_MatAlpha = field.GetFieldColor().a;
				if (0f >= this.m_MatAlpha && this.m_bRenderEnable)
				{
					Helper.EnableRender(this.m_mrArray, false);
					this.m_SE.ReqStop();
					this.m_MatAlpha = 0f;
					this.m_bRenderEnable = false;
				}
				else if (!this.m_bRenderEnable)
				{
					Helper.EnableRender(this.m_mrArray, true);
					this.m_bRenderEnable = true;
				}
			}
			break;
		}
		default:
			return;
		}
		// A linked switch overwrites any Req made this frame.
		if (this.m_FieldSwitch != null)
		{
			if (this.m_FieldSwitch.IsOn())
			{
				this.m_State = Door.eState.eOpen;
			}
			else
			{
				this.m_State = Door.eState.eClose;
			}
		}
		bool bMove = false;
		switch (this.m_State)
		{
		case Door.eState.eOpen:
			// With a Frame.delta of 1, the door opens over 8 frames and the counter stops at 8.
			if (m_OpenAnimation > this.m_OpenFrame)
			{
				this.m_OpenFrame += Frame.delta;
				if (this.m_OpenFrame >= m_OpenAnimation)
				{
					this.m_OpenFrame = m_OpenAnimation;
				}
				bMove = true;
			}
			break;
		case Door.eState.eClose:
			if (this.m_OpenFrame > 0f)
			{
				this.m_OpenFrame -= Frame.delta;
				if (this.m_OpenFrame <= 0f)
				{
					this.m_OpenFrame = 0f;
				}
				bMove = true;
			}
			break;
		}
		if (bMove)
		{
			// The rate runs from 0 to 1; an open frame of 4 gives 0.5, so each part sits half its
			// travel away from its base position.
			float rate = this.m_OpenFrame / m_OpenAnimation;
			Vector3 position = Vector3.zero;
			if (this.m_UpperTr != null)
			{
				position = this.m_UpperBasePos;
				position.y += this.m_UpperMovingLength * rate;
				this.m_UpperTr.position = position;
			}
			if (this.m_UnderTr != null)
			{
				position = this.m_UnderBasePos;
				position.y -= this.m_UnderMovingLength * rate;
				this.m_UnderTr.position = position;
			}
			// The sound plays only while the counter is changing and is stopped once it settles at
			// either end.
			if (!this.m_SE.IsPlaying())
			{
				this.m_SE.ReqPlay();
			}
		}
		else if (this.m_SE.IsPlaying())
		{
			this.m_SE.ReqStop();
		}
		// Because of this reset, Req(eOpen) must be repeated every frame, or the door starts
		// closing on the next frame.
		this.m_State = Door.eState.eClose;
	}

	public void Req(Door.eState state)
	{
		this.m_State = state;
	}

	public GameItem.eID GetKey()
	{
		return this.m_Key;
	}

	public bool IsUnlocked()
	{
		// A door without a key always counts as unlocked.
		if (this.GetKey() == GameItem.eID.eInvalid)
		{
			return true;
		}
		LabyrinthData labyrinthData = UserData.Instance.GetLabyrinthData();
		return labyrinthData.IsFlagOn(this.m_RegistFOWithPermFlagIdx);
	}

	public void Unlock()
	{
		LabyrinthData labyrinthData = UserData.Instance.GetLabyrinthData();
		labyrinthData.FlagOn(this.m_RegistFOWithPermFlagIdx);
	}
}
