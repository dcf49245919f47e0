/*
 * Runs the menu scene. On start it removes any player left over from a match along with its
 * virtual input axes, loads or seeds the saved player_data, copies the saved level and score into
 * PS, and shows only the main menu. Buttons swap panels through reset_screens, which hides all six
 * before one is shown. play_btn stores the typed name and connects to Photon, and the Photon
 * callbacks then carry the player into a room and the Game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

namespace com.soltaren.spaceships {
	public class lobby_script : MonoBehaviour {		

		//objects
		public player_data PD;
		public GameObject menu_ob, add_money_ob, market_place_ob, help_page , credits_menu, pregame_screen;
		public string player_name;
		public Text player_n, Money_txt;
		public share_script SS;
		public bool testing;
		public Player_script PS;
		
		// Use this for initialization
		void Start () {
			// A Player object surviving from a previous match is destroyed, and the named virtual
			// axes are unregistered so a new match can register them again under the same names.
			if (GameObject.FindGameObjectWithTag("Player"))
			{
				Destroy(GameObject.FindGameObjectWithTag("Player"));
				if (CrossPlatformInputManager.AxisExists("Horizontal_s"))
					CrossPlatformInputManager.UnRegisterVirtualAxis("Horizontal_s");
				if (CrossPlatformInputManager.AxisExists("Horizontal"))
					CrossPlatformInputManager.UnRegisterVirtualAxis("Horizontal");
				if (CrossPlatformInputManager.AxisExists("Vertical_s"))
					CrossPlatformInputManager.UnRegisterVirtualAxis("Vertical_s");
				if (CrossPlatformInputManager.AxisExists("Vertical"))
					CrossPlatformInputManager.UnRegisterVirtualAxis("Vertical");
			}
			//admob banner call
			GameObject.Find("Branding").GetComponent<branding>().call_admob_banner();

			//music control
			GameObject.Find("Sound_control").GetComponent<Sound_control>().change_music_mode("menu");
			// The controls preference is forced to 1 on every visit to the menu.
			PlayerPrefs.SetInt("controls",1);
			//loading shit and reseting for new users
			if (testing) {
				PD.reset_game();
			}
			else if(PlayerPrefs.GetInt("first_timer") != 10) {
				PD.load_game();
				PlayerPrefs.SetInt("first_timer",10);
				PD.money = 100;
				PD.missiles_n = 5;
				PD.hmissiles_n = 5;
				PD.mines_n = 5;
				PD.mmines_n = 5;
				PD.save_data();
			}
			else {
				PD.load_game();
			}
			// Level and score come straight from PlayerPrefs keys, not from player_data.
			PS.player_level = PlayerPrefs.GetInt("LVL");
			PS.player_score = PlayerPrefs.GetInt("score");
		
			reset_screens();
			menu_ob.SetActive(true);

		}

		// Update is called once per frame
		void Update () {
			Money_txt.text = ""+ PD.money;
		}
		/// <summary>
		/// Adds a fixed 100 and saves at once, e.g. 250 becomes 350 both in memory and in storage.
		/// </summary>
		public void add_money (){
			PD.money +=100;
			PD.save_data();

		}
		/// <summary>
		/// Opens the same panel as market_btn, but without the button sound.
		/// </summary>
		public void free_coins () {
			reset_screens();
			market_place_ob.SetActive(true);
		}
		public void market_btn () {
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("btn");
			reset_screens();
			market_place_ob.SetActive(true);
		}
		public void share_btn(string placement) {
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("btn");
			SS.share_txt(placement);
		}
		public void back_btn() {
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("loading");
			reset_screens();
			menu_ob.SetActive(true);
		}
		public void help_btn() {
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("btn");
			reset_screens();
			help_page.SetActive(true);
		}
		public void credits_btn() {
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("btn");
			reset_screens();
			credits_menu.SetActive(true);
		}
		public void pre_game_byn(){
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("btn");
			reset_screens();
			pregame_screen.SetActive(true);
		}
		public void play_btn() {
			player_name = player_n.text;
			// An empty name field falls back to "Guest.IO", which is then saved under the PN key
			// and used as the Photon player name.
			if(player_name == "") {
				player_name = "Guest.IO";
			}
			PD.player_name = player_name;
			PlayerPrefs.SetString("PN",player_name);
			//call adds here
			branding.instance.call_admob_inter();
			PhotonNetwork.playerName = player_name;
			// Only the connection starts here; joining a room waits for OnConnectedToMaster. The
			// "1" is the game version string, which Photon uses to keep clients of different
			// versions apart.
			PhotonNetwork.ConnectUsingSettings("1");
		}
		// The match: join a random room, or create one when none is open; the joined room opens Game.
		void OnConnectedToMaster() {
			PhotonNetwork.JoinRandomRoom();
		}
		void OnPhotonRandomJoinFailed(object[] codeAndMsg) {
			// A null name lets Photon generate the room name.
			PhotonNetwork.CreateRoom(null);
		}
		void OnJoinedRoom() {
			PhotonNetwork.LoadLevel("Game");
		}
		/// <summary>
		/// Every panel is hidden and callers then enable exactly one, so a new panel has to be
		/// added here as well.
		/// </summary>
		public void reset_screens () {
			menu_ob.SetActive(false);
			add_money_ob.SetActive(false);
			market_place_ob.SetActive(false);
			help_page.SetActive(false);
			credits_menu.SetActive(false);
			pregame_screen.SetActive(false);
		}
	}
}
