/*
 * Wraps static calls on the Java class com.gdt.Main. Init must run first, because every other
 * method calls through jc.
 */
using UnityEngine;


public class GdtCallAndroid
{
	

	//GDT

	public GdtCallAndroid ()
	{
	}

	static AndroidJavaClass jc = null;
		
	public	static	void	Init(string[] key){
		Debug.Log("TJSDK  Gdt Call android Init");
		// The class handle and callback registration are set up only on the first Init, and later
		// calls reuse them.
		if(jc == null){
		jc = new AndroidJavaClass("com.gdt.Main");
		jc.CallStatic("setCallBack","TJSDK","OnGDTADCallBack");
		}

		// Key layout is shared id, insert id, banner id. A two-element array sets up only the
		// insert.
		if(key.Length > 1){
			jc.CallStatic("initInsert",key[0],key[1]);
		}
		if(key.Length > 2){
			jc.CallStatic("initBanner",key[0],key[2],1);
		}
		
	}

	public	static	void	LoadInsert(){

	}
	
	public	static	bool	IsInsertReady(){

		
		return jc.CallStatic<bool> ("isInsertReady");
	}
	public	static	void	ShowInsert(){
		jc.CallStatic ("showInsert");
	}

	
	public	static	bool	IsBannerReady(){
		return jc.CallStatic<bool> ("isBannerReady");
	}
	public	static	void	ShowBanner(bool show){
		Debug.Log("jc = "+jc);
		if(show){
			jc.CallStatic("showBanner");
		}else{
			jc.CallStatic("closeBanner");
		}
	}

	
}
