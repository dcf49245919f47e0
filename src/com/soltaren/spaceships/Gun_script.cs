using UnityEngine;

namespace com.soltaren.spaceships {
	/// <summary>
	/// One gun of a ship. shoot fires its laser from the gun's position and heading; while shooting
	/// at a target (bots), it turns to the target and fires every fire_rate seconds.
	/// </summary>
	public class Gun_script : MonoBehaviour {

		public GameObject laser;
		public bool AI;
		public int dmg;
		public int player_id;
		public float fire_rate = 1;
		public Transform target;
		public bool shooting;

		private float fire_timer;

		void Update () {
			if (shooting && target != null) {
				Vector3 to_target = target.position - transform.position;
				transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(to_target.y, to_target.x) * Mathf.Rad2Deg - 90);
				fire_timer -= Time.deltaTime;
				if (fire_timer <= 0) {
					fire_timer = fire_rate;
					shoot();
				}
			}
		}

		public void shoot () {
			GameObject L = PhotonNetwork.Instantiate(laser.name, transform.position, transform.rotation, 0);
			L.GetComponent<Laser>().dmg = dmg;
			L.GetComponent<Laser>().player_id = player_id;
			L.GetComponent<Laser>().AI = AI;
		}
	}
}
