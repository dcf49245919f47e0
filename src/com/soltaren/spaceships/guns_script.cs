/*
 * Drives a six-slot weapon bar. Each shoot_weaponN call first checks that slot's ammo count or
 * ownership flag in the shared player_data and its cooling flag. If both pass, it spends one
 * charge and saves when the slot uses ammo, then tells the local Player_script to fire. Update
 * counts down every cooling slot by frame time, showing its cooldown overlay and disabled sprite
 * until the timer reaches zero, then clears the flag. Sprites are set from availability by
 * assign_sprites and then overridden for cooling slots, and ammo counters are redrawn from
 * player_data every frame.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.soltaren.spaceships {
	public class guns_script : MonoBehaviour {		


		//my refs
		public Player_script Player;
		public player_data PD;
		/// <summary>
		/// Cooldowns: 5 seconds for slots 1, 2, 5 and 6, 60 for slots 3 and 4; Update resets each
		/// slot to the same value when its cooldown ends.
		/// </summary>
		public float  w1_cool_time = 5;
		public float  w2_cool_time = 5;
		public float  w3_cool_time = 60;
		public float  w4_cool_time = 60;
		public float  w5_cool_time = 5;
		public float  w6_cool_time = 5;
		public Image weapon1;
		public Image weapon2;
		public Image weapon3;
		public Image weapon4;
		public Image weapon5;
		public Image weapon6;
		public Sprite w1_dis;
		public Sprite w2_dis;
		public Sprite w3_dis;
		public Sprite w4_dis;
		public Sprite w5_dis;
		public Sprite w6_dis;
		public Sprite w1_ac;
		public Sprite w2_ac;
		public Sprite w3_ac;
		public Sprite w4_ac;
		public Sprite w5_ac;
		public Sprite w6_ac;
		public GameObject w1_cool;
		public GameObject w2_cool;
		public GameObject w3_cool;
		public GameObject w4_cool;
		public GameObject w5_cool;
		public GameObject w6_cool;
		public bool w1_cooling;
		public bool w2_cooling;
		public bool w3_cooling;
		public bool w4_cooling;
		public bool w5_cooling;
		public bool w6_cooling;
		public Text mines_n;
		public Text mmine_n;
		public Text  missile_n;
		public Text  hmissile_n;
		// Use this for initialization
		void Start () {
			// Player is taken from the local player instance rather than the Inspector, so a local
			// player must exist when this runs; PD is read right after by assign_sprites and is
			// not set anywhere in this class.
			Player = Player_script.LocalPlayerInstance.GetComponent<Player_script>();
			assign_sprites();
			// Overlays start hidden; Update shows one only while its slot is cooling.
			w1_cool.SetActive(false);
			w2_cool.SetActive(false);
			w3_cool.SetActive(false);
			w4_cool.SetActive(false);
			w5_cool.SetActive(false);
			w6_cool.SetActive(false);

		
		}
		public void shoot_weapon1 () {
			// Both the stock check and the cooling flag must pass; with zero mines or during a
			// cooldown the call does nothing, so repeated presses cannot fire twice within one
			// cooldown.
			if(PD.mines_n >=1 && !w1_cooling) {
				w1_cooling = true;
				PD.mines_n -=1;
				// Saving right after the decrement keeps the stored count in step with the count
				// shown on the bar.
				PD.save_data();
				Player.mine1();
			}
		}
		public void shoot_weapon2 () {
			if(PD.mmines_n >=1 && !w2_cooling) {
				PD.mmines_n -=1;
				w2_cooling = true;
				PD.save_data();
				Player.Mmine();
			}
		}
		public void shoot_weapon3 () {
			// Slots 3 and 4 use no stock: an owned flag of 1 is the only gate besides the
			// cooldown, so they can be used once per 60-second cooldown for as long as they are
			// owned.
			if(PD.weapon3_owned == 1 && !w3_cooling) {
				w3_cooling = true;
				Player.hyperspace_window();

			}
		}
		public void shoot_weapon4 () {
			if(PD.weapon4_owned ==1 && !w4_cooling) {
				w4_cooling = true;
				Player.cloak();
			}
		}
		public void shoot_weapon5 () {
			if(PD.missiles_n >=1 && !w5_cooling) {
				PD.missiles_n -=1;
				w5_cooling = true;
				PD.save_data();
				Player.shoot_missle();
			}
		}
		public void shoot_weapon6 () {
			if(PD.hmissiles_n >=1 && !w6_cooling) {
				PD.hmissiles_n -=1;
				w6_cooling = true;
				PD.save_data();
				Player.shoot_home_missle();
			}
		}
		/// <summary>
		/// Picks the active sprite when a slot can be used (stock of at least 1, or owned flag 1)
		/// and the disabled sprite otherwise; cooldown state is not considered here.
		/// </summary>
		public void assign_sprites() {
			if (PD.mines_n >=1) {
				weapon1.sprite = w1_ac;
			}
			else {
				weapon1.sprite = w1_dis;
			}
			if(PD.mmines_n >=1) {
				weapon2.sprite = w2_ac;
			}
			else {
				weapon2.sprite = w2_dis;
			}
			if(PD.weapon3_owned == 1) {
				weapon3.sprite = w3_ac;
			}
			else {
				weapon3.sprite = w3_dis;
			}
			if(PD.weapon4_owned == 1) {
				weapon4.sprite = w4_ac;
			}
			else {
				weapon4.sprite = w4_dis;
			}
			if (PD.missiles_n >=1) {
				weapon5.sprite = w5_ac;
			}
			else {
				weapon5.sprite = w5_dis;
			}
			if(PD.hmissiles_n >=1) {
				weapon6.sprite = w6_ac;
			}
			else {
				weapon6.sprite = w6_dis;
			}
		}
		// Update is called once per frame
		void Update () {
			// Runs first so the cooling blocks below can override it with the disabled sprite; in
			// the other order a cooling slot that still has stock would show as active.
			assign_sprites();
			if(w1_cooling) {
				// Example: with a 5-second timer and a steady 0.02 s frame time, the slot stays
				// cooling for about 250 frames; the last step can take the timer below zero, which
				// the <= check still catches.
				w1_cool_time -= Time.deltaTime;
				w1_cool.SetActive(true);
				weapon1.sprite = w1_dis;
				if(w1_cool_time <=0) {
					w1_cool_time = 5;
					w1_cooling = false;
					w1_cool.SetActive(false);
					weapon1.sprite = w1_ac;

				}
				
			}
			if(w2_cooling) {
				w2_cool_time -= Time.deltaTime;
				w2_cool.SetActive(true);
				weapon2.sprite = w2_dis;
				if(w2_cool_time <=0) {
					w2_cool_time = 5;
					w2_cooling = false;
					w2_cool.SetActive(false);
					weapon2.sprite = w2_ac;

				}
				
			}
			if(w3_cooling) {
				w3_cool_time -= Time.deltaTime;
				w3_cool.SetActive(true);
				weapon3.sprite = w3_dis;
				if(w3_cool_time <=0) {
					// Restoring 60 makes the next use of slot 3 wait the full period again.
					w3_cool_time = 60;
					w3_cooling = false;
					w3_cool.SetActive(false);
					weapon3.sprite = w3_ac;

				}
			}
			if(w4_cooling) {
				w4_cool_time -= Time.deltaTime;
				w4_cool.SetActive(true);
				weapon4.sprite = w4_dis;
				if(w4_cool_time <=0) {
					w4_cool_time = 60;
					w4_cooling = false;
					w4_cool.SetActive(false);
					weapon4.sprite = w4_ac;

				}
			}
			if(w5_cooling) {
				w5_cool_time -= Time.deltaTime;
				w5_cool.SetActive(true);
				weapon5.sprite = w5_dis;
				if(w5_cool_time <=0) {
					w5_cool_time = 5;
					w5_cooling = false;
					w5_cool.SetActive(false);
					weapon5.sprite = w5_ac;

				}
				
			}
			if(w6_cooling) {
				w6_cool_time -= Time.deltaTime;
				w6_cool.SetActive(true);
				weapon6.sprite = w6_dis;
				if(w6_cool_time <=0) {
					w6_cool_time = 5;
					w6_cooling = false;
					w6_cool.SetActive(false);
					weapon6.sprite = w6_ac;

				}
				
			}
			// Counters are rebuilt from player_data each frame, so purchases or spends made
			// elsewhere show up without any callback.
			mines_n.text = "" +PD.mines_n;
			mmine_n.text = "" + PD.mmines_n;
			missile_n.text = "" + PD.missiles_n;
			hmissile_n.text = "" + PD.hmissiles_n;
		
		
		}
	}
}
