/*
 * Each of the seven offer handlers only finds the object named Sound_control and plays its "btn"
 * sound. No purchase logic runs here.
 */
using UnityEngine;

public class shop_script : MonoBehaviour
{
	public branding BS;
	public player_data PD;

	// Use this for initialization
	void Start()
	{
	
	}
	public void buy_offer1()
	{
		// GameObject.Find runs on every click and returns null when no active object has that
		// name, and the GetComponent call then throws.
		GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("btn");
	}	public void buy_offer2()
	{
		GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("btn");
	}	public void buy_offer3()
	{
		GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("btn");
	}	public void buy_offer4()
	{
		GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("btn");
	}	public void buy_offer5()
	{
		GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("btn");
	}	public void buy_offer6()
	{
		GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("btn");
	}	public void buy_offer7()
	{
		GameObject.Find("Sound_control").GetComponent<Sound_control>().play_sound("btn");
	}



	// Update is called once per frame
	void Update()
	{
	
	}
}
