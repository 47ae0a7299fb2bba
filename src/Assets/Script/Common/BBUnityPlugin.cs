using UnityEngine;


/// <summary>
/// BB unity plugin.
/// </summary>
public class BBUnityPlugin
{
	/// <summary>
	/// The JavaClass.
	/// </summary>
	private System.IntPtr JavaClass;
	/// <summary>
	/// The GetPhotoList.
	/// </summary>
	private System.IntPtr JNI_GetPhotoList;
	/// <summary>
	/// The PhotoRemove.
	/// </summary>
	private System.IntPtr JNI_PhotoRemove;
	/// <summary>
	/// The GetPhotoCount.
	/// </summary>
	private System.IntPtr JNI_GetPhotoCount;
	/// <summary>
	/// The SetPhotoTexture.
	/// </summary>
	private System.IntPtr JNI_SetPhotoTexture;
	/// <summary>
	/// The GetNameWidth.
	/// </summary>
	private System.IntPtr JNI_GetNameWidth;
	/// <summary>
	/// The GetNameImage.
	/// </summary>
	private System.IntPtr JNI_GetNameImage;

	// インスタンス変数
	public static BBUnityPlugin m_Instance = null;
	
	/// <summary>
	/// Create this instance.
	/// </summary>
	public static void Create() {
		// Creates the instance only once. Instance stays null until this is called.
		if( m_Instance == null ){
			m_Instance = new BBUnityPlugin();
			m_Instance.Init();
		}
	}
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static BBUnityPlugin Instance { get { return m_Instance; } }
	
	
	/// <summary>
	/// Init this instance.
	/// </summary>
	public void Init() {
		// JNI calls are only valid on a thread attached to the VM.
		AndroidJNI.AttachCurrentThread();

		//UnityPlayerを取得
		System.IntPtr cls_UnityPlayer = AndroidJNI.FindClass("com/unity3d/player/UnityPlayer");
		//Activityを取得
		System.IntPtr fid_activity = AndroidJNI.GetStaticFieldID( cls_UnityPlayer, "currentActivity", "Landroid/app/Activity;");
		System.IntPtr obj_activity = AndroidJNI.GetStaticObjectField(cls_UnityPlayer, fid_activity);
		
		// The Java plugin is built with the current activity, which is passed as its only
		// constructor argument.
		System.IntPtr javaClass = AndroidJNI.FindClass("jp/co/blockbuster/unity/plugin/BBUnityPlugin");
		System.IntPtr midConstructor = AndroidJNI.GetMethodID(javaClass, "<init>", "(Landroid/app/Activity;)V");
		
		jvalue[] prms0 = new jvalue[1];
		prms0[0] = new jvalue();
		prms0[0].l = obj_activity;
		System.IntPtr obj_BBUnityPlugin = AndroidJNI.NewObject(javaClass, midConstructor, prms0);
		//グローバル参照でクラスを取得
		JavaClass = AndroidJNI.NewGlobalRef( obj_BBUnityPlugin );

		//各メソッドを取得しておく
		JNI_GetPhotoList = AndroidJNI.GetMethodID(javaClass, "GetPhotoList", "(II)I");
		JNI_PhotoRemove = AndroidJNI.GetMethodID(javaClass, "PhotoRemove", "()V");
		JNI_GetPhotoCount = AndroidJNI.GetMethodID(javaClass, "GetPhotoCount", "()I");
		JNI_SetPhotoTexture = AndroidJNI.GetMethodID(javaClass, "SetPhotoTexture", "(II)V");
		JNI_GetNameWidth = AndroidJNI.GetMethodID(javaClass, "GetNameWidth", "(Ljava/lang/String;)I");
		JNI_GetNameImage = AndroidJNI.GetMethodID(javaClass, "GetNameImage", "(Ljava/lang/String;I)V");
	}

	/// <summary>
	/// Gets the photo list.
	/// </summary>
	/// <returns>The photo list.</returns>
	/// <param name="limit">Limit.</param>
	/// <param name="offset">Offset.</param>
	public int GetPhotoList(int limit, int offset) {
		// The argument order must follow the Java signature: limit first, then offset.
		jvalue[] prms = new jvalue[2];
		prms[0] = new jvalue();
		prms[0].i = limit;

		prms[1] = new jvalue();
		prms[1].i = offset;

		int count = AndroidJNI.CallIntMethod(JavaClass, JNI_GetPhotoList, prms);
		return count;
	}

	/// <summary>
	/// Photos the remove.
	/// </summary>
	public void PhotoRemove() {
		// The signature takes no arguments, so the single default entry is never read.
		jvalue[] prms = new jvalue[1];
		AndroidJNI.CallVoidMethod(JavaClass, JNI_PhotoRemove, prms);
	}

	/// <summary>
	/// Gets the photo count.
	/// </summary>
	/// <returns>The photo count.</returns>
	public int GetPhotoCount() {
		jvalue[] prms = new jvalue[1];
		int count = AndroidJNI.CallIntMethod(JavaClass, JNI_GetPhotoCount, prms);
		return count;
	}

	/// <summary>
	/// Sets the photo texture.
	/// </summary>
	/// <param name="imageNum">Image number.</param>
	/// <param name="textureID">Texture I.</param>
	public void SetPhotoTexture(int imageNum, int textureID) {
		// The argument order is image number, then texture ID, as in "(II)V".
		jvalue[] prms = new jvalue[2];
		prms[0] = new jvalue();
		prms[0].i = imageNum;

		prms[1] = new jvalue();
		prms[1].i = textureID;

		AndroidJNI.CallVoidMethod(JavaClass, JNI_SetPhotoTexture, prms);
	}

	/// <summary>
	/// Gets the name width.
	/// </summary>
	/// <returns>The name width.</returns>
	/// <param name="username">Username.</param>
	public int GetNameWidth(string username) {
		jvalue[] prms = new jvalue[1];
		prms[0] = new jvalue();
		// Converts the C# string to a new Java string for the "(Ljava/lang/String;)I" parameter.
		prms[0].l = AndroidJNI.NewStringUTF(username);

		return AndroidJNI.CallIntMethod(JavaClass, JNI_GetNameWidth, prms);
	}

	/// <summary>
	/// Gets the name image.
	/// </summary>
	/// <param name="username">Username.</param>
	/// <param name="textureID">Texture I.</param>
	public void GetNameImage(string username, int textureID) {
		// The string comes first, then the int, as in "(Ljava/lang/String;I)V".
		jvalue[] prms = new jvalue[2];
		prms[0] = new jvalue();
		prms[0].l = AndroidJNI.NewStringUTF(username);

		prms[1] = new jvalue();
		prms[1].i = textureID;

		AndroidJNI.CallVoidMethod(JavaClass, JNI_GetNameImage, prms);
	}
}
