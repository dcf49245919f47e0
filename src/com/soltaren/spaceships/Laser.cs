using UnityEngine;

namespace com.soltaren.spaceships {
	/// <summary>
	/// Every projectile: lasers, mines and missiles. It flies straight ahead at its speed (a mine has
	/// none) until it hits something or its life time runs out.
	/// </summary>
	public class Laser : MonoBehaviour {

		public int dmg;
		public int player_id;
		public string player_name;
		public bool AI;
		public bool big_projectile;
		public GameObject eplosion;
		public float speed;
		public float life_time = 3;

		// Fired on this client, so it carries this client's player name.
		void Awake () {
			player_name = PhotonNetwork.playerName;
		}

		void Update () {
			transform.Translate(Vector3.up * speed * Time.deltaTime);
			life_time -= Time.deltaTime;
			if (life_time <= 0) {
				destroy_this_biatch();
			}
		}

		public void destroy_this_biatch () {
			PhotonNetwork.Destroy(gameObject);
		}
	}
}
