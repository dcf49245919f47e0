/*
 * Manages one bot slot, compared every frame with the number of players in the room. Once enough
 * players join to fill the slot, the bot is hidden and its name removed; otherwise the bot is
 * shown while activated. When the bot dies, kill_bot hides it and moves it home. After 10 seconds
 * assign_data revives it with stronger stats, and its name is registered again.
 */
using UnityEngine;
using com.soltaren.spaceships;
using System.Collections;


namespace com.soltaren.spaceships{

    public class Spawner_S : MonoBehaviour
    {

        [HideInInspector] public bool activated;
        public bool Start_with_AI;

        public int spawner_num;


        public GameObject My_Bot;

        public GameManager GM;

        private string N;

        private int times_respawnes;


        private Player_script PS;

        void Start () {


            activated = true;

            random_name();


            if (Start_with_AI)
            {
                PS = My_Bot.GetComponent<Player_script>();
            }


		}

        public void random_name()
        {
            // The name is picked by spawner_num from GameManager's list, so a spawner always
            // registers the same name.
            N = GM.names[spawner_num];
            GM.add_bot(N);
        }


        void Update () {

            if (!Start_with_AI)
            {
                return;
            }

            // Example: spawner 2 with 2 players gives 2 <= 2, so the bot is hidden; with 1 player
            // it is shown. This runs every frame, so remove_bot is called each frame while hidden.
            if(spawner_num <= PhotonNetwork.playerList.Length)
            {
                
                My_Bot.SetActive(false);

                GM.remove_bot(N);
             

       
            }
            else 
            {

                if (activated)
                {
                    My_Bot.SetActive(true);

                 
                }
                else
                {
                   
                    My_Bot.SetActive(false);
                }
            }




        }


        public void kill_bot()
        {

            activated = false;
            
            StartCoroutine(counter(10));
            // The bot waits at the spawner's position while inactive and reappears there.
            My_Bot.transform.position = transform.position;

        }

        IEnumerator counter(float secs)
        {

            yield return new WaitForSeconds(secs);

            assign_data();
            

            random_name();
         
        }


        public void assign_data()
        {

            if (!Start_with_AI)
            {
                return;
            }

            PS = My_Bot.GetComponent<Player_script>();


            // The first setup, called through the bot's Start, counts as respawn 1. Random.Range
            // excludes its int upper bound, so counts 1–2 give hull 1 at level 5–9, 3–9 give level
            // 11–22 with hull 2 and then hull 3, and 10–14 give hull 4 at level 23–39.
            times_respawnes ++;

            PS.AI_Paused = false;
            PS.pursuing = false;
            PS.attacking = false;
            PS.temp_dist = 0;
            PS.target_ship = null;
            activated = true;


            if (times_respawnes < 3)
            {
                PS.player_level = Random.Range(5,10);

                PS.assign_values(5, 5, 0.8f, 0.2f, 1);


              



            }
            if (times_respawnes <6 && times_respawnes >= 3)
            {
                PS.player_level = Random.Range(11,23);

                PS.assign_values(5, 7, 0.8f, 0.2f, 2);



            }

            if (times_respawnes < 10 && times_respawnes >= 6)
            {
                PS.player_level = Random.Range(11,23);

                PS.assign_values(5.5f, 8, 0.8f, 0.2f, 3);



            }

            if (times_respawnes < 15 && times_respawnes >= 10)
            {
                PS.player_level = Random.Range(23,40);

                PS.assign_values(5.5f, 9, 0.8f, 0.2f, 4);



            }







        }



    }
}
