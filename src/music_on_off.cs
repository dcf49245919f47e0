using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Mutes all audio through the global listener volume; mute state isn't saved, but starts from that
/// volume, which outlives a scene load.
/// </summary>
public class music_on_off : MonoBehaviour {
	public Image sound_s;
	public Sprite Mon, Moff;
	private bool mute;
	// Use this for initialization
	void Start () {
		mute = AudioListener.volume == 0;
		if (mute) sound_s.sprite = Moff;
	}
	public void mute_switch () {
		if (mute == false) {
			sound_s.sprite = Moff;
			AudioListener.volume = 0;
			mute = true;
		}
		else {
			sound_s.sprite = Mon;
			AudioListener.volume = 1;
			mute = false;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
