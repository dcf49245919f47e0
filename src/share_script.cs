/*
 * Starts a share by asking share_data_link to load the content for a placement. When that returns,
 * loaded_text runs a coroutine that waits for the end of the frame and writes dataToSave to a
 * timestamped .png file under persistentDataPath. Outside the editor it then starts an Android
 * ACTION_SEND intent with the file URI, the text followed by the link, and the subject.
 */
using UnityEngine;
using System.Collections;

public class share_script : MonoBehaviour
{
    public  string subject; 
	public string txt_to_share;
	public string link;
        
        private bool isProcessing;
        public byte[] dataToSave;
        

		

		void Start()
		{
		}
	
	public void share_txt(string placement)
	{
		GetComponent<share_data_link>().load_file(placement);

	}
	public  void loaded_text()
	{
		StartCoroutine(share_image());
	}
      
        
        IEnumerator share_image()
        {
		isProcessing = true;
		Debug.Log("started sharing");
		// wait for graphics to render
		yield return new WaitForEndOfFrame();
		// The timestamp has one-second resolution, so two shares within the same second write to
		// the same path.
		string destination = System.IO.Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
		Debug.Log(destination);

		System.IO.File.WriteAllBytes(destination, dataToSave);

               


		// In the editor only the file is written and no intent is sent.
		if (!Application.isEditor) {
			//share to
			AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
			intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));

			AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject> ("parse", "file://" + destination);

			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_STREAM"), uriObject);
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), txt_to_share + " " + link);
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), subject);
			intentObject.Call<AndroidJavaObject> ("setType", "image/jpeg");

			AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject unityActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
			unityActivity.Call ("startActivity", intentObject);
		}
		isProcessing = false;
        }
		
        // Update is called once per frame
        void Update()
	{

	}
}
