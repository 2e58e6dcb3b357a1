/*
 * Uses Unity's Android Java bridge to compare the hashCode of the app's first package signature
 * with a caller-supplied value, returning false on mismatch.
 */
using UnityEngine;
public class SignatureVerify
{
    public static bool IsCorrectSignature(int serverHashCode)
    {
        AndroidJavaClass clsUnity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject objActivity = clsUnity.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject objPm = objActivity.Call<AndroidJavaObject>("getPackageManager");

        string strPackageName = objActivity.Call<string>("getPackageName");

        // Without this flag, getPackageInfo would not fill in the signatures field.
        int iGetSigFlag = objPm.GetStatic<int>("GET_SIGNATURES");

        AndroidJavaObject packageInfo = objPm.Call<AndroidJavaObject>("getPackageInfo", strPackageName, iGetSigFlag);

        AndroidJavaObject[] objSignatures = packageInfo.Get<AndroidJavaObject[]>("signatures");

        // A null or empty signature array yields false; later signatures are ignored.
        if (objSignatures != null && objSignatures.Length > 0)
        {
            int signatureHashCode = objSignatures[0].Call<int>("hashCode");

            if (signatureHashCode == serverHashCode)
            {
                return true;
            }
        }
        return false;
    }
}
