/*
 * Shop screen backed by the shared player_data. Consumable weapons (slots 1, 2, 5 and 6) add 10
 * units per purchase, weapons 3 and 4 and cristal items 1 to 5 are one-time unlocks, and the
 * default cristal needs no purchase. Each purchase compares money with the Inspector price, plays
 * a buy or deny sound, and saves player_data after any change. Update redraws ammo counts, prices
 * and Owned/Equiped labels every frame from player_data, so the buttons need no refresh calls.
 * switch_to toggles between the weapon and cristal windows.
 */
using UnityEngine;
using UnityEngine.UI;
public class market_place : MonoBehaviour {
	
	
	//places
	public branding BS;
	public player_data PD;
	//prices
	public int weapon1_price;
	public int weapon2_price;
	public int weapon3_price;
	public int weapon4_price;
	public int weapon5_price;
	public int weapon6_price;
	public Text w1_txt;
	public Text  w2_txt;
	public Text  w3_txt;
	public Text  w4_txt;
	public Text  w5_txt;
	public Text  w6_txt;
	//cas
	public int default_price;
	public int cristal1_price;
	public int cristal2_price;
	public int cristal3_price;
	public int cristal4_price;
	public int cristal5_price;
	public Text  cd_txt;
	public Text  c1_txt;
	public Text  c2_txt;
	public Text  c3_txt;
	public Text  c4_txt;
	public Text  c5_txt;
	//screens
	public GameObject we_window;
	public GameObject cr_window;
	// Use this for initialization
	public Text am1, am2,am3,am4;

	void Start () {
		// Opens on the weapons window; any string other than "we" or "cr" passed to switch_to
		// leaves both windows as they are.
		switch_to("we");

	}
	public void switch_to(string wind) {
		if (wind == "we") {
			we_window.SetActive(true);
			cr_window.SetActive(false);
		}
		if (wind == "cr") {
			we_window.SetActive(false);
			cr_window.SetActive(true);
		}
	}
	//buying functions
	public void purchase_w1() {
		// Buying is allowed when money equals the price, e.g. 100 money at price 100 leaves 0;
		// stock has no upper limit here.
		if(PD.money >= weapon1_price) {
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("buy");
			PD.money -= weapon1_price;
			PD.mines_n +=10;
			PD.save_data();
		}
		else {
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("deny");
		}
	}
	public void purchase_w2() {
		if(PD.money >= weapon2_price) {
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("buy");
			PD.money -= weapon2_price;
			PD.mmines_n +=10;
			PD.save_data();
		}
		else {
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("deny");
		}
	}
	public void purchase_w3() {
		// Ownership is checked before money, so an owned weapon 3 is refused with the deny sound
		// even when the player can afford it.
		if(PD.weapon3_owned == 0) {
			if(PD.money >= weapon3_price) {
				GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("buy");
				PD.money -= weapon3_price;
				PD.weapon3_owned =1;
				PD.save_data();
			}
			else {
				GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("deny");
			}
		}
		else {
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("deny");
		}
	}
	public void purchase_w4() {
		if(PD.weapon4_owned == 0) {
			if(PD.money >= weapon4_price) {
				GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("buy");
				PD.money -= weapon4_price;
				PD.weapon4_owned =1;
				PD.save_data();
			}
			else {
				GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("deny");
			}
		}
		else {
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("deny");
		}
	}
	public void purchase_w5() {
		if(PD.money >= weapon5_price) {
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("buy");
			PD.money -= weapon5_price;
			PD.missiles_n +=10;
			PD.save_data();
		}
		else {
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("deny");
		}
	}
	public void purchase_w6() {
		if(PD.money >= weapon6_price) {
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("buy");
			PD.money -= weapon6_price;
			PD.hmissiles_n +=10;
			PD.save_data();
		}
		else {
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("deny");
		}
	}
	public void purchase_cd() {
		// The default cristal costs nothing and needs no ownership check; choosing it only sets
		// cristal_chosen to 0.
		GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("slide");
		PD.cristal_chosen = 0;
		PD.save_data();
	}
	public void purchase_c1() {
		//bought or not
		if(PD.cristal1_owned == 0) {
			if(PD.money >= cristal1_price) {
				GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("buy");
				PD.money -= cristal1_price;
				PD.cristal1_owned =1;
				// Buying also equips, so the purchase shows as Equiped on the next frame.
				PD.cristal_chosen = 1;
				PD.save_data();
			}
			else {
				GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("deny");
			}
		}
		else {
			//equip it.
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("slide");
			PD.cristal_chosen = 1;
			PD.save_data();
		}
	}
	public void purchase_c2() {
		//bought or not
		if(PD.cristal2_owned == 0) {
			if(PD.money >= cristal2_price) {
				GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("buy");
				PD.money -= cristal2_price;
				PD.cristal2_owned =1;
				PD.cristal_chosen = 2;
				PD.save_data();
			}
			else {
				GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("deny");
			}
		}
		else {
			//equip it.
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("slide");
			PD.cristal_chosen = 2;
			PD.save_data();
		}
	}
	public void purchase_c3() {
		//bought or not
		if(PD.cristal3_owned == 0) {
			if(PD.money >= cristal3_price) {
				GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("buy");
				PD.money -= cristal3_price;
				PD.cristal3_owned =1;
				PD.cristal_chosen = 3;
				PD.save_data();
			}
			else {
				GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("deny");
			}
		}
		else {
			//equip it.
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("slide");
			PD.cristal_chosen = 3;
			PD.save_data();
		}
	}
	public void purchase_c4() {
		//bought or not
		if(PD.cristal4_owned == 0) {
			if(PD.money >= cristal4_price) {
				GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("buy");
				PD.money -= cristal4_price;
				PD.cristal4_owned =1;
				PD.cristal_chosen = 4;
				PD.save_data();
			}
			else {
				GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("deny");
			}
		}
		else {
			//equip it.
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("slide");
			PD.cristal_chosen = 4;
			PD.save_data();
		}
	}
	public void purchase_c5() {
		//bought or not
		if(PD.cristal5_owned == 0) {
			if(PD.money >= cristal5_price) {
				GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("buy");
				PD.money -= cristal5_price;
				PD.cristal5_owned =1;
				PD.cristal_chosen = 5;
				PD.save_data();
			}
			else {
				GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("deny");
			}
		}
		else {
			//equip it.
			GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("slide");
			PD.cristal_chosen = 5;
			PD.save_data();
		}
	}

	// Update is called once per frame
	void Update () {
		//give the numbers
		//loaded
		am1.text = "Loaded: " +PD.mines_n;
		am2.text = "Loaded: " +PD.mmines_n;
		am3.text = "Loaded: " +PD.missiles_n;
		am4.text = "Loaded: " +PD.hmissiles_n;
		//prices	
		w1_txt.text = "" +weapon1_price;
		w2_txt.text = "" +weapon2_price;
		// Weapons 3 and 4 show Owned after purchase, while the consumables always show a price
		// since they can be bought repeatedly.
		if(PD.weapon3_owned == 0) {
			w3_txt.text = "" +weapon3_price;
		}
		else {
			w3_txt.text = "Owned";
		}
		if(PD.weapon4_owned == 0) {
			w4_txt.text = "" +weapon4_price;
		}
		else {
			w4_txt.text = "Owned";
		}
		
		// The default cristal is labelled Owned unconditionally, because it is never bought.
		cd_txt.text =   "Owned";
		if(PD.cristal1_owned == 0) {
			c1_txt.text =  "" +cristal1_price;
		}
		else {
			c1_txt.text =  "Owned";
		}
		if(PD.cristal2_owned == 0) {
			c2_txt.text =  "" +cristal2_price;
		}
		else {
			c2_txt.text =  "Owned";
		}
		if(PD.cristal3_owned == 0) {
			c3_txt.text =  "" +cristal3_price;
		}
		else {
			c3_txt.text =  "Owned";
		}
		if(PD.cristal4_owned == 0) {
			c4_txt.text =  "" +cristal4_price;
		}

		else {
			c4_txt.text =  "Owned";
		}
		if(PD.cristal5_owned == 0) {
			c5_txt.text =  ""+cristal5_price;
		}
		else {
			c5_txt.text =  "Owned";
		}
		//checks for active
		if(PD.cristal_chosen == 0) {
			cd_txt.text = "Equiped";

		}
		if(PD.cristal_chosen == 1) {
			c1_txt.text = "Equiped";
		}
		if(PD.cristal_chosen == 2) {
			c2_txt.text = "Equiped";
		}
		if(PD.cristal_chosen == 3) {
			c3_txt.text = "Equiped";
		}
		if(PD.cristal_chosen == 4) {
			c4_txt.text = "Equiped";
		}
		if(PD.cristal_chosen == 5) {
			c5_txt.text = "Equiped";
		}
		// The weapon 5 and 6 prices do not depend on ownership or selection, so where they are set
		// in Update does not change what shows.
		w5_txt.text = "" +weapon5_price;
		w6_txt.text = "" +weapon6_price;

	}
}
