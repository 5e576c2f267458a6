// Stand-in for Unity's Android bridge and the Android device behind it (not rebuilt here): enough
// for asking the current activity's package manager for a package's launch intent.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		/// <summary>Not Unity: the packages installed on the stand-in device, filled by the host.</summary>
		public static readonly List<string> installedPackages = new List<string>();
		readonly string className;

		internal AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public T GetStatic<T>(string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				return (T)(object)new AndroidJavaObject("android.app.Activity");
			throw new Exception("No static field " + fieldName + " in " + className);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			if (className == "android.app.Activity" && methodName == "getPackageManager")
				return (T)(object)new AndroidJavaObject("android.content.pm.PackageManager");
			if (className == "android.content.pm.PackageManager" && methodName == "getLaunchIntentForPackage")
				return installedPackages.Contains((string)args[0]) ? (T)(object)new AndroidJavaObject("android.content.Intent") : default(T);
			throw new Exception("No method " + methodName + " in " + className);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
