/*
 * Holds the player's name, money, stats, owned items and consumable counts in public fields,
 * mirrored to PlayerPrefs. load_game fills the fields, supplying a default name, starter stats on
 * a fresh profile and ship 1 when none is stored. save_data writes the fields back, and reset_game
 * overwrites the stored keys with starting values and then reloads. Callers change the fields and
 * then call save_data to keep the changes.
 */
using UnityEngine;

public class player_data : MonoBehaviour
{
	public  int money;
	public int weapon1_owned;	public int weapon2_owned;	public int weapon3_owned;	public int weapon4_owned;	public int weapon5_owned;	public int weapon6_owned;
	public int cristald_owned;	public int cristal1_owned;	public int cristal2_owned;	public int cristal3_owned;	public int cristal4_owned;	public int cristal5_owned;
	public int cristal_chosen;
	public string player_name;
	public float Health;
	public int Level;
	public int Score;
	public float Speed;
	public int Damage;
	public float FireRate;
	public float Regenration;
	public int next_lvl;
	public int min_lvl;
	public int ship_num;

	public int mines_n;
	public int mmines_n;
	public int missiles_n;
	public int hmissiles_n;

	
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void reset_game()
	{PlayerPrefs.SetString("PN",string.Empty);PlayerPrefs.SetInt("money",100);
		PlayerPrefs.SetInt("w1_",0);PlayerPrefs.SetInt("w2_",0);PlayerPrefs.SetInt("w3_",0);PlayerPrefs.SetInt("w4_",0);PlayerPrefs.SetInt("w5_",0);PlayerPrefs.SetInt("w6_",0);
		PlayerPrefs.SetInt("next_lvl",0);PlayerPrefs.SetInt("min_lvl",0);PlayerPrefs.SetInt("LVL",0);PlayerPrefs.SetInt("score",0);
		PlayerPrefs.SetInt("ship",1);PlayerPrefs.SetInt("mines_n",0);PlayerPrefs.SetInt("mmines_n",0);PlayerPrefs.SetInt("missiles_n",0);PlayerPrefs.SetInt("hmissiles_n",0);
		PlayerPrefs.SetInt("cd",1);PlayerPrefs.SetInt("c1",0);PlayerPrefs.SetInt("c2",0);PlayerPrefs.SetInt("c3",0);PlayerPrefs.SetInt("c4",0);PlayerPrefs.SetInt("c5",0);PlayerPrefs.SetInt("ChoosenC",0);
		PlayerPrefs.SetInt("controls",1);

		load_game();


	}

	public void load_game()
	{
		Debug.Log("Loading");
		// A missing or empty stored name is replaced with the default before the field is filled.
		if(PlayerPrefs.GetString("PN") == string.Empty)
		{

			PlayerPrefs.SetString("PN","guest_ship.IO");
		}
		player_name = PlayerPrefs.GetString("PN");
		money = PlayerPrefs.GetInt("money");
		weapon1_owned = PlayerPrefs.GetInt("w1_");		weapon2_owned = PlayerPrefs.GetInt("w2_");		weapon3_owned = PlayerPrefs.GetInt("w3_");		weapon4_owned = PlayerPrefs.GetInt("w4_");		weapon5_owned = PlayerPrefs.GetInt("w5_");		weapon6_owned = PlayerPrefs.GetInt("w6_");
		cristald_owned = PlayerPrefs.GetInt("cd");
		cristal1_owned = PlayerPrefs.GetInt("c1");		cristal2_owned = PlayerPrefs.GetInt("c2");		cristal3_owned = PlayerPrefs.GetInt("c3");cristal4_owned = PlayerPrefs.GetInt("c4");cristal5_owned = PlayerPrefs.GetInt("c5");
		cristal_chosen = PlayerPrefs.GetInt("ChoosenC");
		next_lvl = PlayerPrefs.GetInt("next_lvl");
		min_lvl = PlayerPrefs.GetInt("min_lvl");

		// LVL 0 marks a fresh profile. The level becomes 1 and the stats come from
		// assign_starter_stats instead of the stored keys. Level is read after this branch, so a
		// fresh profile loads as level 1.
		if(PlayerPrefs.GetInt("LVL") == 0)
		{
			PlayerPrefs.SetInt("LVL",1);
			assign_starter_stats();
		}
		else
		{Speed = PlayerPrefs.GetFloat("speed");
		Damage = PlayerPrefs.GetInt("damage");
		FireRate = PlayerPrefs.GetFloat("firerate");
		Health = PlayerPrefs.GetFloat("strength");
		Regenration = PlayerPrefs.GetFloat("regen");}
		Level = PlayerPrefs.GetInt("LVL");
		Score = PlayerPrefs.GetInt("score");

		// Ship numbers are 1-based. A stored 0 becomes 1, so select_ship computes index 0 rather
		// than -1.
		if(PlayerPrefs.GetInt("ship")==0)
		{PlayerPrefs.SetInt("ship",1);}

		ship_num = PlayerPrefs.GetInt("ship");
		mines_n = PlayerPrefs.GetInt("mines_n");		mmines_n = PlayerPrefs.GetInt("mmines_n");		missiles_n = PlayerPrefs.GetInt("missiles_n");		hmissiles_n= PlayerPrefs.GetInt("hmissiles_n");

		
	}

	/// <summary>
	/// Writes every field except cristald_owned, and the cd key is always stored as 1.
	/// </summary>
	public void save_data()
	{
		//all saved to playerprefs
		PlayerPrefs.SetString("PN",player_name);
		PlayerPrefs.SetInt("money",money);
		PlayerPrefs.SetInt("w1_",weapon1_owned);		PlayerPrefs.SetInt("w2_",weapon2_owned);		PlayerPrefs.SetInt("w3_",weapon3_owned);		PlayerPrefs.SetInt("w4_",weapon4_owned);		PlayerPrefs.SetInt("w5_",weapon5_owned);		PlayerPrefs.SetInt("w6_",weapon6_owned);
		PlayerPrefs.SetFloat("speed",Speed);
		PlayerPrefs.SetInt("damage",Damage);
		PlayerPrefs.SetFloat("firerate",FireRate);
		PlayerPrefs.SetFloat("strength",Health);
		PlayerPrefs.SetFloat("regen",Regenration);
		PlayerPrefs.SetInt("next_lvl",next_lvl);
		PlayerPrefs.SetInt("min_lvl",min_lvl);
		PlayerPrefs.SetInt("LVL",Level);
		PlayerPrefs.SetInt("score",Score);
		PlayerPrefs.SetInt("ship",ship_num);
		PlayerPrefs.SetInt("mines_n",mines_n);		PlayerPrefs.SetInt("mmines_n",mmines_n);		PlayerPrefs.SetInt("missiles_n",missiles_n);		PlayerPrefs.SetInt("hmissiles_n",hmissiles_n);
		PlayerPrefs.SetInt("cd",1);
		PlayerPrefs.SetInt("c1",cristal1_owned);		PlayerPrefs.SetInt("c2",cristal2_owned);		PlayerPrefs.SetInt("c3",cristal3_owned);		PlayerPrefs.SetInt("c4",cristal4_owned);		PlayerPrefs.SetInt("c5",cristal5_owned);
		PlayerPrefs.SetInt("ChoosenC",cristal_chosen);
	}


	/// <summary>
	/// Stores the starting values in PlayerPrefs (speed 5, damage 5, fire rate 0.8, strength 100,
	/// regen 0.02) and reads them back so the fields match. Other fields are not saved here.
	/// </summary>
	public void assign_starter_stats()
	{
		PlayerPrefs.SetFloat("speed",5f);
		PlayerPrefs.SetInt("damage",5);
		PlayerPrefs.SetFloat("firerate",.8f);
		PlayerPrefs.SetFloat("strength",100f);
		PlayerPrefs.SetFloat("regen",.02f);
		PlayerPrefs.SetInt("cd",1);

		Speed = PlayerPrefs.GetFloat("speed");
		Damage = PlayerPrefs.GetInt("damage");
		FireRate = PlayerPrefs.GetFloat("firerate");
		Health = PlayerPrefs.GetFloat("strength");
		Regenration = PlayerPrefs.GetFloat("regen");


	}


}
