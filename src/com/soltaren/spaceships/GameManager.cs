using System.Collections.Generic;
using UnityEngine;

namespace com.soltaren.spaceships {
	/// <summary>
	/// Runs the match on this client: spawns the local ship with the saved stats, keeps the names of
	/// the bots in play for the battle console, shows explosions and takes the player out of the room.
	/// </summary>
	public class GameManager : Photon.PunBehaviour {

		public static GameManager Instance;

		public GameObject player_prefab;
		public GameObject explosion;
		public string[] names;
		public player_data PD;
		public console_script console;

		private List<string> bots_in_play = new List<string>();

		void Awake () {
			Instance = this;
		}

		// The local ship spawns at this object's position and gets the saved stats, ship and controls.
		void Start () {
			PD.load_game();
			GameObject ship = PhotonNetwork.Instantiate(player_prefab.name, transform.position, Quaternion.identity, 0);
			Player_script PS = ship.GetComponent<Player_script>();
			PS.control_set = PlayerPrefs.GetInt("controls");
			PS.photonView.RPC("assign_values", PhotonTargets.AllBuffered, PD.Speed, PD.Damage, PD.FireRate, PD.Regenration, PD.ship_num);
		}

		public void add_bot (string bot_name) {
			bots_in_play.Add(bot_name);
			console.sng_msg(bot_name + " joined the battle");
		}

		/// <summary>
		/// Spawners call this every frame while their bot is out, so only a name still in play is told.
		/// </summary>
		public void remove_bot (string bot_name) {
			if (bots_in_play.Remove(bot_name)) {
				console.sng_msg(bot_name + " left the battle");
			}
		}

		public void explosion_show (Transform T) {
			PhotonNetwork.Instantiate(explosion.name, T.position, T.rotation, 0);
		}

		public void LeaveRoom () {
			PhotonNetwork.LeaveRoom();
		}

		public override void OnLeftRoom () {
			PhotonNetwork.LoadLevel("Menu");
		}
	}
}
