// Stand-in for Unity's AndroidJNI (raw JNI calls) and jvalue.
// Application.platform is not Android here and there is no Java VM: references are handles into a table
// kept here. The calls that BBUnityPlugin.cs makes reach a plain stand-in of its Java plugin
// (jp/co/blockbuster/unity/plugin/BBUnityPlugin, a device part): GetNameWidth measures a name in a
// 16-pixel font (8 px for a half-width character, 16 px for the others), GetNameImage leaves the name
// image blank, and the device has no photos.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	[StructLayout(LayoutKind.Explicit)]
	public struct jvalue
	{
		[FieldOffset(0)] public bool z;
		[FieldOffset(0)] public byte b;
		[FieldOffset(0)] public char c;
		[FieldOffset(0)] public short s;
		[FieldOffset(0)] public int i;
		[FieldOffset(0)] public long j;
		[FieldOffset(0)] public float f;
		[FieldOffset(0)] public double d;
		[FieldOffset(0)] public IntPtr l;
	}

	public static partial class AndroidJNI
	{
		const string PLUGIN_CLASS = "jp/co/blockbuster/unity/plugin/BBUnityPlugin";

		sealed class JavaClass { public string m_Name; }
		sealed class JavaMember { public string m_Name; }
		sealed class NamePlugin { }

		static readonly List<object> s_Refs = new List<object>();

		static IntPtr Ref(object o)
		{
			s_Refs.Add(o);
			return new IntPtr(s_Refs.Count);
		}

		static object Deref(IntPtr p)
		{
			long n = p.ToInt64();
			return n > 0 && n <= s_Refs.Count ? s_Refs[(int)n - 1] : null;
		}

		public static int AttachCurrentThread() { return 0; }

		public static IntPtr FindClass(string name) { return Ref(new JavaClass { m_Name = name }); }

		public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig) { return Ref(new JavaMember { m_Name = name }); }

		// UnityPlayer.currentActivity: an activity object with nothing in it.
		public static IntPtr GetStaticObjectField(IntPtr clazz, IntPtr fieldID) { return Ref(new object()); }

		public static IntPtr GetMethodID(IntPtr clazz, string name, string sig) { return Ref(new JavaMember { m_Name = name }); }

		public static IntPtr NewObject(IntPtr clazz, IntPtr methodID, jvalue[] args)
		{
			JavaClass cls = Deref(clazz) as JavaClass;
			return cls != null && cls.m_Name == PLUGIN_CLASS ? Ref(new NamePlugin()) : IntPtr.Zero;
		}

		public static IntPtr NewGlobalRef(IntPtr obj) { return obj; }

		public static IntPtr NewStringUTF(string bytes) { return Ref(bytes); }

		public static int CallIntMethod(IntPtr obj, IntPtr methodID, jvalue[] args)
		{
			JavaMember method = Deref(methodID) as JavaMember;
			if (!(Deref(obj) is NamePlugin) || method == null)
				return 0;
			switch (method.m_Name)
			{
			case "GetNameWidth": return NameWidth(Deref(args[0].l) as string);
			default: return 0;	// GetPhotoList, GetPhotoCount: no photos
			}
		}

		// GetNameImage: the name image stays blank. PhotoRemove, SetPhotoTexture: no photos.
		public static void CallVoidMethod(IntPtr obj, IntPtr methodID, jvalue[] args) { }

		static int NameWidth(string name)
		{
			int width = 0;
			foreach (char ch in name ?? string.Empty)
				width += (ch < 0x80 || (ch >= 0xFF61 && ch <= 0xFF9F)) ? 8 : 16;
			return width;
		}
	}
}
