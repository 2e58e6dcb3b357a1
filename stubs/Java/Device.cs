// Stand-in for the Android device's Java side: the Unity player's activity and message channel, and
// the package manager with the installed app's signatures.
using UnityEngine;

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static android.app.Activity currentActivity = new android.app.Activity();

		/// <summary>Calls the method on the named object on the next frame, as on a phone.</summary>
		public static void UnitySendMessage(string gameObject, string methodName, string message)
		{
			Host.Post(delegate
			{
				GameObject target = GameObject.Find(gameObject);
				if (target != null)
				{
					target.SendMessage(methodName, message);
				}
			});
		}
	}
}

namespace android.app
{
	public class Activity
	{
		private readonly android.content.pm.PackageManager packageManager = new android.content.pm.PackageManager();

		public android.content.pm.PackageManager getPackageManager()
		{
			return packageManager;
		}

		public string getPackageName()
		{
			return "com.example.runner";
		}
	}
}

namespace android.content.pm
{
	public class PackageManager
	{
		public const int GET_SIGNATURES = 64;

		/// <summary>The installed app's signatures; none until a test installs some.</summary>
		internal static Signature[] appSignatures = new Signature[0];

		public PackageInfo getPackageInfo(string packageName, int flags)
		{
			return new PackageInfo { signatures = (flags & GET_SIGNATURES) != 0 ? appSignatures : null };
		}
	}

	public class PackageInfo
	{
		public Signature[] signatures;
	}

	public class Signature
	{
		private readonly byte[] signature;

		public Signature(byte[] signature)
		{
			this.signature = signature;
		}

		/// <summary>As Java's Arrays.hashCode over the signed bytes.</summary>
		public int hashCode()
		{
			int hash = 1;
			foreach (byte b in signature)
			{
				hash = unchecked(31 * hash + (sbyte)b);
			}
			return hash;
		}
	}
}
