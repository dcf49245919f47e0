/*
 * Drives one spaceship, either a human player's networked ship or a bot. assign_values sets the
 * stats, then Start_ship activates one of four hulls and takes its guns; until that happens Update
 * does nothing. Each frame the owning client runs input, AI or hyperspace movement, then cloak
 * tinting and regeneration, while stats reach other clients through OnPhotonSerializeView. Damage
 * comes in through damage_ship, which switches the music to battle mode. On death a bot is handed
 * back to its Spawner_S, and a human ship leaves the room after a short delay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

namespace com.soltaren.spaceships{
	public class Player_script :Photon.PunBehaviour,IPunObservable
	{

        public bool AI_controled;
        public bool AI_Paused;

		public int     player_level;
		public int      player_id;
		public int 		player_score;
		public int 		player_ship;

		public GameObject   Ship1,Ship2,Ship3,Ship4;
		private SpriteRenderer ship1_s,ship2_s,ship3_s,ship4_s;
		public GameObject[] 	guns;
		public GameObject[] 	ships;
		public float rot_speed;
		public float speed;
		public float  fire_rate = 1;
		public int laser_dmg;

		public float health = 100;
		public float shield_strength;
		public float shield_regen_rate;

		/// <summary>
		/// Set only on the owning client's human ship, in Awake.
		/// </summary>
		public static GameObject LocalPlayerInstance;

		public bool hyperspacing;
		public bool engage_cloak;
		/// <summary>
		/// Countdown to the next volley; 0.1 is the wait before the first shot after the fire stick
		/// is pushed.
		/// </summary>
		private float fire_r = 0.1f;
		/// <summary>
		/// Hyperspace countdown in seconds: the ship starts moving at 0.25 and jumps at 0.
		/// </summary>
		private float hyper_scapcing = 1;
		/// <summary>
		/// Seconds a cloak lasts.
		/// </summary>
		private float clocking = 10;

		/// <summary>
		/// Seconds between bot special moves.
		/// </summary>
		private float special_timer = 20;


        public Spawner_S SS;



        private PhotonView PV;
       [HideInInspector] public Text _name;


        public Vector3 target_position;
        public bool   pursuing;
        public bool   attacking;
        public bool   escaping;


        /// <summary>
        /// A value of 1 steers by pointing the stick in the direction to fly; any other value uses
        /// thrust plus turning.
        /// </summary>
        public int control_set;

        private bool signed;


        private bool in_battle;
        /// <summary>
        /// Seconds after the battle music starts before it fades out and regeneration resumes.
        /// </summary>
        private float in_battle_meter = 20;

        /// <summary>
        /// Seconds between a human ship's death and leaving the room.
        /// </summary>
        private float ship_dead_delay = 1.5f;
        private float max_health;

        /// <summary>
        /// Stays false until Start_ship runs; Update returns early while it is false.
        /// </summary>
        private bool ship_ready;

        private bool ship_dead;

       public GameObject target_ship;
        public GameObject closest_player;
        //---------------

        public float temp_dist;
        public float temp_dist_players;
        
       

		void Awake(){// Sets instance
            // Human ships persist across scenes and get default stats at once; bots are set up
            // later by their spawner in Start.
            if (!AI_controled) {
                DontDestroyOnLoad(this.gameObject);

                assign_values(5, 5, 0.8f, 0.05f, 1);
            }
			if (photonView.isMine) {
                if (!AI_controled)
                {
                  Player_script.LocalPlayerInstance = this.gameObject;
                  // The Photon owner id is copied into every projectile and compared by bots, so
                  // ships of the same owner never target each other.
                  player_id = photonView.ownerId;
                }
			}
				
		}


        /// <summary>
        /// Health is reset to 100 only when it is 0 or below, and then the level bonus is added to
        /// whatever health remains. Example: a dead bot at level 7 gets 100 + 7·40 = 380, which
        /// also becomes shield_strength and max_health.
        /// </summary>
        [PunRPC]  
		public void assign_values(float S, int D, float FR,float SR, int num)
        {

            Debug.Log("**----***----- Assigned"); 

			speed = S;
			laser_dmg = D;
			fire_rate = FR;
			shield_regen_rate = SR;
            if (health <= 0)
            {
                health = 100;
            }
            health += player_level*40;
			shield_strength = health;
            max_health = health;

            // Start_ship has to come last because it sets ship_ready, which lets Update run.
            Start_ship (num);
        } 

        /// <summary>
        /// A bot's level and hull come from its spawner, which picks them from its respawn count.
        /// </summary>
        public void assign_values_AI()
        {
            SS.assign_data();
        }
        

		void Start(){


            if (AI_controled)
            {
                assign_values_AI();
            }     

		}


		public void Start_ship(int num){
			
			// Caches the PhotonView for the ownership check and the four hull renderers that
			// cloak_control tints.
			PV = GetComponent<PhotonView> ();
			ship1_s = Ship1.GetComponent<SpriteRenderer> ();
			ship2_s = Ship2.GetComponent<SpriteRenderer> ();
			ship3_s = Ship3.GetComponent<SpriteRenderer> ();
			ship4_s = Ship4.GetComponent<SpriteRenderer> ();

            get_new_target();

            change_ships (num);

            ship_ready = true;

        }


        /// <summary>
        /// Random.Range with int arguments returns -50..49 on each axis.
        /// </summary>
        public void get_new_target()
        {
            target_position = new Vector3(Random.Range(-50, 50), Random.Range(-50, 50), 0);
        }


        /// <summary>
        /// A num outside 1–4 leaves the active hull and guns unchanged but is still stored in
        /// player_ship.
        /// </summary>
        public void change_ships(int num)
        {
            if (num == 1)
            {
                Ship1.SetActive(true);
                Ship2.SetActive(false);
                Ship3.SetActive(false);
                Ship4.SetActive(false);

                // guns follows the active hull, so firing, AI arming and cloak tinting all act on
                // that hull's guns.
                guns = Ship1.GetComponent<ship_guns>().guns;
            }


            if (num == 2)
            {
                Ship1.SetActive(false);
                Ship2.SetActive(true);
                Ship3.SetActive(false);
                Ship4.SetActive(false);

                guns = Ship2.GetComponent<ship_guns>().guns;
            }


            if (num == 3)
            {
                Ship1.SetActive(false);
                Ship2.SetActive(false);
                Ship3.SetActive(true);
                Ship4.SetActive(false);

                guns = Ship3.GetComponent<ship_guns>().guns;
            }


            if (num == 4)
            {
                Ship1.SetActive(false);
                Ship2.SetActive(false);
                Ship3.SetActive(false);
                Ship4.SetActive(true);

                guns = Ship4.GetComponent<ship_guns>().guns;
            }

            player_ship = num;
        }


        [PunRPC]
		void Update(){





            // The death countdown comes before the readiness and ownership checks; ship_dead is
            // set only for the owner's human ship.
            if (ship_dead)
            {
                ship_dead_delay -= Time.deltaTime;

                if (ship_dead_delay <= 0)
                {
                    ship_dead = false;

                    GameManager.Instance.LeaveRoom();



                }
            }

            



            if (!ship_ready)
            {
                return;
            }
			// Only the owning client moves the ship and runs its timers.
			if (!PV.isMine){
			
                return;
			}




			// While hyperspacing, hyper_control replaces normal steering until the jump finishes.
			if (!hyperspacing) {
				if (AI_controled)
                {
                     
                         AI_control();
                    


                    
				}
                else
                {
					player_control ();
				}
			} else {
				
					hyper_control ();

			
			}
				
			// Cloak tinting and regeneration run whatever the movement mode.
			cloak_control ();

            regen_control();


		}
			


		/// <summary>
		/// Writer and reader must keep the same order and types, because each ReceiveNext is cast
		/// in sequence; changing one side without the other misreads every value after the change.
		/// </summary>
		void IPunObservable.OnPhotonSerializeView (PhotonStream stream, PhotonMessageInfo info)
        {
                Debug.Log("FIRING"); 


            if (stream.isWriting) {
				stream.SendNext(health);
				stream.SendNext(player_level);
				stream.SendNext(player_score);
				stream.SendNext(player_ship);
				stream.SendNext(speed);
				stream.SendNext(laser_dmg);
				stream.SendNext(fire_rate);
				stream.SendNext(shield_strength);
				stream.SendNext(shield_regen_rate);
				
				
			} else {
				
			
				
				health = (float)stream.ReceiveNext();
				player_level = (int)stream.ReceiveNext();
				player_score = (int)stream.ReceiveNext();
				player_ship = (int)stream.ReceiveNext();
				speed = (float)stream.ReceiveNext();
				laser_dmg = (int)stream.ReceiveNext();
				fire_rate = (float)stream.ReceiveNext();
				shield_strength = (float)stream.ReceiveNext();
				shield_regen_rate = (float)stream.ReceiveNext();
				
				
			}
		}




        /// <summary>
        /// The mine, missile and homing-missile spawners each create a networked prefab by resource
        /// name at the ship's pose. They then tag its Laser component with the shooter's id and AI
        /// flag.
        /// </summary>
        public void mine1() {
            GameObject M = PhotonNetwork.Instantiate("Mine1", transform.position, transform.rotation,0);
            M.GetComponent<Laser>().player_id = player_id;
            M.GetComponent<Laser>().AI = AI_controled;
        }

        public void Mmine()
        {
            GameObject M = PhotonNetwork.Instantiate("MMine", transform.position, transform.rotation,0);
            M.GetComponent<Laser>().player_id = player_id;
            M.GetComponent<Laser>().AI = AI_controled;
        }

        public void shoot_missle()
        {
            GameObject M = PhotonNetwork.Instantiate("missle1", transform.position, transform.rotation,0);
            M.GetComponent<Laser>().player_id = player_id;
            M.GetComponent<Laser>().AI = AI_controled;
        }

        public void shoot_home_missle()
        {
            GameObject M = PhotonNetwork.Instantiate("missle2", transform.position, transform.rotation,0);
            M.GetComponent<Laser>().player_id = player_id;
            M.GetComponent<Laser>().AI = AI_controled;
        }

    

        /// <summary>
        /// hyper_control runs the sequence from here and clears the flag when the jump completes.
        /// </summary>
        public void hyperspace_window()
        {
            hyperspacing = true;
            PhotonNetwork.Instantiate("Hyper", transform.position, transform.rotation,0);
        }

    

        /// <summary>
        /// cloak_control keeps the dark tint on for 10 seconds and then clears the flag.
        /// </summary>
        public void cloak()
        {
            engage_cloak = true;
            PhotonNetwork.Instantiate("Cloak", transform.position, transform.rotation,0);
        }


      
        public void player_control()
        {
            //    THIS IS THE PLAYER CONTROL											
            if (control_set == 1)
            {
                // Atan2(y, x) measures the stick direction from the right, and the ship faces its
                // up axis, hence the -90. Example: stick straight up gives 90 - 90 = 0 degrees of
                // rotation.
                float angle = Mathf.Atan2(CrossPlatformInputManager.GetAxis("Vertical"), CrossPlatformInputManager.GetAxis("Horizontal"));
                float horizon = CrossPlatformInputManager.GetAxis("Horizontal");
                float vert = CrossPlatformInputManager.GetAxis("Vertical");

                // With the stick centred the ship keeps its heading and does not move.
                if (horizon != 0 || vert != 0)
                {
                    transform.rotation = Quaternion.Euler(0.0f, 0.0f, angle * Mathf.Rad2Deg - 90);
                    transform.Translate(Vector3.up * speed * Time.deltaTime);
                }

            }
            else
            {

                // The vertical axis scales thrust, so a negative value reverses. A positive
                // horizontal value turns clockwise at rot_speed degrees per second.
                transform.Translate(Vector3.up * speed * Time.deltaTime * CrossPlatformInputManager.GetAxis("Vertical"));
                transform.Rotate(0, 0, -1.0f * CrossPlatformInputManager.GetAxis("Horizontal") * Time.deltaTime * rot_speed);
            }



            //    THIS IS THE FIRE CONTROL
            float h_shoot = CrossPlatformInputManager.GetAxis("Horizontal_s");
            float v_shoot = CrossPlatformInputManager.GetAxis("Vertical_s");
            // While the fire stick is held, every gun fires once per fire_rate seconds, and
            // releasing it resets the wait to 0.1. Example: with fire_rate 0.8 the first volley
            // comes after about 0.1 s, then one every 0.8 s.
            if (h_shoot != 0 || v_shoot != 0)
            {
                if (fire_r <= 0)
                {

                    for (int i = 0; i < guns.Length; ++i)
                    {
                        // Damage is pushed into each gun before every shot, so stat changes take
                        // effect on the next volley.
                        guns[i].GetComponent<Gun_script>().dmg = laser_dmg;

                        guns[i].GetComponent<Gun_script>().shoot();

                    }

                    fire_r = fire_rate;
                }
                else
                {
                    fire_r -= Time.deltaTime;
                }
            }
            else
            {
                fire_r = 0.1f;
            }


        }


        /// <summary>
        /// Each frame the bot does the following: ticks its special timer and finds the nearest
        /// human ship and the nearest ship with another player_id. It pauses when the human is over
        /// 30 units away or there is no target. It starts pursuing within 20 units and arms its
        /// guns within 10. Finally it steers toward target_position.
        /// </summary>
        public void AI_control()
        {

            if (!gameObject.activeInHierarchy)
            {
                return;
            }


            //--------------- OUT  PUT CONTROL

            if (!AI_Paused)
            {
                special_timer -= Time.deltaTime;
            }


            // Every 20 unpaused seconds the bot fires one random special move.
            if (special_timer <= 0 && !AI_Paused)
            {
                special_timer = 20;
                do_special();

            }



            //--------------- TARGET FINDING 



            ships = GameObject.FindGameObjectsWithTag("Player");
            
            // A distance of 0 means nothing found yet, so the first candidate always wins. If no
            // human ship exists, temp_dist_players stays 0 and that alone does not pause the bot.
            temp_dist_players = 0;
            temp_dist = 0;
            target_ship = null;

            foreach (GameObject ship_A in ships)
            {
                float distance = Vector3.Distance(ship_A.transform.position, transform.position);

                if (!ship_A.GetComponent<Player_script>().AI_controled)
                {
                    if (distance < temp_dist_players || temp_dist_players == 0)
                    {
                        temp_dist_players = distance;
                        closest_player = ship_A;
                     
                    }
                }


                
                      

                // The search includes this ship, which the player_id comparison leaves out along
                // with any ship of the same owner.
                if (ship_A.GetComponent<Player_script>().player_id != player_id)
                {

                    if (distance < temp_dist || temp_dist == 0)
                    {
                        temp_dist = distance;
                        target_ship = ship_A;
                     
                    }
                }
            }

            if(temp_dist < 20 && !pursuing)
            {
              
                 pursuing = true;

               
            }





            //---AI PAUSE CONTROL


            if (temp_dist_players > 30 || target_ship == null)
            {
                // Returning here skips movement, and AI_Paused also stops the special timer until
                // a human comes back within 30 units.
                AI_Paused = true;
                pursuing = false;
                attacking = false;

                return;
            }
            else
            {
                AI_Paused = false;

            }







            if (pursuing)
            {
                // While pursuing, the destination follows the target every frame, so the wander
                // logic below does not pick new points.
                target_position = target_ship.transform.position;
      
                if(temp_dist < 10)
                {
                    attacking = true;
                }
                else
                {
                    attacking = false;
                }

            }


            if (attacking)
            {
                // The guns get the target, fire rate and damage, and their shooting flag is set;
                // Gun_script then handles aiming and timing.
                foreach (GameObject gun in guns)
                {

                    gun.GetComponent<Gun_script>().player_id = player_id;
                    gun.GetComponent<Gun_script>().target = target_ship.transform;
                    gun.GetComponent<Gun_script>().fire_rate = fire_rate;
                    gun.GetComponent<Gun_script>().shooting = true;
                    gun.GetComponent<Gun_script>().dmg = laser_dmg;



                }
            }

            if (escaping)
            {

            }




            //-------- NOT ATTACKING AND NOT PURSUING 

            float distance_to_dst = Vector3.Distance(transform.position, target_position);

            // When not pursuing, the bot wanders and picks a new random point once it is within 10
            // units of the current one.
            if (distance_to_dst < 10 && !pursuing)
            {
                get_new_target();
            }



            Vector3 vectorToTarget = target_position - transform.position;
            // The same -90 offset as in player_control lines the target direction up with the
            // ship's up axis.
            float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
            Quaternion q = Quaternion.AngleAxis(angle - 90, Vector3.forward);
            transform.Translate(Vector3.up * speed * Time.deltaTime);
            // Slerp clamps its factor to 1, and at 60 fps Time.deltaTime·500 ≈ 8.3, so in practice
            // the ship turns to face the target at once.
            transform.rotation = Quaternion.Slerp(transform.rotation, q, Time.deltaTime * 500);




           

        }
			
        /// <summary>
        /// For the first 0.75 s the ship holds still, then it moves at double speed for 0.25 s,
        /// then it jumps and the timer resets to 1.
        /// </summary>
        public void hyper_control() {

			hyper_scapcing -= Time.deltaTime;
			if (hyper_scapcing <= 0.25f) {
				transform.Translate(Vector3.up * speed*2 * Time.deltaTime);
			}
			if(hyper_scapcing <= 0){
				hyper_scapcing = 1;
				jump_to_random_location ();
			}
			
		}

		public void jump_to_random_location(){
			hyperspacing = false;
			// Integer range -70..69 on each axis.
			transform.position = new Vector3 (Random.Range (-70, 70), Random.Range (-70, 70), 0);

		}

		/// <summary>
		/// The tint is set again every frame. A cloak gives dark grey on the hull and guns for 10 s
		/// and takes priority over hyperspace. Otherwise the hull is magenta during hyperspace and
		/// white the rest of the time, and the guns go back to white.
		/// </summary>
		public void cloak_control(){

			if (engage_cloak) {

				if (player_ship == 1) {
					ship1_s.color = new Color (0.3f, 0.3f, 0.3f, 1f);
				}

				if (player_ship == 2) {
					ship2_s.color = new Color (0.3f, 0.3f, 0.3f, 1f);
				}

				if (player_ship == 3) {
					ship3_s.color = new Color (0.3f, 0.3f, 0.3f, 1f);
				}
								
		
				if (player_ship == 4) {
					ship4_s.color = new Color (0.3f, 0.3f, 0.3f, 1f);
				}

                foreach (GameObject g in guns){
					g.GetComponent<SpriteRenderer> ().color = new Color (0.3f, 0.3f, 0.3f, 1f);
				}


				clocking -= Time.deltaTime;
				if (clocking <= 0) {
					engage_cloak = false;
					clocking = 10;
				}


			} else {


				if (hyperspacing) {
					if (player_ship == 1) {
						ship1_s.color = Color.magenta;
					}
					
					if (player_ship == 2) {
						ship2_s.color = Color.magenta;
					}
					
					if (player_ship == 3) {
						ship3_s.color = Color.magenta;
					}
					
					
					if (player_ship == 4) {
						ship4_s.color = Color.magenta;
					}

				}

				else {

					if (player_ship == 1) {
						ship1_s.color = Color.white;
					}

					if (player_ship == 2) {
						ship2_s.color = Color.white;
					}

					if (player_ship == 3) {
						ship3_s.color = Color.white;
					}
					
					
					if (player_ship == 4) {
						ship4_s.color = Color.white;
					}

				}

                
					foreach (GameObject g in guns){
						g.GetComponent<SpriteRenderer> ().color = Color.white;
					}


			}



		}

        /// <summary>
        /// Below 100 health Random.Range(1, 3) returns 1 or 2, so hyperspace and cloak are equally
        /// likely. At 100 or more Random.Range(1, 5) picks one of the four attacks.
        /// </summary>
        public void do_special()
        {
            if (health < 100)
            {
                int rand_special = Random.Range(1, 3);
                if (rand_special == 1)
                {
                    hyperspace_window();
                }
                else
                {
                    cloak();
                }
            }
            else
            {
                int rand_special = Random.Range(1, 5);

                if (rand_special == 1)
                {
                    mine1();
                }

                if (rand_special == 2)
                {
                    Mmine();
                }

                if (rand_special == 3)
                {
                    shoot_missle();
                }

                if (rand_special == 4)
                {
                    shoot_home_missle();
                }

                
            }
           }



		/// <summary>
		/// Damage is applied only by the owning client or for a bot. Health at 0 or below shows one
		/// explosion; bots are handed to their spawner and humans start the leave countdown.
		/// </summary>
		[PunRPC]
		public void damage_ship(float amount){

            if (photonView.isMine || AI_controled)
            {
                if (photonView.isMine && !AI_controled)
                {
                    // The mode check keeps repeated hits from restarting the music and from
                    // resetting the 20 s battle timer.
                    if (GameObject.Find("Sound_control").GetComponent<Sound_control>().current_mode != "start_battle")
                    {
                        GameObject.Find("Sound_control").GetComponent<Sound_control>().change_music_mode("start_battle");
                        in_battle_meter = 20;
                        in_battle = true;
                    }
                }

                health -= amount;

                if (health <= 0 && !ship_dead)
                {
                    GameObject.Find("GameManager").GetComponent<GameManager>().explosion_show(transform);

                    if (AI_controled)
                    {
                       Reset_AI();
                    

                    }
                    else
                    {
                        ship_dead = true;
                    }
                }
            }
		}


        public void Reset_AI()
        {
            SS.kill_bot();
            


        }


        /// <summary>
        /// Out of battle, health rises by shield_regen_rate / 10 per second until it reaches
        /// max_health; with the default 0.05 that is 0.005 health per second.
        /// </summary>
        public void regen_control()
        {

            if (!in_battle)
            {
                if (health < max_health)
                {
                    health += shield_regen_rate * Time.deltaTime / 10;

                }
            }
            else
            {
                // When the 20 s run out the music fades out and regeneration starts again.
                in_battle_meter -= Time.deltaTime;
                if(in_battle_meter <= 0)
                {
                    in_battle = false;
                    GameObject.Find("Sound_control").GetComponent<Sound_control>().change_music_mode("end_battle");

                }

            }


        }

	}
}
