using UnityEngine;

namespace com.soltaren.spaceships {
	/// <summary>
	/// Arena edge: asteroids that touch it are destroyed, and a ship whose shields touch it is
	/// reset if AI or takes its player out of the room.
	/// </summary>
	public class outbounds : MonoBehaviour {
		
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {

		}
		//check for total shield failure 
		void OnCollisionEnter2D(Collision2D other) {
			if(other.transform.tag == "astroid") {
				other.gameObject.GetComponent<astroid_script>().destroy_this();
			}
			// Depends on shield_script.PS being set; a human player leaves the network room rather
			// than being respawned.
			if(other.transform.tag == "Shields" ) {
				Debug.Log("Hitting");
				if (other.gameObject.GetComponent<shield_script>().PS.AI_controled) {
					other.gameObject.GetComponent<shield_script>().PS.Reset_AI();
				}
				else if (other.gameObject.GetComponent<shield_script>().PS.photonView.isMine) {
					GameManager.Instance.LeaveRoom();
				}
			}

		}
	}
}
