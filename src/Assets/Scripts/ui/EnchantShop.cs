/*
 * Runs a photo-to-item screen. The plugin lists photos in pages of up to ten, each slot's texture
 * is filled through its native texture ID, and tapping a photo offers to turn it into an enchant
 * item. Controller is called once per frame and advances m_Phase. After a yes, the path is either
 * payment polling (when m_BBGree exists) or a direct grant, then a timed meter, a result message
 * with the item icon, and a return to the grid. The item is picked from the average colour of the
 * chosen photo. Start must run before PageStart, and PageClear removes what PageStart built.
 */
using UnityEngine;

public class EnchantShop : MonoBehaviour
{
	public enum ePhase
	{
		ePreparation,	// 準備
		ePhotoLoad,		// 写真ロード
		eStart,			// ゲーム開始
		ePhoto,			// 写真選択中
		ePayment,		// 決裁中
		eCancel,		// やりなおし
		eAnalyze,		// 解析中
		eAnalyzeWait,	// 解析待ち
		/// <summary>
		/// Entered when the item data refuses another enchant; it waits for the message to close,
		/// then returns to eStart.
		/// </summary>
		eMaxEnchant,
		eEnd,			// 終了
	}
	//----------------------------------------------------
	private const int TEX_MAX = 10;
	/// <summary>
	/// Edge in pixels of each square photo texture; it is also the photo button size and the area
	/// GetAveColor averages.
	/// </summary>
	private const int PHOTO_SIZE = 64;
	//----------------------------------------------------
	private ePhase m_Phase;
	private BBUnityPlugin m_PluginInstance;
	private MessageWindow m_Message;
	private UIButton []m_Photo;
	private Sprite []m_PhotoFrame;
	private UIButton m_RButton;
	private UIButton m_LButton;
	private UIButton m_InfoButton;
	private SpriteManager spriteManager;
	private SpriteManager []m_SpriteEnchant;
	private SpriteManager spriteManagerItem;
	private BBGreeObject m_BBGree;
	/// <summary>
	/// Photos on the current page, clamped to TEX_MAX by SetPhoto.
	/// </summary>
	private int m_PhotoMax;
	/// <summary>
	/// How many slots TextureDraw has filled so far; it grows by one per frame until it reaches
	/// m_PhotoMax.
	/// </summary>
	private int m_PhotoCount;
	/// <summary>
	/// Index of the first photo on the page; the arrow buttons step it by TEX_MAX.
	/// </summary>
	private int m_PhotoStart;
	/// <summary>
	/// Slot chosen by PhotoPush; PhotoAlpha and GetAveColor read it.
	/// </summary>
	private int m_PhotoSelect;
	private float m_LoopMax = 30.0f;	// 解析にかける時間
	private float m_AnaCount;			// 解析カウンター
	private bool m_IsAnalyzing;
	private Color m_Color;
	private Sprite m_Meter;
	private Sprite []m_MeterFrame;
	private Sprite m_ItemIcon;
	private GameItem.eID m_ItemID;
	/// <summary>
	/// Page of the three-page info message being shown; 0 means the chain is not running.
	/// </summary>
	private int m_InfoMsgCnt;
	/// <summary>
	/// True when the plugin reported more than TEX_MAX photos, which makes the right arrow visible.
	/// </summary>
	private bool m_IsNext;
	/// <summary>
	/// True while a message, the info chain or a non-village mode greys the info button and blocks
	/// its input.
	/// </summary>
	private bool m_Defocus;
	private SndPlayer m_EncCompSE;
	//----------------------------------------------------
	void Start()
	{
		m_PluginInstance = BBUnityPlugin.Instance;
		spriteManager = GameObject.Find("/VillageController/SpriteManagerIn").GetComponent<SpriteManager>();
		spriteManagerItem = GameObject.Find("/GameCommon/FieldUI/SpriteManager").GetComponent<SpriteManager>();
		m_Message = GameObject.Find("MessageWindow").GetComponent<MessageWindow>();
		m_BBGree = BBGreeObject.Instance;
		m_EncCompSE	=	GameObject.Find("VillageController/SE/enc_comp").GetComponent<SndPlayer>();
		// These arrays must exist before PageStart fills them.
		m_MeterFrame = new Sprite[3];
		m_Photo = new UIButton[TEX_MAX];
		m_PhotoFrame = new Sprite[TEX_MAX];
	}
	//----------------------------------------------------
	public void	 PageStart()
	{
		// Slot 0 reuses the scene's SpriteManagerEnchant and slots 1 to 9 are clones of it, so
		// each photo gets its own material and its own 64x64 texture.
		m_SpriteEnchant = new SpriteManager[TEX_MAX];
		GameObject Sprite = GameObject.Find("/VillageController/SpriteManagerEnchant");
			
		//----
		for(int i=0;i<TEX_MAX;i++){
			Texture2D tx = new Texture2D(PHOTO_SIZE,PHOTO_SIZE,TextureFormat.ARGB32,false);
			if(i==0){
				m_SpriteEnchant[i] = Sprite.GetComponent<SpriteManager>();
			}else{
				GameObject sprite = (GameObject)Instantiate(Sprite, new Vector3(0.0f, 0.0f, 0.6f), Quaternion.identity);  
				sprite.transform.parent	=	this.transform.parent;
				m_SpriteEnchant[i] = sprite.GetComponent<SpriteManager>();
			}
			//--material ok.
			m_SpriteEnchant[i].material.mainTexture	= 	m_SpriteEnchant[i].renderer.material.mainTexture = tx;
		
		}
		//----
		for(int i=0;i<TEX_MAX;i++)
		{
			// Grid position is column i%5 and row i/5, 80 units apart; slot 7 lands at (-160+2*80,
			// 8-80) = (0, -72). PhotoBack repeats this formula.
			Vector3 ptPos = new Vector3(-160+(i%5)*80, 8-(i/5)*80, 0.0f);
			m_PhotoFrame[i] = spriteManager.AddSpriteBB( base.gameObject, 74.0f, 74.0f, 368,98,74,74);
			m_PhotoFrame[i].clientTransform.position = ptPos;
			m_PhotoFrame[i].Transform();
			
			m_Photo[i] = new UIButton(m_SpriteEnchant[i] , this.gameObject, PHOTO_SIZE, PHOTO_SIZE, 0, 0);
			m_Photo[i].position = ptPos;
		}
		// Both arrows start hidden and disabled. PhotoSelect shows the right arrow only when a
		// next page exists, and the left arrow only when m_PhotoStart is above zero.
		m_RButton = new UIButton(spriteManager, this.gameObject, 40, 48, 208, 112);
		m_RButton.ActiveUV(248, 112);
		m_RButton.position = new Vector3(220.0f, -32.0f, 0.0f);
		m_RButton.enabled = false;
		m_RButton.alpha = 0.0f;
		m_LButton = new UIButton(spriteManager, this.gameObject, 40, 48, 288, 112);
		m_LButton.ActiveUV(328, 112);
		m_LButton.position = new Vector3(-220.0f, -32.0f, 0.0f);
		m_LButton.enabled = false;
		m_LButton.alpha = 0.0f;

		// The meter frame is two 8-wide end caps at x ±102 around a 196-wide middle, framing the
		// -100 to 100 span that SetMeter fills.
		m_MeterFrame[0] = this.spriteManager.AddSpriteBB( this.gameObject , 8.0f, 16.0f , 144,112, 8,16);
		m_MeterFrame[0].clientTransform.position = new Vector3(-102.0f, -50.0f, 0.0f);
		m_MeterFrame[0].Transform();
		
		m_MeterFrame[1] = this.spriteManager.AddSpriteBB( this.gameObject , 196.0f, 16.0f , 150,112, 2,16);
		m_MeterFrame[1].clientTransform.position = new Vector3(0.0f, -50.0f, 0.0f);
		m_MeterFrame[1].Transform();
		
		m_MeterFrame[2] = this.spriteManager.AddSpriteBB( this.gameObject , 8.0f, 16.0f , 152,112, 8,16);
		m_MeterFrame[2].clientTransform.position = new Vector3(102.0f, -50.0f, 0.0f);
		m_MeterFrame[2].Transform();
		
		m_Meter = this.spriteManager.AddSpriteBB( this.gameObject , 1.0f, 8.0f , 147,130, 2,8);
		this.HideMeter();

		// The icon comes from the field UI sheet and stays invisible until eAnalyze sets its UV to
		// the won item.
		m_ItemIcon = this.spriteManagerItem.AddSpriteBB(this.gameObject, 48.0f, 48.0f, 0, 256, 48, 48);
		m_ItemIcon.clientTransform.position = new Vector3(0.0f, 32.0f, 0.0f);
		m_ItemIcon.Transform();
		m_ItemIcon.alpha = 0.0f;
		
		m_InfoButton = new UIButton(spriteManager, this.gameObject, 94, 28, 90, 161);
		m_InfoButton.position = new Vector3(0.0f, 80.0f, 0.0f);
		m_InfoButton.ActiveUV(184, 161);
		//-----------------------
		this.PhotoClear();
		this.m_PhotoStart = 0;
		this.m_Phase = ePhase.ePreparation;
	}
	//----------------------------------------------------
	public void	PhotoPreparation()
	{
		// SetPhoto sets eStart itself. An empty list replaces that with eEnd, leaving only the
		// no-photo message and a greyed info button.
		this.SetPhoto();
		if (this.m_PhotoMax<=0)
		{
			this.m_Message.Open(GameMessage.Get(GameMessage.eID.eNoPhoto), TextAnchor.UpperLeft, MessageWindow.eButton.eClose, true);
			m_Phase = ePhase.eEnd;
			this.m_InfoButton.SetColor(Color.gray);
		}
		else
		{
			m_Phase = ePhase.eStart;
		}
	}
	//----------------------------------------------------
	public void	SetPhoto()
	{
		// A result of zero or less on a later page wraps back to the first page; on the first page
		// the count stays 0.
		this.m_PhotoMax = m_PluginInstance.GetPhotoList(11, this.m_PhotoStart);
		if (this.m_PhotoMax<=0)
		{
			if (this.m_PhotoStart==0)
			{
				this.m_PhotoMax = 0;
			}
			else
			{
				this.m_PhotoStart = 0;
				this.m_PhotoMax = m_PluginInstance.GetPhotoList(11, this.m_PhotoStart);
			}
		}
		
		this.m_IsNext = false;
		// A count above TEX_MAX only marks that another page exists; the page itself shows at most
		// ten.
		if (this.m_PhotoMax>TEX_MAX)
		{
			this.m_IsNext = true;
			this.m_PhotoMax = TEX_MAX;
		}

		this.m_Phase = ePhase.eStart;
		Debug.Log("Photo Max:"+this.m_PhotoMax);
	}
	//----------------------------------------------------
	private void PhotoClear()
	{
		// Hides every slot and resets the load counter, so eStart reloads textures one slot per
		// frame from index 0.
		for(int i=0; i<TEX_MAX; i++)
		{
			this.m_Photo[i].enabled = false;
			this.m_Photo[i].alpha = 0.0f;
			this.m_PhotoFrame[i].alpha = 0.0f;
		}
		this.m_IsAnalyzing = false;
		this.m_PhotoCount = 0;
	}
	//----------------------------------------------------
	public void PageClear()
	{
		// Undoes PageStart: removes the buttons and sprites, then tells the plugin to drop its
		// photos.
		for (int i=0; i<TEX_MAX; i++)
		{
			if (this.m_Photo[i] != null)
			{
				this.m_Photo[i].Remove();
			}
			this.m_Photo[i] = null;
			this.spriteManager.RemoveSprite(this.m_PhotoFrame[i]);
		}
		for(int i=0; i<3; i++)
		{
			this.spriteManager.RemoveSprite(this.m_MeterFrame[i]);
		}
		this.spriteManager.RemoveSprite(this.m_Meter);
		this.spriteManagerItem.RemoveSprite(this.m_ItemIcon);
		this.m_RButton.Remove();
		this.m_LButton.Remove();
		this.m_InfoButton.Remove();
		
		this.m_PluginInstance.PhotoRemove();
	}
	//----------------------------------------------------
	public void Controller()
	{
		// The first switch advances m_Phase, the second handles the info button in eStart and
		// eEnd, and the last block sets the defocus state from this frame's message and mode.
		GameSystem system = GameSystem.Instance;
		switch (m_Phase)
		{
			case ePhase.ePreparation:
				PhotoPreparation();
				break;
			case ePhase.ePhotoLoad:
				this.SetPhoto();
				break;
			case ePhase.eStart:
				// 画像ロード
				if (m_PhotoCount < m_PhotoMax)
				{
					// One slot is filled per call, so a full page of ten takes ten frames to
					// appear.
					TextureDraw();
				}
				// ロード完了後Alpha変更
				for (int i=0; i<TEX_MAX; i++)
				{
					// Newly enabled slots fade in together with their frames. Alpha rises by
					// Frame.delta/10 per frame and reaches 1 once the deltas add up to 10.
					if (this.m_Photo[i].enabled==true && this.m_Photo[i].alpha < 1.0f)
					{
						float alpha = this.m_Photo[i].alpha;
						alpha += Frame.delta / 10.0f;
						if (alpha > 1.0f)
						{
							alpha = 1.0f;
						}
						this.m_PhotoFrame[i].alpha = this.m_Photo[i].alpha = alpha;
					}
				}
				this.PhotoSelect();
				break;
			case ePhase.ePhoto:
				this.PhotoAlpha();
				// Waits for the yes/no message opened by PhotoPush to close before acting on its
				// result.
				if (this.m_Message.IsOpen == false)
				{
					if (this.m_Message.Result == MessageWindow.eSelect.eYes)
					{
						// With m_BBGree present, the item is granted only after payment; otherwise
						// it is granted at once, using the same steps as PaymentDone.
						if (this.m_BBGree != null)
						{
							this.PaymentScreen();
							m_Phase = ePhase.ePayment;
						}
						else
						{
							// The grant is saved before the meter starts, so the item is already
							// owned while the analysis is shown.
							ItemData itemData = UserData.Instance.GetItemData();
							m_Color = GetAveColor();
							this.m_ItemID = itemData.GetEnchantItem(m_Color);
							itemData.AddItem(this.m_ItemID);
							GameSave gameSave = GameSystem.Instance.GetGameSave();
							if (gameSave != null)
							{
								gameSave.Save();
							}
							// This first call starts the meter; eAnalyze then keeps calling it
							// until it returns true.
							this.PhotoAnalyze();
							m_Phase = ePhase.eAnalyze;
						}
					}
					else
					{
						// Any result other than yes shows the cancel message.
						PaymentCancel();
						m_Phase = ePhase.eCancel;
					}
				}
				break;
			case ePhase.ePayment:
				// 決済の完了を待つ
				if (this.m_BBGree != null)
				{
					// Polls each frame: eDone grants the item, eOpen keeps waiting, and every
					// other status is treated as a cancel.
					if (this.m_BBGree.PaymentStatus() == BBGreeObject.ePayment.eDone)
					{
						PaymentDone();
					}
					else
					if (this.m_BBGree.PaymentStatus() != BBGreeObject.ePayment.eOpen)
					{
						PaymentCancel();
					}
				}
				break;
			case ePhase.eCancel:
				if (this.m_Message.IsOpen == false)
				{
					// Once the cancel message closes, the grid is restored and the current page
					// reloaded.
					this.PhotoBack();
					m_Phase = ePhase.eStart;
				}
				break;
			case ePhase.eAnalyze:
				if (this.PhotoAnalyze())
				{
					// The message joins the intro line, the item name and a suffix. The icon UV is
					// taken from a sheet ten icons wide, in 48-pixel cells starting at y 256.
					GameItem.ItemInfo itemInfo = GameItem.GetItemInfo(this.m_ItemID);
					string text = GameMessage.Get(GameMessage.eID.eGetEnchantItem) + "\n" + GameMessage.Get(itemInfo.m_NameID) + GameMessage.Get(GameMessage.eID.eGetItem) ;
					this.m_Message.Open(text, TextAnchor.UpperCenter, MessageWindow.eButton.eClose, false, new Vector2(0.0f, -60.0f));

					// Example: icon 23 gives column 3 and row 2, so the pixel is (144, 352).
					int tx	= itemInfo.m_IconID % TEX_MAX;
					int ty	= itemInfo.m_IconID / TEX_MAX;
					this.m_ItemIcon.lowerLeftUV = this.spriteManagerItem.PixelCoordToUVCoord(tx*48, 256+(ty*48));
					this.m_ItemIcon.alpha = 1.0f;
					this.m_Phase = ePhase.eAnalyzeWait;
					NoteOnEncComp();
				}
				break;
			case ePhase.eAnalyzeWait:
				// After the result message closes, the meter and icon are hidden and the grid and
				// menu come back.
				if(this.m_Message.IsOpen == false)
				{
					this.HideMeter();
					this.PhotoBack();
					GameSystem.Instance.GetUIMap().SetMenuEnabled(true);
					this.m_ItemIcon.alpha = 0.0f;
					m_Phase = ePhase.eStart;
				}
				break;
			case ePhase.eMaxEnchant:
				if (this.m_Message.IsOpen == false)
				{
					m_Phase = ePhase.eStart;
				}
				break;
			case ePhase.eEnd:
				break;
		}
		
		switch (m_Phase)
		{
		// The info button is polled only when nothing is defocusing it and no info chain is
		// running.
		case ePhase.eStart:
		case ePhase.eEnd:
			if (m_Defocus==false)
			{
				if (this.m_InfoMsgCnt==0)
				{
					this.m_InfoButton.Update();
					if (this.m_InfoButton.IsPush())
					{
						this.m_InfoMsgCnt = 1;
						this.m_Message.Open(GameMessage.Get(GameMessage.eID.eEnchantInfo0), TextAnchor.UpperLeft, MessageWindow.eButton.eNext, false, 31, 8);
					}
				}
			}
			else
			{
				// While defocused, each Next press advances the chain: count 1 shows eEnchantInfo1
				// with Next, count 2 shows eEnchantInfo2 with Close, and the count then wraps to
				// 0. This relies on those ids following eEnchantInfo0 in the enum.
				if (this.m_Message.IsNext==true && this.m_InfoMsgCnt>0)
				{
					this.m_Message.Next(GameMessage.Get((GameMessage.eID)((int)GameMessage.eID.eEnchantInfo0+this.m_InfoMsgCnt)), TextAnchor.UpperLeft, this.m_InfoMsgCnt==2?MessageWindow.eButton.eClose:MessageWindow.eButton.eNext, false);
					this.m_InfoMsgCnt++;
					if (this.m_InfoMsgCnt>2)
						this.m_InfoMsgCnt = 0;
				}
			}
			break;
		}

		// Defocus is recomputed after both switches, so a message opened this frame greys the info
		// button by the end of the same call. The colour changes only on a transition.
		if (this.m_Message.IsOpen || this.m_InfoMsgCnt>0 || system.GetMode()!=GameSystem.eMode.eMode_Village)
		{
			if (this.m_Defocus==false)
			{
                this.m_Defocus = true;
				this.m_InfoButton.SetColor(Color.gray);
			}
		}
		else
		if (!this.m_Message.IsOpen && this.m_InfoMsgCnt==0 && system.GetMode()==GameSystem.eMode.eMode_Village && this.m_Defocus)
		{
			this.m_Defocus = false;
			this.m_InfoButton.SetColor(Color.white);
		}

	}
	//----------------------------------------------------
	private void PhotoSelect()
	{
		// Input is ignored while any message is open or the game is not in village mode.
		GameSystem system = GameSystem.Instance;
		if (this.m_Message.IsOpen || system.GetMode()!=GameSystem.eMode.eMode_Village)
		{
			return;
		}
		
		var gameSound = GameSound.Instance;
		UITouch.Status status;
		// A tap counts only if the press began inside the button (Down sets push) and the release
		// is inside it too; releasing outside just clears the press.
		for (int i = 0; i < m_PhotoMax; i++)
		{
			if(this.m_Photo[i].enabled == false)
			{
				continue;
			}
			
			status = UITouch.Check(this.m_Photo[i].rect);
			if (status == UITouch.Status.eDown)
			{
				this.m_Photo[i].Down();
			}
			else if (this.m_Photo[i].push == true && status == UITouch.Status.eUp)
			{
				this.m_Photo[i].Up();
				this.PhotoPush(i);
				gameSound.NoteOnDecide();
			}
			else if (this.m_Photo[i].push == true && status == UITouch.Status.eOut)
			{
				this.m_Photo[i].Up();
			}
		} // end for
		
		// 右
		if (!this.m_IsNext)
		{
			this.m_RButton.enabled = false;
			this.m_RButton.alpha = 0.0f;
		}
		else
		{
			this.m_RButton.enabled = true;
			this.m_RButton.alpha = 1.0f;
			status = UITouch.Check(this.m_RButton.rect);
			if (status == UITouch.Status.eDown)
			{
				this.m_RButton.Down();
			}
			else if (this.m_RButton.push == true && status == UITouch.Status.eUp)
			{
				this.m_RButton.Up();
				// The right arrow pages forward by ten; SetPhoto wraps to the first page if the
				// new start has no photos.
				this.m_PhotoStart += TEX_MAX;
				gameSound.NoteOnNext();
				this.PhotoClear();
				this.SetPhoto();
			}
			else if (this.m_RButton.push == true && status == UITouch.Status.eOut)
			{
				this.m_RButton.Up();
			}
		}
		
		// 左
		if (this.m_PhotoStart == 0)
		{
			this.m_LButton.enabled = false;
			this.m_LButton.alpha = 0.0f;
		}
		else
		{
			this.m_LButton.enabled = true;
			this.m_LButton.alpha = 1.0f;
			status = UITouch.Check(this.m_LButton.rect);
			if (status == UITouch.Status.eDown)
			{
				this.m_LButton.Down();
			}
			else if (this.m_LButton.push == true && status == UITouch.Status.eUp)
			{
				this.m_LButton.Up();
				// The left arrow appears only when m_PhotoStart is above zero, so stepping back
				// stops at the first page.
				this.m_PhotoStart -= TEX_MAX;
				gameSound.NoteOnNext();
				this.PhotoClear();
				this.SetPhoto();
			}
			else if (this.m_LButton.push == true && status == UITouch.Status.eOut)
			{
				this.m_LButton.Up();
			}
		}
	}
	//----------------------------------------------------
	private void PhotoAlpha()
	{
		// While the yes/no message is up, the selected slot fades in at its centre position and
		// the other loaded slots fade out, at the same Frame.delta/10 rate.
		for (int i=0;i<this.m_PhotoCount;i++)
		{
			if (i == this.m_PhotoSelect && this.m_Photo[i].alpha<1.0f)
			{
				float alpha = this.m_Photo[i].alpha;
				alpha += Frame.delta / 10.0f;
				if (alpha>1.0f)
				{
					alpha = 1.0f;
				}
				this.m_Photo[i].alpha = alpha;
				this.m_PhotoFrame[i].alpha = alpha;
			}
			if (i != this.m_PhotoSelect && this.m_Photo[i].alpha>0.0f)
			{
				float alpha = this.m_Photo[i].alpha;
				alpha -= Frame.delta / 10.0f;
				if (alpha<=0.0f)
				{
					alpha = 0.0f;
				}
				this.m_Photo[i].alpha = alpha;
				this.m_PhotoFrame[i].alpha = alpha;
			}
		}
	}
	//----------------------------------------------------
	private Color GetAveColor()
	{
		// Blits the photo through a temporary render texture and reads it back with ReadPixels, so
		// GetPixel sees what the plugin wrote to the GPU texture. The previous active target is
		// restored before the temporary one is released.
		Texture2D tex2d = (Texture2D)this.m_SpriteEnchant[m_PhotoSelect].material.mainTexture;
		RenderTexture rt = RenderTexture.GetTemporary(PHOTO_SIZE, PHOTO_SIZE);
		Graphics.Blit(tex2d, rt);
		RenderTexture prevRT = RenderTexture.active;
		RenderTexture.active = rt;
		tex2d.ReadPixels(new Rect(0, 0, PHOTO_SIZE, PHOTO_SIZE), 0, 0);
		RenderTexture.active = prevRT;
		RenderTexture.ReleaseTemporary(rt);
		// Sums all 64*64 = 4096 pixels and divides by 4096, giving the mean RGBA that
		// GetEnchantItem maps to an item.
		int cnt = PHOTO_SIZE*PHOTO_SIZE;
		Color col = new Color(0.0f, 0.0f, 0.0f, 0.0f);
		for(int y=0; y<PHOTO_SIZE; y++)
		{
			for(int x=0; x<PHOTO_SIZE; x++)
			{
				Color pix = tex2d.GetPixel(x, y);
				col += pix;
			}
		}
		Debug.Log(col/(float)cnt);
		return col/(float)cnt;
	}
	//----------------------------------------------------
	private void PaymentScreen()
	{
		// Opens the payment request through m_BBGree; the ePayment phase then polls its status.
		if (this.m_BBGree != null)
		{
			this.m_BBGree.Payment("HS" + 1000300.ToString() + "EC", GameMessage.Get(GameMessage.eID.eEnchantService), 100,1,this.m_BBGree.GetDomain() +"img/icon20.gif" , GameMessage.Get(GameMessage.eID.eEnchantServiceDesc), "Enchant Shop");
		}
	}
	//----------------------------------------------------
	private void PaymentDone()
	{
		// Runs when the payment reports eDone: grants the item picked from the photo's average
		// colour, saves, and starts the meter.
		ItemData itemData = UserData.Instance.GetItemData();
		m_Color = GetAveColor();
		this.m_ItemID = itemData.GetEnchantItem(m_Color);
		itemData.AddItem(this.m_ItemID);
		GameSave gameSave = GameSystem.Instance.GetGameSave();
		if (gameSave != null)
		{
			gameSave.Save();
		}
		this.PhotoAnalyze();
		m_Phase = ePhase.eAnalyze;
	}
	//----------------------------------------------------
	private void PaymentCancel()
	{
		// The eCancel phase waits for this message to close before restoring the grid.
		this.m_Message.Open(GameMessage.Get(GameMessage.eID.eNotEnchant), TextAnchor.UpperLeft, MessageWindow.eButton.eClose, true, new Vector2(0.0f, -60.0f));
		m_Phase = ePhase.eCancel;
	}
	//----------------------------------------------------
	private void PhotoPush(int n)
	{
		// When IsEnchant is false, no confirmation is offered and the max-enchant message is shown
		// instead.
		if (UserData.Instance.GetItemData().IsEnchant())
		{
			this.m_Message.Open(GameMessage.Get(GameMessage.eID.ePhotoToEnchant), TextAnchor.UpperCenter, MessageWindow.eButton.eYesNo, false, new Vector2(0f, -60.0f));
			m_PhotoSelect = n;
			// Moves the chosen slot to the centre spot that the item icon later uses and makes it
			// invisible, so PhotoAlpha fades it in there. The menu stays disabled until PhotoBack
			// or eAnalyzeWait enables it.
			this.m_Photo[m_PhotoSelect].position = new Vector3(0.0f, 32.0f, 0.0f);
			this.m_Photo[m_PhotoSelect].alpha = 0.0f;
			this.m_PhotoFrame[m_PhotoSelect].clientTransform.position = new Vector3(0.0f, 32.0f, 0.0f);
			this.m_PhotoFrame[m_PhotoSelect].Transform();
			this.m_PhotoFrame[m_PhotoSelect].alpha = 0.0f;
			GameSystem.Instance.GetUIMap().SetMenuEnabled(false);
			m_Phase = ePhase.ePhoto;
		}
		else
		{
			this.m_Message.Open(GameMessage.Get(GameMessage.eID.eMaxEnchant), TextAnchor.UpperLeft, MessageWindow.eButton.eClose, true, new Vector2(0.0f, -60.0f));
			m_Phase = ePhase.eMaxEnchant;
		}
	}
	//----------------------------------------------------
	private void PhotoBack()
	{
		// もとに戻す
		for (int i = 0; i < TEX_MAX; i++)
		{
			// Returns every slot to its grid position using the PageStart formula, then clears and
			// reloads the current page so the textures are drawn again.
			Vector3 pos = new Vector3(-160+(i%5)*80, 8-(i/5)*80, 0.0f);
			this.m_Photo[i].position = pos;
			this.m_PhotoFrame[i].clientTransform.position = pos;
			this.m_PhotoFrame[i].Transform();
		}
		GameSystem.Instance.GetUIMap().SetMenuEnabled(true);
		this.PhotoClear();
		this.SetPhoto();
	}
	//----------------------------------------------------
	private void TextureDraw()
	{
		// Passes the slot's native texture ID and slot index to SetPhotoTexture, then enables the
		// slot so eStart begins fading it in.
		int tx = m_SpriteEnchant[m_PhotoCount].renderer.material.mainTexture.GetNativeTextureID();
		m_PluginInstance.SetPhotoTexture(m_PhotoCount, tx);
		this.m_Photo[m_PhotoCount].lowerLeftUV(0, PHOTO_SIZE);
		this.m_Photo[m_PhotoCount].uvDimensions(new Vector2(1.0f, 1.0f));
		this.m_Photo[m_PhotoCount].enabled = true;
		
		m_PhotoCount++;
	}
	//----------------------------------------------------
	private bool PhotoAnalyze()
	{
		// The first call after a reset shows the meter and zeroes the counter. Each call adds
		// Frame.delta, and the method returns true once the total reaches m_LoopMax (30).
		if (!this.m_IsAnalyzing)
		{
			this.m_IsAnalyzing = true;
			this.m_AnaCount = 0.0f;
			for (int i=0; i<3; i++)
			{
				this.m_MeterFrame[i].alpha = 1.0f;
			}
			this.m_Meter.alpha = 1.0f;
		}
		this.m_AnaCount += Frame.delta;
		if (this.m_AnaCount >= this.m_LoopMax)
		{
			this.m_IsAnalyzing = false;
		}
		this.SetMeter();
		
		return !this.m_IsAnalyzing;
	}
	//----------------------------------------------------
	private void SetMeter()
	{
		// Maps progress to 0..200 units and rounds down to even, so val/2 is whole. At half time
		// val is 100 and the bar's centre sits at -50, which keeps its left edge at -100; an odd
		// 101 becomes 100.
		int val = (int)(this.m_AnaCount / this.m_LoopMax * 200.0f);
		// 奇数なら偶数に変更
		val = val / 2 * 2;
		this.m_Meter.SetSizeXY(val, -8.0f);
		this.m_Meter.clientTransform.position = new Vector3(-100+val/2, -50.0f, 0.0f);
		this.m_Meter.Transform();
	}
	//----------------------------------------------------
	private void HideMeter()
	{
		for (int i=0; i<3; i++)
		{
			this.m_MeterFrame[i].alpha = 0.0f;
		}
		this.m_Meter.alpha = 0.0f;
	}
	//----------------------------------------------------
	public bool IsAnalyzing()
	{
		return this.m_IsAnalyzing;
	}
	//----------------------------------------------------
	
	public void NoteOnEncComp()
	{

		if (m_EncCompSE != null)
		{
			m_EncCompSE.ReqPlayFromScratch();
		}
		
	}
	//----------------------------------------------------
}
