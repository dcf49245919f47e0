/*
 * Spins the object about its Y axis at rotate_speed degrees per second while rotate_animation is
 * set.
 */
using UnityEngine;

public class UI_Animations : MonoBehaviour {


    //----Rotate 

    public bool rotate_animation;
    public float rotate_speed;

	void Start () {
	}
	
	void Update () {

        if (rotate_animation)
        {
            transform.Rotate(0,rotate_speed * Time.deltaTime, 0);
        }


    }
}
