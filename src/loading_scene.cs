/*
 * Slides a loading bar from x = loading_time toward 0 at speed units per second, then loads the
 * Menu scene; with using_ads, an interstitial ad is requested at start and again on completion.
 */
using UnityEngine;
using UnityEngine.UI;
public class loading_scene : MonoBehaviour {
	// Use this for initialization
	public branding BS;
	public float speed;
	public Transform loading_bar;
	public float loading_time = -450;
	public bool using_ads;
	void Start () {
		BS = GameObject.Find("Branding").GetComponent<branding>();
		if (using_ads) {
			BS.call_admob_inter();
		}
	
	}

	// Update is called once per frame
	void Update () {
		// Example: from -450 at speed 150, the bar reaches 0 after 3 seconds.
		loading_time +=speed* Time.deltaTime;
		loading_bar.localPosition = new Vector3(loading_time,0,0);
		if (loading_time>=0) {
			loading_time = 0;
			if (using_ads) {
			BS.call_admob_inter();
			}
			Application.LoadLevel("Menu");
		}
	}
}
