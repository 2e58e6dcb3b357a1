using UnityEngine;

public class ZHLocalization
{
	/// <summary>
	/// The suffix of the language's sprite names: "CN" for Chinese, "EN" otherwise.
	/// </summary>
	public static string GetLanguageAB(SystemLanguage language)
	{
		if (language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified || language == SystemLanguage.ChineseTraditional)
		{
			return "CN";
		}
		return "EN";
	}
}
