/*
 * Wraps the Gree API for login, logout, friend lists, friend thumbnails, payment and the toolbar
 * widget in one persistent Unity component. The first instance to run Start becomes the static
 * Instance and survives scene loads. Each asynchronous call first sets a status field, and its
 * success or error callback updates that field later. Callers then poll IsSync, IsFriends,
 * ThumbnailStatus, PaymentStatus or GetDialogStatus instead of receiving results directly. The
 * friend getters and thumbnail loading read the array stored by the last GetFriends callback, so
 * GetFriends must complete first.
 */
using UnityEngine;

public class BBGreeObject : MonoBehaviour {
	
	//-------------------------------------------------------------------------------------
	/// プロパティ
	//-------------------------------------------------------------------------------------
	public enum eRequest {
		eInvalid	= -1,
		eCall,
		eDone,
		eAbort,
		eError,
	};
	
	public enum ePayment {
		eInvalid	= -1,
		eCall,
		eOpen,
		eCancel,
		eDone,
		eAbort,
		eError,
	};
	
	// ダイアログのステータス
	public enum eDialog {
		eInvalid = -1,
		eOpen,		// ダイアログ出てる状態
		eClose,		// ダイアログ出てない状態
	};
	
	// フレンド情報
	public struct sFriends {
		public string m_ID;
		public string m_Name;
		public string m_ThumbURL;
		public bool m_HasApp;
	};
	
	//-------------------------------------------------------------------------------------
	/// 変数
	//-------------------------------------------------------------------------------------
	// インスタンス
	private static BBGreeObject m_Instance;
	
	// ドメイン
	private static string m_Domain = "http://www.game.example/";
	
	// ログインプレイヤーのID・名前
	private string m_UserID;
	private string m_UserName;
	
	// ローカル側のユーザー
	private Gree.User m_LocalUser;
	
	/// <summary>
	/// eInvalid means no payment, request or thumbnail load has been started yet.
	/// </summary>
	private ePayment m_PaymentStatus = ePayment.eInvalid;
	private eRequest m_RequestStatus = eRequest.eInvalid;
	private eRequest m_ThumbnailStatus = eRequest.eInvalid;
	
	// フレンド・一覧の総数
	private Gree.User[] m_Friends;	
	private System.Collections.Generic.List<Gree.PaymentItem> m_ItemList;
	/// <summary>
	/// Set to the length of the last returned friend array, or 0 on error or when not logged in. It
	/// bounds the index checks in the friend getters.
	/// </summary>
	private int m_FriendsTotalResults;
	/// <summary>
	/// Becomes true when a GetFriends request has finished, whether or not it succeeded, and false
	/// while one is pending.
	/// </summary>
	private bool m_IsFriends;
	
	private string m_StrPaymentId;
	private Texture2D m_Thumbnail;
	
	// ダイアログのステータス
	private eDialog m_Dialog = eDialog.eInvalid;
	
	// ログイン用
	private bool m_bAuthSync = true;
	
	//---------------------------------------------------------------
	// アクセサ
	public static BBGreeObject Instance  {
		// Instance stays null until some object's Start has run, so callers in earlier Awake code
		// see null.
		get { return m_Instance; }
	}
	
	//-------------------------------------------------------------------------------------
	void Awake(){
		
		
	}

	//-------------------------------------------------------------------------------------
	/// 開始
	//-------------------------------------------------------------------------------------
	void Start () {
	
		// The first component to start claims the singleton and is kept across scene loads. Any
		// later one destroys only this component.
		if(m_Instance == null)
		{
			m_Instance = this;
			
			DontDestroyOnLoad(this);
		}
		else {
			Destroy(this);
		}
		
	} // [Start]
	
	//-------------------------------------------------------------------------------------
	/// 更新
	//-------------------------------------------------------------------------------------
	void Update () {
		
		
	} // [Update]
	
	//-------------------------------------------------------------------------------------
	/// ログイン
	//-------------------------------------------------------------------------------------
	public void Login(){
		
		// IsSync reports false from here until either callback runs, which is how callers wait for
		// the login to end.
		m_bAuthSync = false;
		Gree.Authorizer.DirectLogin((Gree.User user)      => { 
				m_LocalUser = user;
				m_UserID = user.id;
				m_UserName = user.userName;
				m_bAuthSync = true;
				// On success the user object, ID and name are cached. IsLogin depends on the ID
				// being set here.
				Debug.Log("C# onLogin user="+ user.userName);
			},
			(message)   => {
				// A failed login only ends the wait and leaves any previously cached ID and name
				// as they were.
				m_bAuthSync = true;
				Debug.Log("Login.error:"+message);
			},
			Gree.User.UserGrade.ActiveUser
			);
	} // [Login]

	//-------------------------------------------------------------------------------------
	/// 成功しているか？
	//-------------------------------------------------------------------------------------
	public bool IsSync(){
		return m_bAuthSync;
	}
	
	//-------------------------------------------------------------------------------------
	// ログイン状態か
	//-------------------------------------------------------------------------------------
	public bool IsLogin(){
		
		bool bAuth = Gree.Authorizer.IsAuthorized();
		// Both the SDK's authorization and an ID cached by a login callback are required. After a
		// successful logout clears the ID, this is false.
		return ( bAuth == true ) && ( m_UserID != null );
		
	} // [IsLogin]
	
	//-------------------------------------------------------------------------------------
	/// ログアウト
	//-------------------------------------------------------------------------------------
	public void Logout(){
		// Logout uses the same sync flag as Login, so only one of them should be awaited at a
		// time.
		m_bAuthSync = false;

		Gree.Authorizer.DirectLogout((success)        => {
				m_UserID = null;
				m_UserName = null;
				m_bAuthSync = true;
			  	Debug.Log("C# Logout");
			},
			  (message)   => { 
				m_bAuthSync = true;
				Debug.Log("Logout error:"+message);
			}
			);
	} // [Logout]
	
	//-------------------------------------------------------------------------------------
	/// フレンド一覧を取得し、関連へセットする
	//-------------------------------------------------------------------------------------
	public void GetFriends(int offset, int limit){
		Debug.Log ("GetFriends:"+offset+" limit:"+ limit);
		// When not logged in, the result is set to an empty, finished list at once, so a caller
		// polling IsFriends does not wait for a request that was never sent.
		if(!IsLogin()){
			
			Debug.Log ("Not Login");
			m_FriendsTotalResults = 0;
			m_Friends = null;
			m_IsFriends = true;
			return;
			
			
		}
		// The old result is dropped before the request, so IsFriends reads false until a callback
		// fires.
		m_IsFriends = false;
		m_Friends = null;
		
		Gree.User.LoadFriends(m_UserID, offset, limit, 
			(users) => {
				// The count holds the number of users in this returned page, from offset up to
				// limit, not a total held by the server.
				m_FriendsTotalResults = users.Length;
				Debug.Log("GetFriends Result:"+ users.Length);
				
				// 結果を保管
				m_Friends = users;			
				m_IsFriends = true;
			},
			(error) => {
				Debug.Log ("Error");
				m_FriendsTotalResults = 0;
				m_Friends = null;
				m_IsFriends = true;
		} );
		
	} // [GetFriends]
	
	//-------------------------------------------------------------------------------------
	/// 取得できたか
	//-------------------------------------------------------------------------------------
	public bool IsFriends(){
		return m_IsFriends;
	} // [IsFriends]
	
	//-------------------------------------------------------------------------------------
	/// フレンドの総数
	//-------------------------------------------------------------------------------------
	public int GetFriendsTotal(){
		return m_FriendsTotalResults;
	} // [GetFriendsTotal]
	
	//-------------------------------------------------------------------------------------
	/// フレンドのIDを返す
	//-------------------------------------------------------------------------------------
	public string GetFriendID(int friendNum){
		// Indexes outside 0 to count minus 1 give null. For example, with 3 results, index 3
		// returns null.
		if(friendNum < 0 || friendNum >= m_FriendsTotalResults)
		{
			return null;
		}
		return m_Friends[friendNum].id;
	} // [GetFriendID]
	
	//-------------------------------------------------------------------------------------
	/// フレンドの名前を返す
	//-------------------------------------------------------------------------------------
	public string GetFriendName(int friendNum){
		if(friendNum < 0 || friendNum >= m_FriendsTotalResults)
		{
			return null;
		}
		return m_Friends[friendNum].nickname;
	} // [GetFriendName]
	
	//-------------------------------------------------------------------------------------
	/// サムネイル画像をロードする
	//-------------------------------------------------------------------------------------
	public void LoadThumnail(int friendNum){
		// With no loaded friends, the status becomes eError at once and no request is made.
		if(m_FriendsTotalResults <= 0)
		{
			m_ThumbnailStatus = eRequest.eError;
			return;
		}
		m_ThumbnailStatus = eRequest.eCall;
		
		// The index is used directly. The result arrives through GetThumbnail once ThumbnailStatus
		// reports eDone.
		var targetUser = m_Friends[friendNum];
		targetUser.LoadThumbnail(Gree.User.ImageSize.NORMAL, (texture2d) => {
					m_Thumbnail = texture2d;
					m_ThumbnailStatus = eRequest.eDone;
				},
				(error) => {
					m_Thumbnail = null;
					m_ThumbnailStatus = eRequest.eError;
				}
				);
	} // [LoadThumnail]
	
	//-------------------------------------------------------------------------------------
	/// サムネイル画像を返す
	//-------------------------------------------------------------------------------------
	public Texture2D GetThumbnail(){
		return m_Thumbnail;
	} // [GetThumbnail]
	
	//-------------------------------------------------------------------------------------
	/// サムネイルの状況を返す
	//-------------------------------------------------------------------------------------
	public eRequest ThumbnailStatus(){
		return m_ThumbnailStatus;
	} // [ThumbnailStatus]
	
	//-------------------------------------------------------------------------------------
	/// GUI表示
	//-------------------------------------------------------------------------------------
	void OnGUI(){
		GUIStyle style = new GUIStyle();
		style.fontSize = 50;
		float btnX = 0;
		float btnY = 20;
		float btnWidth = 400;
		float btnHeight = 40;
		
		
	} // [OnGUI]
	
	//-------------------------------------------------------------------------------------
	/// 支払い処理
	//-------------------------------------------------------------------------------------
	public void Payment(	string itemID, 		// アイテムID
							string itemName,	// アイテム名
							int unitPrice,		// １つあたりの値段
							int quantity, 		// 何個
							string iconURL, 		// アイコンのURL
							string desc, 		// 説明
							string paymentName	// 支払い時のダイアログ上部のタイトル
						){
		
		// A new single-item list is built on each call, replacing the one from any previous
		// payment.
		m_ItemList = new System.Collections.Generic.List<Gree.PaymentItem>();
		Gree.PaymentItem item = new Gree.PaymentItem( itemID, 	// アイテムID
		                                              itemName, 	// アイテム名
		                                              unitPrice, 	// アイテムの値段
		                                              quantity, 		// 個数
							                          iconURL, 		// アイコンのURL
							                          desc // アイテムの説明文
		                                              );
		m_ItemList.Add( item );
		
		// The confirmation address is the stored domain with the item-confirmation script name
		// appended.
		string confirmUrl = m_Domain + "getitem.php";
		
		// 実行中に
		m_PaymentStatus = ePayment.eOpen;
		// Four callbacks drive the state: success sets eDone, error sets eError, and opening and
		// closing the dialog set m_Dialog.
		Gree.Wallet.RequestPayment(m_ItemList, paymentName, confirmUrl, (paymentId) => {
					// 成功時
					m_PaymentStatus = ePayment.eDone;
				},
				(error) => {
					// 失敗時
					m_PaymentStatus = ePayment.eError;
				},
				() => {
					// ダイアログを開いた。
					m_Dialog = eDialog.eOpen;
				},
				() => {
					// ダイアログを閉じた。
					m_Dialog = eDialog.eClose;
					// キャンセルされた場合
					if(m_PaymentStatus == ePayment.eOpen)
					{
						// If the dialog closes while the status is still eOpen, neither the
						// success nor the error callback has run, so the close is reported as
						// eError.
						m_PaymentStatus = ePayment.eError;
					}
				}
				);
	} // [Payment]
	
	//-------------------------------------------------------------------------------------
	/// 支払い状態取得
	//-------------------------------------------------------------------------------------
	public ePayment PaymentStatus(){
		return m_PaymentStatus;
	} // [PaymentStatus]
	/// <summary>
	/// Returns the dialog state set by the payment callbacks. It stays eInvalid until the first
	/// payment dialog opens.
	/// </summary>
	public eDialog GetDialogStatus(){
		return m_Dialog;
	} // [GetDialogStatus]
	
	//-------------------------------------------------------------------------------------
	/// ツールバー表示処理
	//-------------------------------------------------------------------------------------
	public void ShowToolBar(){
		// Shows the widget at the bottom left. The two flags are passed through to the SDK as
		// given.
		Gree.Widget.Show(Gree.WidgetPosition.BOTTOM_LEFT,	// 表示位置
				                	true,	// バック表示するか 
				                	false	// Friend
		                 );
	} // [ShowToolBar]
	
	//-------------------------------------------------------------------------------------
	/// ツールバー非表示処理
	//-------------------------------------------------------------------------------------
	public void HideToolBar(){
		Gree.Widget.Dismiss();
	} // [HideToolBar]
	
	//-------------------------------------------------------------------------------------
	/// 今起動中のgreeユーザーIDを取得
	//-------------------------------------------------------------------------------------
	public string GetUserID(){
		// This is null before login and after logout, since only the login and logout callbacks
		// set it.
		return m_UserID;
	} // [GetUserID]
	
	//-------------------------------------------------------------------------------------
	/// greeニックネームを取得
	//-------------------------------------------------------------------------------------
	public string GetNickname(){
		return m_UserName;
	} // [GetNickname]
	
	//-------------------------------------------------------------------------------------
	/// greeのドメインを取得
	//-------------------------------------------------------------------------------------
	public string GetDomain(){
		// This is the same static domain that Payment uses to build its confirmation address.
		return m_Domain;
	}
	
	//---------------------------------------------------------------
	// ログを出す。
	private void _log( string s ){
		
	} // [_log]
}
