/*
 * Lets the player page through a fixed array of ship objects, keeping only the chosen one active,
 * and locks ships 1 to 3 until levels 10, 20 and 30. Start reads the level and the saved ship from
 * player_data. next_fun and prev_fun move the index, and manage_ships updates the lock display and
 * saves any unlocked choice back through player_data. Update hides the prev and next buttons at
 * the two ends, and the control buttons write 1 or 2 under the "controls" key.
 */
using UnityEngine;
using UnityEngine.UI;
namespace com.soltaren.spaceships{
public class select_ship : MonoBehaviour
{
	public  GameObject[] ships;

	private  int player_level;

	public  GameObject next_btn;
	public  GameObject prev_btn;

	public  Text current_lvl;
	
	public  GameObject mu_btn;
	public  GameObject si_btn;

	public  GameObject locked_txt_obj;
	public  GameObject lock_s;
	public  player_data PD;
	public  Text locked_txt;
	public  Text guns_txt;


	private  int ship_selected;

	public Sprite ec_on;
	public Sprite hc_on;
	public Sprite ec_off;
	public Sprite hc_off;
	public Image  ec;
	public Image  hc;

	private int ships_unlocked_till;

	// Use this for initialization
	void Start()
	{
		// Start resets the controls to the easy setting every time, whatever was stored before.
		easy_controls();
		player_level = PD.Level;

		// Saved ship numbers are 1-based and the array index is 0-based, so a saved 3 selects
		// ships[2].
		ship_selected = PD.ship_num-1;

		manage_ships();
		for(int i = 0;i<ships.Length;i++)
		{if(ship_selected == i)
			{ships[i].SetActive(true);}
			else{ships[i].SetActive(false);}
		}

	}
	public void next_fun()
	{
		// The index stays within 0 to 3 only because Update hides the next button at 3 and the
		// prev button at 0.
		ship_selected+=1;

		for(int i = 0;i<ships.Length;i++)
		{if(ship_selected == i)
			{ships[i].SetActive(true);}
			else{ships[i].SetActive(false);}
		}
		manage_ships();
	}
public void prev_fun()
	{
		ship_selected-=1;
		
		for(int i = 0;i<ships.Length;i++)
		{if(ship_selected == i)
			{ships[i].SetActive(true);}
			else{ships[i].SetActive(false);}
		}
		manage_ships();
	}

	public  void manage_ships()
	{
		

		// Ship 0 has no level requirement. For ships 1 to 3, a level at or above the threshold
		// saves ship_num as index+1. Below the threshold the two play buttons are hidden and
		// nothing is saved, so the last unlocked ship stays stored. For example, level 12 on index
		// 1 saves ship 2, while level 9 shows "Unlock at level 10".
		if(ship_selected == 0)
		{
			mu_btn.SetActive(true);
			si_btn.SetActive(true);
			locked_txt_obj.SetActive(false);
			guns_txt.text = "1 Gun Ship";
			lock_s.SetActive(false);
			PD.ship_num = 1;
			PD.save_data();
		}
		if(ship_selected == 1)
		{
			if(player_level >= 10)
			{
				mu_btn.SetActive(true);
				si_btn.SetActive(true);
				locked_txt_obj.SetActive(false);
				guns_txt.text = "2 Guns Ship";
				lock_s.SetActive(false);
				PD.ship_num = 2;
				PD.save_data();
				
			}
			else
			{
				mu_btn.SetActive(false);
				si_btn.SetActive(false);
				locked_txt_obj.SetActive(true);
				locked_txt.text = "Unlock at level 10";
				guns_txt.text = "2 Guns Ship";
				lock_s.SetActive(true);
				
			}
		}
		if(ship_selected == 2)
		{
			
			if(player_level >= 20)
			{
				mu_btn.SetActive(true);
				si_btn.SetActive(true);
				locked_txt_obj.SetActive(false);
				guns_txt.text = "3 Guns Ship";
				lock_s.SetActive(false);
				PD.ship_num = 3;
				PD.save_data();
				
			}
			else
			{
				mu_btn.SetActive(false);
				si_btn.SetActive(false);
				locked_txt_obj.SetActive(true);
				locked_txt.text = "Unlock at level 20";
				guns_txt.text = "3 Guns Ship";
				lock_s.SetActive(true);
				
			}

			
		}if(ship_selected == 3)
		{
			
			if(player_level >= 30)
			{
				mu_btn.SetActive(true);
				si_btn.SetActive(true);
				locked_txt_obj.SetActive(false);
				guns_txt.text = "5 Guns Ship";
				lock_s.SetActive(false);
				PD.ship_num = 4;
				PD.save_data();
				
			}
			else
			{
				mu_btn.SetActive(false);
				si_btn.SetActive(false);
				locked_txt_obj.SetActive(true);
				locked_txt.text = "Unlock at level 30";
				guns_txt.text = "5 Guns Ship";
				lock_s.SetActive(true);
				
			}
			
			
		}



	}

	public void easy_controls()
	{
		PlayerPrefs.SetInt("controls",1);
		ec.sprite = ec_on;
		hc.sprite = hc_off;
	}
	public void hard_controls()
	{
		PlayerPrefs.SetInt("controls",2);
		ec.sprite = ec_off;
		hc.sprite = hc_on;
	}


	// Update is called once per frame
	void Update()
	{
		// player_level is read only once, in Start, so this label shows the level from when the
		// scene started.
		current_lvl.text = "Current level : " + player_level;
		if(ship_selected == 0)
		{prev_btn.SetActive(false);}
		else
		{prev_btn.SetActive(true);}

		if(ship_selected == 3)
		{next_btn.SetActive(false);}
		else
		{next_btn.SetActive(true);}
	}
}
}
