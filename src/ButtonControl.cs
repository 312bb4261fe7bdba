/*
 * Menu button handlers. The play button pops the ef effect and loads the play scene half a second
 * later. Other buttons load the shop scene or open a store page. fv captures the screen to a PNG
 * file and, outside the editor, hands it to an Android share chooser through JNI calls.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.SocialPlatforms;


public class ButtonControl : MonoBehaviour {
	
	public GameObject ef;
	bool isProcessing=false;
	 public void PlayButton(){
		ef.SetActive(true);
		LeanTween.scale(ef,new Vector2(0.75f,0.7f),0.5f);
		// The 0.5 s delay matches the tween length, so the scene loads once the effect has
		// finished scaling.
		Invoke("gotoPlay",0.5f);
	}
	void gotoPlay(){
		PlayGame();
	}
	
	void PlayGame(){
		Application.LoadLevel("play");
	}
	public void shop(){
		Application.LoadLevel("shop");
	}
	
	public void ratebu(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=SampleStudio");
	}
	
	public void fv(){
		StartCoroutine(ShareScreenshot());
	}
	
	
	IEnumerator ShareScreenshot() {
		isProcessing = true;
		

		// Waiting for the end of the frame lets rendering finish, so ReadPixels copies a complete
		// image.
		yield return new WaitForEndOfFrame();
		
		var width = Screen.width;
		var height = Screen.height;
		var tex = new Texture2D(width, height, TextureFormat.RGB24, true);
		tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		tex.Apply();



	

		var dataToSave = tex.EncodeToPNG();
		Destroy(tex);
		// The file is named by local time down to the second and placed in the app's persistent
		// data folder.
		var destination = System.IO.Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
		Debug.Log(destination);
		File.WriteAllBytes(destination, dataToSave);
		
		
		// In the editor only the file is written; the Android share steps run on device builds.
		if (!Application.isEditor)
		{
			
			
			var intentClass = new AndroidJavaClass("android.content.Intent");
			var intentObject = new AndroidJavaObject ("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			
			var uriClass = new AndroidJavaClass("android.net.Uri");
			var uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
			
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
			intentObject.Call<AndroidJavaObject>("setType", "image/png");
			var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			var unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");


			AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "YO BRO! WANNA SHARE?");
			unityActivity.Call("startActivity", jChooser);
		}
		
		
		
		
		
		isProcessing = false;
		
	}
}
