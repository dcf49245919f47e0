/*
 * Drifts, spins and breaks apart when hit. A laser collision subtracts the projectile's damage. At
 * 0 health the asteroid spawns a networked explosion, and then either spawns two copies of the
 * astroid prefab around its edge or, at size 1, removes itself.
 */
using UnityEngine;


namespace com.soltaren.spaceships{
	public class astroid_script :MonoBehaviour {


        public int astroid_health;
		public int astroid_size;
		public GameObject astroid;
	    public GameObject explosion;
        
        public bool apply_test_dmg;

        public Vector3 target_position;

        public float radius;

        private float force_con;


        private int drift_direction;
		
		// Use this for initialization
		void Start () {

            // Int range 1..4, one value for each of the four drift directions in Update.
            drift_direction = Random.Range(1,5);




		
		}

        public void apply_damage(int amo)
        {

            astroid_health -= amo;
           
            // Sizes 3 and 2 both split into two pieces; what size the pieces have depends on the
            // prefab referenced by astroid.
            if (astroid_health <= 0)
            {

               destroyOrDevide();
               PhotonNetwork.Instantiate(explosion.name, transform.position,transform.rotation,0);

            }
            

        }
        public void destroyOrDevide()
        {
            if(astroid_size == 3)
            {
                spawn(2);
            }
            
            if(astroid_size == 2)
            {
                spawn(2);
            }

            if (astroid_size == 1)
            {
               destroy_this();
            }
        }

        public void spawn(int num)
        {
            for(int x = 0; x < num; x++)
            {
                
                int pos_neg = Random.Range(0, 2); 
                int final = 1;
                if (pos_neg == 0 )
                {
                    final = -1;
                }

                if (pos_neg == 1)
                {
                    final = 1;
                }

               

                // Random angle from 0 to 360 degrees. Sin gives x and cos gives y, so theta 90
                // places a piece at (x + radius, y).
                float theta = Random.value * 360;

                Vector3 new_ast = new Vector3(transform.position.x + radius * Mathf.Sin(theta * Mathf.Deg2Rad), transform.position.y + radius * Mathf.Cos(theta * Mathf.Deg2Rad), transform.position.z);

                PhotonNetwork.Instantiate(astroid.name, new_ast , Quaternion.identity,0);
                
            }

            // The original is removed only after its pieces have been spawned.
            destroy_this();

        }

		public void destroy_this(){

            PhotonNetwork.Destroy(gameObject);
		}

        public void get_new_target()
        {
             target_position = new Vector3(UnityEngine.Random.Range(-20, 20), UnityEngine.Random.Range(-20, 20), 0);
        }
		

		// Update is called once per frame
		void Update () {


            // An inspector toggle that applies 2 damage once and then clears itself.
            if (apply_test_dmg)
            {
                apply_test_dmg = false;
                apply_damage(2);
            }


            // The push is applied only below a speed of 1, so the asteroid keeps a slow drift
            // without speeding up without limit.
            if (GetComponent<Rigidbody2D>().velocity.magnitude < 1)
            {
                if(drift_direction == 1)
                {
                    GetComponent<Rigidbody2D>().AddForce(Vector2.right * 0.1f);
                }
                if (drift_direction == 2)
                {
                    GetComponent<Rigidbody2D>().AddForce(Vector2.left * 0.1f);
                }
                if (drift_direction == 3)
                {
                    GetComponent<Rigidbody2D>().AddForce(Vector2.up * 0.1f);
                }
                if (drift_direction == 4)
                {
                    GetComponent<Rigidbody2D>().AddForce(Vector2.down * 0.1f);
                }

            }


			// A fixed 0.3 degrees per frame, so the spin rate follows the frame rate.
			transform.Rotate(0,0,0.3f);

		}


        /// <summary>
        /// Lasers deal their damage, big projectiles also spawn their own explosion, and the
        /// projectile is then removed.
        /// </summary>
        private void OnCollisionEnter2D(Collision2D other) {

            if (other.transform.tag == "laser")
            {
                apply_damage(other.gameObject.GetComponent<Laser>().dmg);
                if (other.transform.gameObject.GetComponent<Laser>().big_projectile)
                {
                    PhotonNetwork.Instantiate(other.transform.gameObject.GetComponent<Laser>().eplosion.name, other.transform.position, Quaternion.identity, 0);
                }
                other.transform.gameObject.GetComponent<Laser>().destroy_this_biatch();

            }
        }
	}

}
