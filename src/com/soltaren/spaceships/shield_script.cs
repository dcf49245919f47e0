/*
 * Routes hits on a shield to its Player_script. An asteroid contact deals 10 damage. A laser
 * contact deals the laser's dmg, plays the Hit animation, destroys the laser and, for a big
 * projectile, spawns its explosion through PhotonNetwork. Shields marked AI_controled ignore
 * lasers that carry their own player_id. Other shields ignore lasers whose player_name matches
 * their PhotonView owner's name, unless the laser is flagged AI.
 */
using UnityEngine;
namespace com.soltaren.spaceships{
public class shield_script : Photon.PunBehaviour
{
	public  SpriteRenderer shield_visual;
	public  float health;
	public  Player_script PS;
	public  int player_id;
	public  Animator sprite_animation;
	public  bool AI_controled;


	public Color shield_color = Color.blue;

	public float H;
	public SpriteRenderer SR;

	public float perc;
	// Use this for initialization
	void Start()
	{	player_id = PS.player_id;
		health = PlayerPrefs.GetFloat("health");
		H = health;
		

		// H is set equal to health, so perc is 1 for any nonzero health, and with health 0 it
		// becomes 0/0, which is NaN.
		perc = ((H/health*100)/100);
	}

	public void apply_dmg(float power)
	{
		PS.damage_ship(power);
		play_effect();



	}
	void play_effect()
	{sprite_animation.SetTrigger("Hit");}



	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.transform.tag == "astroid")
			{apply_dmg(10);}
		if(other.transform.tag == "laser")
			{
			if(AI_controled)
			{if(other.transform.gameObject.GetComponent<Laser>().player_id == player_id )return;
				// apply_dmg also calls play_effect, so a laser hit sets the Hit trigger twice.
				play_effect();
				apply_dmg(other.transform.gameObject.GetComponent<Laser>().dmg );
				other.transform.gameObject.GetComponent<Laser>().destroy_this_biatch();

				if(other.transform.gameObject.GetComponent<Laser>().big_projectile)
					{
					PhotonNetwork.Instantiate(other.transform.gameObject.GetComponent<Laser>().eplosion.name,other.transform.position,Quaternion.identity,0);
					}
			}else
			{
				if(other.transform.gameObject.GetComponent<Laser>().player_name != gameObject.GetComponent<PhotonView>().owner.name
				   ||other.transform.gameObject.GetComponent<Laser>().AI){
					play_effect();
					apply_dmg(other.transform.gameObject.GetComponent<Laser>().dmg );
					other.transform.gameObject.GetComponent<Laser>().destroy_this_biatch();
					
					if(other.transform.gameObject.GetComponent<Laser>().big_projectile)
					{
						PhotonNetwork.Instantiate(other.transform.gameObject.GetComponent<Laser>().eplosion.name,other.transform.position,Quaternion.identity,0);
					}
				}
				}
			}
		
	}
	
	// Update is called once per frame
	void Update ()
	{

			
			perc = ((H/health*100)/100);


	
	}
}
}
