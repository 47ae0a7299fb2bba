/*
 * Runs the village bar screen: it fades in a background, shows a welcome message and an optional
 * tutorial, then lists friends as a paged grid of up to six avatars. Tapping an avatar puts a bomb
 * that records that friend into the lowest free bomb slot, and the bomb icon then slides from the
 * avatar to its slot. Update steps a phase machine from eIn through eWellcome and eTutrial to
 * eCall and eMain, which alternate while paging, and the back button leads to eOut. Controller
 * handles touch input only while no message is open. With a BBGreeObject instance, friends and
 * thumbnails are fetched and loaded one avatar at a time; without one, a random number of
 * placeholder avatars is shown. When the fade-out ends, it removes its remaining sprites and sets
 * the controller's m_Comp flag.
 */
using System;
using UnityEngine;

public class VillageBar : MonoBehaviour
{

	/// <summary>
	/// Screen states stepped through by Update; eCall and eMain alternate while paging, eOut
	/// follows the back button, and none leaves Update with no per-phase work.
	/// </summary>
	public enum ePhase
	{
		eIn,
		eWellcome,
		eTutrial,
		eCall,
		eMain,
		eOut,
		none
	}

	private const int AVATAR_SIZE = 48;

	/// <summary>
	/// Avatars are laid out in rows of this many: index j sits in column j % 3 and row j / 3, so j
	/// = 4 gives x = -128 + 128 = 0 and y = 8 - 80 = -72.
	/// </summary>
	private const int AVATAR_COL = 3;

	private const int AVATAR_XSPACE = 128;

	private const int AVATAR_YSPACE = 80;

	private const int NAME_WIDTH = 256;

	private const int NAME_HEIGHT = 16;

	/// <summary>
	/// Avatars per page; it also sizes every per-avatar array and the pools of sprite managers.
	/// </summary>
	private const int TEX_MAX = 6;

	private Sprite m_Image;

	private Sprite m_Title;

	private UIButton m_BackButton;

	private BBUnityPlugin m_PluginInstance;

	private SpriteManager spriteManager;

	private SpriteManager[] m_SpriteAvatar;

	private SpriteManager[] m_SpriteName;

	private SpriteManager spriteManagerItem;

	private MessageWindow m_Message;

	private VillageBar.ePhase m_Phase = VillageBar.ePhase.none;

	private VillageController m_Vctrl;

	private BBGreeObject m_BBGree;

	private Sprite[] m_AvatarFrame;

	private Sprite[] m_AvatarName;

	private Sprite[] m_AvatarBG;

	private UIButton[] m_Avatar;

	private UIButton m_RButton;

	private UIButton m_LButton;

	private UIButton m_InfoButton;

	private BombData m_BombData;

	/// <summary>
	/// Number of bomb slots; Start assigns it again before the slot array is sized from it.
	/// </summary>
	private int BOMB_MAX = 5;

	/// <summary>
	/// Slot 0 is never filled by this screen, and friend bombs go into slots 1 and up. A negative
	/// m_Level marks an empty slot whose icon stays hidden.
	/// </summary>
	private VillageBar.sBomb[] m_BombSlot;

	private PlayerData m_Pd;

	private int m_FriendsMax;

	private int m_AvatarMax;

	/// <summary>
	/// Avatars of the current page already handled, whether loaded or skipped; the eMain loader
	/// works on this index until it reaches m_AvatarMax.
	/// </summary>
	private int m_AvatarCount;

	/// <summary>
	/// Index of the first avatar on the current page; the paging buttons move it in steps of
	/// TEX_MAX.
	/// </summary>
	private int m_AvatarStart;

	private int m_AvatarSelect;

	/// <summary>
	/// Length of the current fade in Frame.delta units; both the fade-in and the fade-out use 15.
	/// </summary>
	private float m_Frame;

	private float m_FrameCount;

	/// <summary>
	/// Set while a message, the info sequence or another game mode is active; the back and info
	/// buttons are gray while it is set.
	/// </summary>
	private bool m_Defocus;

	private int m_SlotNum;

	/// <summary>
	/// Number of placeholder avatars used when there is no BBGreeObject instance.
	/// </summary>
	private int m_PcMax;

	/// <summary>
	/// Page of the info message sequence being shown; zero means the sequence is not running.
	/// </summary>
	private int m_InfoMsgCnt;

	/// <summary>
	/// Set when the friend request returns more than a page's worth of entries; it shows the right
	/// paging button.
	/// </summary>
	private bool m_IsNext;

	private string m_FriendID = string.Empty;

	private string m_FriendName = string.Empty;

	/// <summary>
	/// Whether the bomb icons are currently visible; Controller uses it to hide or show them only
	/// once per mode change.
	/// </summary>
	private bool m_IsGUI = true;

	/// <summary>
	/// True when the loader may start on the next avatar; it is cleared while a thumbnail request
	/// is pending.
	/// </summary>
	private bool m_IsLoad;

	/// <summary>
	/// One bomb slot: its frame sprite, its icon, the stored level, and a linear move of the icon
	/// from m_Pos to m_TargetPos over m_MoveTime, counted in m_MoveCount.
	/// </summary>
	private struct sBomb
	{
		public Sprite m_Slot;

		public Sprite m_Icon;

		public int m_Level;

		public Vector3 m_Pos;

		public Vector3 m_TargetPos;

		public float m_MoveCount;

		public float m_MoveTime;
	}

	// Use this for initialization
	void Start()
	{
		GameMessage.RequestChangeFont();
		m_BBGree = BBGreeObject.Instance;
		// A value of zero leads to the silence message instead of a grid.
		m_PcMax = Helper.GetIRandom(0, 20);
		m_PluginInstance = BBUnityPlugin.Instance;
		m_Message = GameObject.Find("MessageWindow").GetComponent<MessageWindow>();
		this.spriteManager = GameObject.Find("/VillageController/SpriteManagerIn").GetComponent<SpriteManager>();
		this.spriteManagerItem = GameObject.Find("/GameCommon/FieldUI/SpriteManager").GetComponent<SpriteManager>();
		this.m_Vctrl = GameObject.Find("/VillageController").GetComponent<VillageController>();
		// These arrays must exist before PageStart fills them.
		this.m_Avatar = new UIButton[TEX_MAX];
		this.m_AvatarFrame = new Sprite[TEX_MAX];
		this.m_AvatarName = new Sprite[TEX_MAX];
		this.m_AvatarBG = new Sprite[TEX_MAX];
		this.BOMB_MAX = 5;
		this.m_BombSlot = new VillageBar.sBomb[this.BOMB_MAX];
		this.m_BombData = UserData.Instance.GetBombData();
		this.m_IsLoad = false;
		this.PageStart();
	}

	/// <summary>
	/// Builds every sprite and button hidden at alpha 0 and starts the fade-in. Start calls it
	/// after the arrays are allocated.
	/// </summary>
	public void PageStart()
	{
		this.m_SpriteAvatar = new SpriteManager[TEX_MAX];
		this.m_SpriteName = new SpriteManager[TEX_MAX];
		GameObject avatarObject = GameObject.Find("/VillageController/SpriteManagerAvatar");
		GameObject nameObject = GameObject.Find("/VillageController/SpriteManagerName");
		// Each avatar and name gets its own SpriteManager and texture so that each can show a
		// different thumbnail or name. Index 0 reuses the scene objects, and the others are copies
		// placed beside this object.
		for (int i = 0; i < TEX_MAX; i++)
		{
			Texture2D avatarImage = new Texture2D(AVATAR_SIZE, AVATAR_SIZE, TextureFormat.ARGB32, false);
			Texture2D nameImage = new Texture2D(NAME_WIDTH, NAME_HEIGHT, TextureFormat.ARGB32, false);
			if (i == 0)
			{
				this.m_SpriteAvatar[i] = avatarObject.GetComponent<SpriteManager>();
				this.m_SpriteName[i] = nameObject.GetComponent<SpriteManager>();
			}
			else
			{
				GameObject avatarCopy = (GameObject)UnityEngine.Object.Instantiate(avatarObject, new Vector3(0f, 0f, 0.6f), Quaternion.identity);
				avatarCopy.transform.parent = base.transform.parent;
				this.m_SpriteAvatar[i] = avatarCopy.GetComponent<SpriteManager>();
				GameObject nameCopy = (GameObject)UnityEngine.Object.Instantiate(nameObject, new Vector3(0f, 0f, 0.6f), Quaternion.identity);
				nameCopy.transform.parent = base.transform.parent;
				this.m_SpriteName[i] = nameCopy.GetComponent<SpriteManager>();
			}
			// Points both the manager's material and the renderer's material at the fresh blank
			// texture for this index.
			this.m_SpriteAvatar[i].material.mainTexture = this.m_SpriteAvatar[i].renderer.material.mainTexture = avatarImage;
			this.m_SpriteName[i].material.mainTexture = this.m_SpriteName[i].renderer.material.mainTexture = nameImage;
		}
		// Scales the 480x320 background to fit the screen.
		float scale = GameScreen.ImageScale(480, 320);
		this.m_Image = this.spriteManager.AddSpriteBB(base.gameObject, 480 * scale, 320 * scale, 0, 190, 480, 320, false);
		this.m_Image.clientTransform.position = new Vector3(0f, 0f, 0f);
		this.m_Image.Transform();
		this.m_Title = this.spriteManager.AddSpriteBB(base.gameObject, 112f, 56f, 0, 0, 112, 56, false);
		this.m_Title.clientTransform.position = new Vector3(-180f, 72f, 0f);
		this.m_Title.Transform();
		this.m_BackButton = new UIButton(this.spriteManager, base.gameObject, 72, 32, 112, 0);
		this.m_BackButton.AddText(48, 24, 112, 32);
		// Places the 72x32 back button in the top-right corner: half its size plus margins is
		// subtracted from the screen's half-extents.
		this.m_BackButton.position = new Vector3(GameScreen.Width / 2 - 36 - 6, GameScreen.Height / 2 - 16 - 54, 0f);
		this.m_BackButton.ActiveUV(184, 0);
		this.m_BackButton.alpha = 0f;
		for (int j = 0; j < TEX_MAX; j++)
		{
			this.m_Avatar[j] = new UIButton(this.m_SpriteAvatar[j], base.gameObject, AVATAR_SIZE, AVATAR_SIZE, 0, 0);
			this.m_Avatar[j].position = new Vector3(-AVATAR_XSPACE + j % AVATAR_COL * AVATAR_XSPACE, 8 - j / AVATAR_COL * AVATAR_YSPACE, 0f);
			this.m_Avatar[j].alpha = 0f;
			this.m_AvatarName[j] = this.m_SpriteName[j].AddSpriteBB(base.gameObject, NAME_WIDTH, NAME_HEIGHT, 0, 0, NAME_WIDTH, NAME_HEIGHT, false);
			// Names sit 38 units below the avatar centre, and their backgrounds sit 36 below it.
			this.m_AvatarName[j].clientTransform.position = new Vector3(-AVATAR_XSPACE + j % AVATAR_COL * AVATAR_XSPACE, 8 - j / AVATAR_COL * AVATAR_YSPACE - 38, 0f);
			this.m_AvatarName[j].Transform();
			this.m_AvatarName[j].alpha = 0f;
			this.m_AvatarFrame[j] = this.spriteManager.AddSpriteBB(base.gameObject, 58f, 58f, 0, 56, 58, 58, false);
			this.m_AvatarFrame[j].clientTransform.position = new Vector3(-AVATAR_XSPACE + j % AVATAR_COL * AVATAR_XSPACE, 8 - j / AVATAR_COL * AVATAR_YSPACE, 0f);
			this.m_AvatarFrame[j].Transform();
			this.m_AvatarFrame[j].alpha = 0f;
			this.m_AvatarBG[j] = this.spriteManager.AddSpriteBB(base.gameObject, 2f, 2f, 64, 64, 2, 2, false);
			this.m_AvatarBG[j].clientTransform.position = new Vector3(-AVATAR_XSPACE + j % AVATAR_COL * AVATAR_XSPACE, 8 - j / AVATAR_COL * AVATAR_YSPACE - 36, 0f);
			this.m_AvatarBG[j].Transform();
			this.m_AvatarBG[j].alpha = 0f;
		}
		this.m_RButton = new UIButton(this.spriteManager, base.gameObject, 40, 48, 256, 0);
		this.m_RButton.ActiveUV(296, 0);
		this.m_RButton.position = new Vector3(220f, -32f, 0f);
		// Both paging buttons start disabled; Controller shows them according to m_IsNext and
		// m_AvatarStart.
		this.m_RButton.enabled = false;
		this.m_RButton.alpha = 0f;
		this.m_LButton = new UIButton(this.spriteManager, base.gameObject, 40, 48, 336, 0);
		this.m_LButton.ActiveUV(376, 0);
		this.m_LButton.position = new Vector3(-220f, -32f, 0f);
		this.m_LButton.enabled = false;
		this.m_LButton.alpha = 0f;
		this.m_InfoButton = new UIButton(this.spriteManager, base.gameObject, 94, 30, 90, 56);
		this.m_InfoButton.position = new Vector3(0f, 80f, 0f);
		this.m_InfoButton.ActiveUV(184, 56);
		// It stays gray until Update's defocus check sees m_Defocus go from set to clear.
		this.m_InfoButton.SetColor(Color.gray);
		for (int k = 0; k < this.BOMB_MAX; k++)
		{
			this.m_BombSlot[k].m_Slot = this.spriteManager.AddSpriteBB(base.gameObject, 32f, 32f, 58, 56, 32, 32, false);
			// Slots are 48 apart starting at x = -96, so slot 4 sits at x = 96. m_TargetPos is the
			// resting place that every icon slides back to.
			this.m_BombSlot[k].m_TargetPos = (this.m_BombSlot[k].m_Pos = new Vector3(-96 + k * 48, -136f, 0f));
			this.m_BombSlot[k].m_Slot.clientTransform.position = this.m_BombSlot[k].m_TargetPos;
			this.m_BombSlot[k].m_Slot.Transform();
			this.m_BombSlot[k].m_Slot.alpha = 0f;
			// Slot 0 shows a different icon from the friend slots.
			int level = (k == 0) ? 18 : 17;
			Vector2 iconUV = UserData.Instance.GetItemData().GetIconUV(level);
			this.m_BombSlot[k].m_Icon = this.spriteManagerItem.AddSpriteBB(base.gameObject, 48f, 48f, (int)iconUV.x, (int)iconUV.y, 48, 48, false);
			this.m_BombSlot[k].m_Icon.clientTransform.position = this.m_BombSlot[k].m_TargetPos;
			this.m_BombSlot[k].m_Icon.Transform();
			this.m_BombSlot[k].m_Icon.alpha = 0f;
			// Every check in this class treats a level below zero as an empty slot.
			this.m_BombSlot[k].m_Level = this.m_BombData.GetLevel((BombData.eBombSlot)k);
			this.m_BombSlot[k].m_MoveCount = 0f;
			this.m_BombSlot[k].m_MoveTime = 0f;
		}
		// Keeps the background behind every other sprite of this manager.
		this.spriteManager.MoveToBack(this.m_Image);
		this.m_Phase = VillageBar.ePhase.eIn;
		this.m_Frame = 15f;
		this.m_FrameCount = 0f;
	}

	/// <summary>
	/// Removes the avatar grid and paging buttons and disables the map menu. It runs when the back
	/// button starts the fade-out; the bomb sprites stay until SpriteClear.
	/// </summary>
	public void PageClear()
	{
		for (int i = 0; i < TEX_MAX; i++)
		{
			this.m_Avatar[i].Remove();
			this.m_SpriteName[i].RemoveSprite(this.m_AvatarName[i]);
			this.spriteManager.RemoveSprite(this.m_AvatarFrame[i]);
			this.spriteManager.RemoveSprite(this.m_AvatarBG[i]);
		}
		this.m_RButton.Remove();
		this.m_LButton.Remove();
		GameSystem.Instance.GetUIMap().SetMenuEnabled(false);
	}

	/// <summary>
	/// Removes the bomb slot sprites and the info button after the fade-out has finished.
	/// </summary>
	public void SpriteClear()
	{
		for (int i = 0; i < this.BOMB_MAX; i++)
		{
			this.spriteManager.RemoveSprite(this.m_BombSlot[i].m_Slot);
			this.spriteManagerItem.RemoveSprite(this.m_BombSlot[i].m_Icon);
		}
		this.m_InfoButton.Remove();
	}

	// Update is called once per frame
	void Update()
	{
		GameSystem instance = GameSystem.Instance;
		// Either pause freezes the whole screen, including fades and input.
		if (instance.IsPaused(GameSystem.ePause.eUI))
		{
			return;
		}
		if (instance.IsPaused(GameSystem.ePause.eVillage))
		{
			return;
		}
		switch (this.m_Phase)
		{
		// On completion it clamps the counter so the final SetAlpha call gets exactly 1. It then
		// opens the welcome message with a close timer of 5 * Frame.GAME_FPS frames.
		case VillageBar.ePhase.eIn:
			this.m_FrameCount += Frame.delta;
			if (this.m_FrameCount >= this.m_Frame)
			{
				this.m_FrameCount = this.m_Frame;
				this.m_Phase = VillageBar.ePhase.eWellcome;
				this.m_Message.Open(GameMessage.Get(GameMessage.eID.eBar), TextAnchor.UpperLeft, MessageWindow.eButton.eClose, true);
				this.m_Message.SetCloseFrames(5 * Frame.GAME_FPS);
			}
			this.SetAlpha(this.m_FrameCount / this.m_Frame);
			break;
		case VillageBar.ePhase.eWellcome:
			if (!this.m_Message.IsOpen)
			{
				// The tutorial event starts only if it has never been completed. Either way, the
				// next phase waits for GameSystem's message window.
				if (!UserData.Instance.GetEventData().IsCompleted(GameEventInfo.eID.eTutorialBar))
				{
					GameSystem.Instance.StartEvent(GameEventInfo.eID.eTutorialBar);
				}
				this.m_Phase = VillageBar.ePhase.eTutrial;
			}
			break;
		case VillageBar.ePhase.eTutrial:
			// GetAvatar switches the phase to eCall, so this reveal and the first request happen
			// once.
			if (!instance.GetMessageWindow().IsOpen)
			{
				this.m_BackButton.alpha = 1f;
				this.GetAvatar();
				GameSystem.Instance.GetUIMap().SetMenuEnabled(true);
			}
			break;
		case VillageBar.ePhase.eCall:
			// Without a BBGreeObject the page holds placeholders. With m_PcMax 8, start 0 gives
			// min(8, 6) = 6 avatars and start 6 gives 2. A start at or past m_PcMax wraps to the
			// first page.
			if (this.m_BBGree == null)
			{
				if (this.m_PcMax == 0)
				{
					this.m_Message.Open(GameMessage.Get(GameMessage.eID.eBarSilence), TextAnchor.UpperLeft, MessageWindow.eButton.eClose, true);
					this.m_Message.SetCloseFrames(5 * Frame.GAME_FPS);
					// m_IsLoad is set just after this as well, but with m_AvatarMax at 0 the eMain
					// loader does nothing.
					this.m_AvatarMax = 0;
					this.m_Phase = VillageBar.ePhase.eMain;
				}
				else if (this.m_AvatarStart >= this.m_PcMax)
				{
					this.m_AvatarStart = 0;
					this.m_AvatarMax = this.m_PcMax - this.m_AvatarStart;
					this.m_AvatarMax = ((this.m_AvatarMax <= TEX_MAX) ? this.m_AvatarMax : TEX_MAX);
				}
				else
				{
					this.m_AvatarMax = this.m_PcMax - this.m_AvatarStart;
					this.m_AvatarMax = ((this.m_AvatarMax <= TEX_MAX) ? this.m_AvatarMax : TEX_MAX);
				}
				this.m_IsLoad = true;
				this.m_Phase = VillageBar.ePhase.eMain;
			}
			else if (this.m_BBGree.IsFriends())
			{
				this.m_AvatarMax = this.m_BBGree.GetFriendsTotal();
				this.m_IsNext = false;
				if (this.m_AvatarMax > TEX_MAX)
				{
					this.m_IsNext = true;
					this.m_AvatarMax = TEX_MAX;
				}
				if (this.m_AvatarMax > 0)
				{
					// Frames for the whole page appear at once, while the avatars fill in one by
					// one in eMain.
					this.AvatarFrames(this.m_AvatarMax);
					this.m_IsLoad = true;
					this.m_Phase = VillageBar.ePhase.eMain;
				}
				else if (this.m_AvatarStart == 0)
				{
					this.m_Message.Open(GameMessage.Get(GameMessage.eID.eBarSilence), TextAnchor.UpperLeft, MessageWindow.eButton.eClose, true);
					this.m_Message.SetCloseFrames(5 * Frame.GAME_FPS);
					this.m_Phase = VillageBar.ePhase.eMain;
				}
				else
				{
					this.m_AvatarStart = 0;
					this.GetAvatar();
				}
			}
			// Input stays live while waiting, so the back button can still leave the screen.
			if (!this.m_Message.IsOpen)
			{
				this.Controller();
			}
			break;
		case VillageBar.ePhase.eMain:
		{
			// Loads the page one avatar per step. TextureDraw starts index m_AvatarCount; the
			// thumbnail status then either completes it, skips it on failure, or keeps waiting
			// while it is eCall.
			if (this.m_AvatarCount < this.m_AvatarMax)
			{
				if (this.m_IsLoad)
				{
					this.TextureDraw();
				}
				if (this.m_BBGree != null)
				{
					if (this.m_BBGree.ThumbnailStatus() == BBGreeObject.eRequest.eDone)
					{
						this.ThumbnailDone();
					}
					else if (this.m_BBGree.ThumbnailStatus() != BBGreeObject.eRequest.eCall)
					{
						this.ThumbnailError();
					}
				}
			}
			// Loaded avatars rise from their starting 0.5 by Frame.delta / 10, so they reach full
			// opacity after about 5 units of Frame.delta.
			for (int i = 0; i < TEX_MAX; i++)
			{
				if (this.m_Avatar[i].enabled && this.m_Avatar[i].alpha < 1f)
				{
					float alpha = this.m_Avatar[i].alpha;
					alpha += Frame.delta / 10f;
					if (alpha > 1f)
					{
						alpha = 1f;
					}
					this.m_Avatar[i].alpha = alpha;
					this.m_AvatarFrame[i].alpha = alpha;
					this.m_AvatarBG[i].alpha = alpha;
					this.m_AvatarName[i].alpha = alpha;
				}
			}
			if (!this.m_Message.IsOpen)
			{
				this.Controller();
			}
			break;
		}
		case VillageBar.ePhase.eOut:
			// Fades out over m_Frame, then signals VillageController to tear down and removes the
			// remaining bomb and info sprites.
			this.m_FrameCount += Frame.delta;
			if (this.m_FrameCount < this.m_Frame)
			{
				this.SetAlpha(1f - this.m_FrameCount / this.m_Frame);
			}
			else
			{
				this.m_Vctrl.m_Comp = true;
				this.SpriteClear();
				this.m_Phase = VillageBar.ePhase.none;
			}
			break;
		}
		// Info button handling runs in eMain and eOut. A press opens the first page. Each Next
		// shows the following page, whose ID counts up from a fixed base, and the third page
		// offers Close and resets the counter.
		switch (this.m_Phase)
		{
		case VillageBar.ePhase.eMain:
		case VillageBar.ePhase.eOut:
			if (!this.m_Defocus)
			{
				if (this.m_InfoMsgCnt == 0)
				{
					this.m_InfoButton.Update();
					if (this.m_InfoButton.IsPush())
					{
						this.m_InfoMsgCnt = 1;
						this.m_Message.Open(GameMessage.Get(GameMessage.eID.eBarInfo), TextAnchor.UpperLeft, MessageWindow.eButton.eNext, false, 31, 8);
					}
				}
			}
			else if (this.m_Message.IsNext && this.m_InfoMsgCnt > 0)
			{
				GameMessage.eID id = (GameMessage.eID)(3000087 + this.m_InfoMsgCnt);
				this.m_Message.Next(GameMessage.Get(id), TextAnchor.UpperLeft, (this.m_InfoMsgCnt == 2) ? MessageWindow.eButton.eClose : MessageWindow.eButton.eNext, false);
				this.m_InfoMsgCnt++;
				if (this.m_InfoMsgCnt > 2)
				{
					this.m_InfoMsgCnt = 0;
				}
			}
			break;
		}
		// Grays the back and info buttons on entering a blocked state and restores them on leaving
		// it. The m_Defocus checks make each change happen once per transition.
		if ((this.m_Message.IsOpen || this.m_InfoMsgCnt > 0 || instance.GetMode() != GameSystem.eMode.eMode_Village) && !this.m_Defocus)
		{
			this.m_Defocus = true;
			this.m_BackButton.SetColor(Color.gray);
			this.m_InfoButton.SetColor(Color.gray);
		}
		else if (!this.m_Message.IsOpen && this.m_InfoMsgCnt == 0 && instance.GetMode() == GameSystem.eMode.eMode_Village && this.m_Defocus)
		{
			this.m_Defocus = false;
			this.m_BackButton.SetColor(Color.white);
			this.m_InfoButton.SetColor(Color.white);
		}
	}

	/// <summary>
	/// Handles input each frame while no message is open. Outside village mode it only hides the
	/// bomb icons; in village mode it handles avatar taps, the back button, paging and bomb icon
	/// motion.
	/// </summary>
	private void Controller()
	{
		GameSystem instance = GameSystem.Instance;
		GameSound instance2 = GameSound.Instance;
		if (instance.GetMode() != GameSystem.eMode.eMode_Village)
		{
			// m_IsGUI makes the hide, and the matching show below, happen once per mode change
			// rather than every frame.
			if (this.m_IsGUI)
			{
				for (int i = 0; i < this.BOMB_MAX; i++)
				{
					if (this.m_BombSlot[i].m_Level >= 0)
					{
						this.m_BombSlot[i].m_Icon.alpha = 0f;
					}
				}
				this.m_IsGUI = false;
			}
		}
		else
		{
			if (!this.m_IsGUI)
			{
				for (int j = 0; j < this.BOMB_MAX; j++)
				{
					if (this.m_BombSlot[j].m_Level >= 0)
					{
						this.m_BombSlot[j].m_Icon.alpha = 1f;
					}
				}
				this.m_IsGUI = true;
			}
			// Only the first m_AvatarMax buttons are checked, and only those already enabled by
			// the loader respond. A tap counts on release inside the button, and sliding out
			// cancels it.
			for (int k = 0; k < this.m_AvatarMax; k++)
			{
				if (this.m_Avatar[k].enabled)
				{
					UITouch.Status status = UITouch.Check(this.m_Avatar[k].rect);
					if (status == UITouch.Status.eDown)
					{
						this.m_Avatar[k].Down();
					}
					else if (this.m_Avatar[k].push && status == UITouch.Status.eUp)
					{
						this.m_Avatar[k].Up();
						this.AvatarPush(k);
						instance2.NoteOnDecide();
					}
					else if (this.m_Avatar[k].push && status == UITouch.Status.eOut)
					{
						this.m_Avatar[k].Up();
					}
				}
			}
			UITouch.Status status2 = UITouch.Check(this.m_BackButton.rect);
			if (status2 == UITouch.Status.eDown)
			{
				this.m_BackButton.Down();
			}
			else if (this.m_BackButton.push && status2 == UITouch.Status.eUp)
			{
				// Starts the 15-unit fade-out and removes the avatar grid at once. Returning skips
				// the rest of this frame's input, including the paging buttons just removed.
				this.m_BackButton.push = false;
				instance2.NoteOnCancel();
				if (this.m_BBGree != null)
				{
					this.m_Frame = 15f;
					this.m_FrameCount = 0f;
					this.PageClear();
					this.m_Phase = VillageBar.ePhase.eOut;
				}
				else
				{
					this.m_Frame = 15f;
					this.m_FrameCount = 0f;
					this.PageClear();
					this.m_Phase = VillageBar.ePhase.eOut;
				}
				this.m_BackButton.enabled = false;
				return;
			}
			if (this.m_BackButton.push && status2 == UITouch.Status.eOut)
			{
				this.m_BackButton.Up();
			}
			// The right button shows only when the last request returned more than a page.
			// Releasing it moves the page start forward by TEX_MAX and requests again.
			if (!this.m_IsNext)
			{
				this.m_RButton.enabled = false;
				this.m_RButton.alpha = 0f;
			}
			else
			{
				this.m_RButton.enabled = true;
				this.m_RButton.alpha = 1f;
				status2 = UITouch.Check(this.m_RButton.rect);
				if (status2 == UITouch.Status.eDown)
				{
					this.m_RButton.Down();
				}
				else if (this.m_RButton.push && status2 == UITouch.Status.eUp)
				{
					this.m_RButton.Up();
					this.m_AvatarStart += TEX_MAX;
					this.GetAvatar();
					instance2.NoteOnNext();
				}
				else if (this.m_RButton.push && status2 == UITouch.Status.eOut)
				{
					this.m_RButton.Up();
				}
			}
			// The left button shows only past the first page.
			if (this.m_AvatarStart == 0)
			{
				this.m_LButton.enabled = false;
				this.m_LButton.alpha = 0f;
			}
			else
			{
				this.m_LButton.enabled = true;
				this.m_LButton.alpha = 1f;
				status2 = UITouch.Check(this.m_LButton.rect);
				if (status2 == UITouch.Status.eDown)
				{
					this.m_LButton.Down();
				}
				else if (this.m_LButton.push && status2 == UITouch.Status.eUp)
				{
					this.m_LButton.Up();
					this.m_AvatarStart -= TEX_MAX;
					this.GetAvatar();
					instance2.NoteOnNext();
				}
				else if (this.m_LButton.push && status2 == UITouch.Status.eOut)
				{
					this.m_LButton.Up();
				}
			}
			this.BombMove();
		}
	}

	/// <summary>
	/// Animates each filled slot. It first fades the icon in by Frame.delta / 15 per step, and only
	/// when the icon is fully opaque does it slide it from m_Pos to m_TargetPos. With m_MoveTime 10
	/// and m_MoveCount 5 the icon sits halfway; once the count passes 10, the icon snaps to the
	/// target and the move ends.
	/// </summary>
	private void BombMove()
	{
		for (int i = 0; i < this.BOMB_MAX; i++)
		{
			if (this.m_BombSlot[i].m_Level >= 0)
			{
				if (this.m_BombSlot[i].m_Icon.alpha < 1f)
				{
					this.m_BombSlot[i].m_Icon.alpha += Frame.delta / 15f;
					if (this.m_BombSlot[i].m_Icon.alpha > 1f)
					{
						this.m_BombSlot[i].m_Icon.alpha = 1f;
					}
				}
				else if ((double)this.m_BombSlot[i].m_MoveTime > 0.0)
				{
					this.m_BombSlot[i].m_MoveCount += Frame.delta;
					if (this.m_BombSlot[i].m_MoveCount > this.m_BombSlot[i].m_MoveTime)
					{
						this.m_BombSlot[i].m_MoveTime = 0f;
						this.m_BombSlot[i].m_MoveCount = 0f;
						this.m_BombSlot[i].m_Icon.clientTransform.position = this.m_BombSlot[i].m_TargetPos;
						this.m_BombSlot[i].m_Icon.Transform();
					}
					else
					{
						this.m_BombSlot[i].m_Icon.clientTransform.position = this.m_BombSlot[i].m_Pos + (this.m_BombSlot[i].m_TargetPos - this.m_BombSlot[i].m_Pos) * (this.m_BombSlot[i].m_MoveCount / this.m_BombSlot[i].m_MoveTime);
						this.m_BombSlot[i].m_Icon.Transform();
					}
				}
			}
		}
	}

	/// <summary>
	/// Hides every avatar, resets the loader and hands over to eCall, which reads the answer.
	/// Without a BBGreeObject no request is made, and eCall builds placeholders instead.
	/// </summary>
	private void GetAvatar()
	{
		if (this.m_BBGree != null)
		{
			this.m_BBGree.GetFriends(this.m_AvatarStart + 1, 7);
		}
		for (int i = 0; i < TEX_MAX; i++)
		{
			this.m_Avatar[i].enabled = false;
			this.m_Avatar[i].alpha = 0f;
			this.m_AvatarFrame[i].alpha = 0f;
			this.m_AvatarBG[i].alpha = 0f;
			this.m_AvatarName[i].alpha = 0f;
		}
		this.m_AvatarMax = 0;
		this.m_AvatarCount = 0;
		this.m_Phase = VillageBar.ePhase.eCall;
	}

	private void AvatarFrames(int num)
	{
		for (int i = 0; i < num; i++)
		{
			this.m_AvatarFrame[i].alpha = 1f;
		}
	}

	/// <summary>
	/// Finds the lowest empty slot from 1 upward; eBombSlot.eMine stays as the marker when none is
	/// free. A full set of slots, or a filled slot that already holds this friend's ID, rejects the
	/// tap with a message; otherwise SetBombSlot fills the slot.
	/// </summary>
	private void AvatarPush(int n)
	{
		this.m_AvatarSelect = n;
		BombData.eBombSlot eBombSlot = BombData.eBombSlot.eMine;
		for (int i = 1; i < this.BOMB_MAX; i++)
		{
			if (this.m_BombSlot[i].m_Level < 0)
			{
				this.m_SlotNum = i;
				eBombSlot = (BombData.eBombSlot)i;
				break;
			}
		}
		if (eBombSlot == BombData.eBombSlot.eMine)
		{
			this.m_Message.Open(GameMessage.Get(GameMessage.eID.eBombFull), TextAnchor.UpperLeft, MessageWindow.eButton.eClose, true);
			this.m_Message.SetCloseFrames(5 * Frame.GAME_FPS);
		}
		else
		{
			for (int j = 1; j < this.BOMB_MAX; j++)
			{
				// The duplicate check needs a BBGreeObject; without one, every tap that finds a
				// free slot fills it.
				if (this.m_BombSlot[j].m_Level >= 0 && this.m_BBGree != null && this.m_BombData.GetUserID((BombData.eBombSlot)j).CompareTo(this.m_BBGree.GetFriendID(this.m_AvatarSelect)) == 0)
				{
					this.m_Message.Open(GameMessage.Get(GameMessage.eID.eBombNotSet), TextAnchor.UpperLeft, MessageWindow.eButton.eClose, true);
					this.m_Message.SetCloseFrames(5 * Frame.GAME_FPS);
					return;
				}
			}
			// These are cleared first so that a tap without a BBGreeObject stores an empty ID and
			// name rather than the previous friend's.
			this.m_FriendID = string.Empty;
			this.m_FriendName = string.Empty;
			if (this.m_BBGree != null)
			{
				this.m_FriendID = this.m_BBGree.GetFriendID(this.m_AvatarSelect);
				this.m_FriendName = this.m_BBGree.GetFriendName(this.m_AvatarSelect);
				this.SetBombSlot();
			}
			else
			{
				this.SetBombSlot();
			}
		}
	}

	/// <summary>
	/// Stores a level-0 bomb with item 15 and the selected friend in slot m_SlotNum. It then places
	/// the icon at the tapped avatar, where BombMove fades it in before sliding it over 10 units.
	/// For example, avatar 4 starts the icon at (0, -72), and slot 1 ends it at (-48, -136).
	/// </summary>
	private void SetBombSlot()
	{
		BombData.eBombSlot slot = (BombData.eBombSlot)this.m_SlotNum;
		int num = 0;
		int itemID = 15;
		this.m_BombData.SetBomb(slot, num, itemID, this.m_FriendID, this.m_FriendName);
		this.m_BombSlot[this.m_SlotNum].m_Level = num;
		Vector3 position = new Vector3(-AVATAR_XSPACE + this.m_AvatarSelect % AVATAR_COL * AVATAR_XSPACE, 8 - this.m_AvatarSelect / AVATAR_COL * AVATAR_YSPACE, 0f);
		this.m_BombSlot[this.m_SlotNum].m_Icon.clientTransform.position = position;
		this.m_BombSlot[this.m_SlotNum].m_Pos = position;
		this.m_BombSlot[this.m_SlotNum].m_Icon.Transform();
		this.m_BombSlot[this.m_SlotNum].m_MoveTime = 10f;
		this.m_BombSlot[this.m_SlotNum].m_MoveCount = 0f;
	}

	/// <summary>
	/// With a BBGreeObject, it requests the thumbnail and has the plugin draw the friend's name
	/// into this index's name texture. It then clears m_IsLoad so that eMain polls the thumbnail,
	/// and the count advances in ThumbnailDone or ThumbnailError. Without a BBGreeObject, the
	/// avatar appears at once as a half-transparent placeholder and the count advances here.
	/// </summary>
	private void TextureDraw()
	{
		if (this.m_BBGree != null)
		{
			this.m_BBGree.LoadThumnail(this.m_AvatarCount);
			string friendName = this.m_BBGree.GetFriendName(this.m_AvatarCount);
			int nameWidth = this.m_PluginInstance.GetNameWidth(friendName);
			Debug.Log("Name width=" + nameWidth);
			int nativeTextureID = this.m_SpriteName[this.m_AvatarCount].renderer.material.mainTexture.GetNativeTextureID();
			this.m_PluginInstance.GetNameImage(friendName, nativeTextureID);
			this.m_AvatarName[this.m_AvatarCount].lowerLeftUV = this.m_SpriteName[this.m_AvatarCount].PixelCoordToUVCoord(0, 0);
			// Maps nameWidth pixels of the texture; the negative height flips the image
			// vertically.
			this.m_AvatarName[this.m_AvatarCount].uvDimensions = this.m_SpriteName[this.m_AvatarCount].PixelSpaceToUVSpace(nameWidth, -16);
			this.m_AvatarName[this.m_AvatarCount].clientTransform.position = new Vector3(-AVATAR_XSPACE + this.m_AvatarCount % AVATAR_COL * AVATAR_XSPACE, 8 - this.m_AvatarCount / AVATAR_COL * AVATAR_YSPACE - 38, -0.6f);
			// A name wider than 124 is fitted into a 124-wide box, while the UVs above still cover
			// its full width.
			if (nameWidth > 124)
			{
				nameWidth = 124;
			}
			this.m_AvatarName[this.m_AvatarCount].SetSizeXY((float)nameWidth, 16f);
			this.m_AvatarBG[this.m_AvatarCount].clientTransform.position = new Vector3(-AVATAR_XSPACE + this.m_AvatarCount % AVATAR_COL * AVATAR_XSPACE, 8 - this.m_AvatarCount / AVATAR_COL * AVATAR_YSPACE - 36, 0f);
			this.m_AvatarBG[this.m_AvatarCount].SetSizeXY((float)nameWidth, 16f);
			this.m_IsLoad = false;
		}
		else
		{
			UIButton uIButton = this.m_Avatar[this.m_AvatarCount];
			float alpha = 0.5f;
			this.m_AvatarBG[this.m_AvatarCount].alpha = alpha;
			float alpha2 = alpha;
			this.m_AvatarName[this.m_AvatarCount].alpha = alpha2;
			float alpha3 = alpha2;
			this.m_AvatarFrame[this.m_AvatarCount].alpha = alpha3;
			uIButton.alpha = alpha3;
			this.m_Avatar[this.m_AvatarCount].enabled = true;
			this.m_IsLoad = true;
			this.m_AvatarCount++;
		}
	}

	/// <summary>
	/// Puts the loaded thumbnail on this avatar's own renderer and flips it through the negative V
	/// extent. It shows the avatar at half opacity for the fade in eMain and moves on to the next
	/// index.
	/// </summary>
	private void ThumbnailDone()
	{
		Texture mainTexture = this.m_BBGree.GetThumbnail();
		this.m_SpriteAvatar[this.m_AvatarCount].renderer.material.mainTexture = mainTexture;
		this.m_Avatar[this.m_AvatarCount].uvDimensions(new Vector2(1f, -1f));
		UIButton uIButton = this.m_Avatar[this.m_AvatarCount];
		float alpha = 0.5f;
		this.m_AvatarBG[this.m_AvatarCount].alpha = alpha;
		float alpha2 = alpha;
		this.m_AvatarName[this.m_AvatarCount].alpha = alpha2;
		uIButton.alpha = alpha2;
		this.m_Avatar[this.m_AvatarCount].enabled = true;
		this.m_IsLoad = true;
		this.m_AvatarCount++;
	}

	/// <summary>
	/// Skips a failed avatar, which stays disabled and hidden, and continues loading with the next
	/// index.
	/// </summary>
	private void ThumbnailError()
	{
		this.m_IsLoad = true;
		this.m_AvatarCount++;
	}

	/// <summary>
	/// Applies the fade level to the screen's fixed parts; icons of empty slots stay hidden.
	/// </summary>
	private void SetAlpha(float alpha)
	{
		this.m_Image.alpha = alpha;
		this.m_Title.alpha = alpha;
		this.m_BackButton.alpha = alpha;
		for (int i = 0; i < this.BOMB_MAX; i++)
		{
			this.m_BombSlot[i].m_Slot.alpha = alpha;
			if (this.m_BombSlot[i].m_Level >= 0)
			{
				this.m_BombSlot[i].m_Icon.alpha = alpha;
			}
		}
		this.m_InfoButton.alpha = alpha;
	}
}
