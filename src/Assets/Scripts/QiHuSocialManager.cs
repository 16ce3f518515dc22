/*
 * Provides a test panel for Android activity calls. Start fetches the current Unity activity into
 * jo. OnGUI draws a column of buttons that call the activity's toLogin, getTop and uploadScore
 * methods, the last with fixed scores from 1000 to 5000. uploadScore and gameTop only store the
 * string they receive in top, which the panel shows in a text area. The jo calls depend on Start
 * having run on Android.
 */
using UnityEngine;

public class QiHuSocialManager : MonoBehaviour
{
	private AndroidJavaClass jc;
	private AndroidJavaObject jo;
	private string top="aaaaaaaaaaaaaaaffffffffffffffffffffffffffff";
	
	void Start ()
	{
		jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
	}
	
	void Update ()
	{
	
	}
	public void uploadScore(string data)
	{
		top=data;
	}
	public void gameTop(string data)
	{
		top=data;
	}
	void OnGUI()
	{
		GUILayout.BeginVertical();
		if(GUILayout.Button("Login",GUILayout.Height(Screen.height*0.1f)))
		{
			jo.Call("toLogin");
		}
		if(GUILayout.Button("UploadScore 1000",GUILayout.Height(Screen.height*0.1f)))
		{
			jo.Call("uploadScore","1000");
		}
		if(GUILayout.Button("UploadScore 2000",GUILayout.Height(Screen.height*0.1f)))
		{
			jo.Call("uploadScore","2000");
		}
		if(GUILayout.Button("UploadScore 3000",GUILayout.Height(Screen.height*0.1f)))
		{
			jo.Call("uploadScore","3000");
		}
		if(GUILayout.Button("UploadScore 4000",GUILayout.Height(Screen.height*0.1f)))
		{
			jo.Call("uploadScore","4000");
		}
		if(GUILayout.Button("UploadScore 5000",GUILayout.Height(Screen.height*0.1f)))
		{
			jo.Call("uploadScore","5000");
		}
		if(GUILayout.Button("GetTop",GUILayout.Height(Screen.height*0.1f)))
		{
			jo.Call("getTop");
		}
		// The text area's width is 20 percent of screen height, which matches each button's height
		// of 10 percent of screen height.
		GUILayout.TextArea(top,GUILayout.Width(Screen.height*0.2f));
		
		GUILayout.EndVertical();
	}
}
