/*
 * Plays short sound effects and controls the music on a single AudioSource that survives scene
 * loads. play_sound fires one-shot clips by key. change_music_mode only restarts or stops the
 * source and sets a fade flag. Update then moves the volume toward 0 or 1 each frame, so a full
 * fade in or out takes about one second.
 */
using UnityEngine;

public class Sound_control : MonoBehaviour {

    public AudioSource AS;

    public AudioClip menu_sound;
    public AudioClip btn_s;
    public AudioClip Loading_s;
    public AudioClip slide_s;
    public AudioClip buy_s;
    public AudioClip deny_s;
    public AudioClip end_hit_s;
    public AudioClip lvl_up_s;

    private bool fade_out;
    /// <summary>
    /// Holds the last event passed to change_music_mode, including events it does not recognise;
    /// Player_script reads it so repeated hits do not restart the battle music.
    /// </summary>
    public string current_mode;








    void Start () {
	
        DontDestroyOnLoad(transform.gameObject);
    }


    /// <summary>
    /// Each key is checked on its own and at most one matches, so an unknown key plays nothing.
    /// </summary>
    public void play_sound(string S)
    {

        if(S == "btn")
        {
            AS.PlayOneShot(btn_s);
        }


        if (S == "loading")
        {
            AS.PlayOneShot(Loading_s);
        }

        if (S == "slide")
        {
            AS.PlayOneShot(slide_s);
        }


        if (S == "buy")
        {
            AS.PlayOneShot(buy_s);
        }

        if (S == "deny")
        {
            AS.PlayOneShot(deny_s);
        }

        if (S == "end_hit")
        {
            AS.PlayOneShot(end_hit_s);
        }


        if (S == "lvl_up")
        {
            AS.PlayOneShot(lvl_up_s);
        }

    }




    public void change_music_mode(string music_event)
    {
        if (music_event == "menu")
        {
           
            // Stop followed by Play restarts the clip from its beginning instead of resuming it.
            AS.Stop();
            AS.Play();

            AS.volume = 1;
            fade_out = false;
        }





        if(music_event == "loading")
        {
            fade_out = true;

        }



        if(music_event == "start_battle")
        {
            AS.Stop();
            AS.Play();
            fade_out = false;
        }



        if (music_event == "end_battle")
        {
            
            fade_out = true;

        }

        if(music_event == "clean_cut")
        {
            AS.volume = 1;
            AS.Stop();
        }

        current_mode = music_event;

    }






	void Update () {


        // The volume changes by Time.deltaTime per frame, i.e. one unit per second; at 60 fps that
        // is about 0.017 per frame, so going from 1 to 0 takes roughly 60 frames.
        if (fade_out)
        {

            if (AS.volume > 0)
            {
                AS.volume -= Time.deltaTime;
            }
        }
        else
        {
            if (AS.volume < 1)
            {
                AS.volume += Time.deltaTime;
            }

        }

       


    }


}
