using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// The countdown starts at 5:00 and lives only in this component. COLLECT shows once the minutes
/// pass zero.
/// </summary>
public class stayonline_bonus : MonoBehaviour
{
	public Text time_txt;
	public Text bonus_txt;

	public  player_data PD;


	private  float time_minutes = 5;
	private  float time_seconds;
	
	private   float ts;
	private  float tm;

	private  int bonus_amount = 20;


	private  bool collect;

	private int times_collected=1;

	// Use this for initialization
	void Start()
	{
		ts = time_seconds;
		tm = time_minutes;

	}
	

	
	// Update is called once per frame
	void Update () 
	{
		bonus_txt.text = ""+bonus_amount;
		if(collect)
		{ts = 0;
			tm = 0;
			time_txt.text = "COLLECT";
		}
		
		else
		{
			if(ts < 9.5f)
			{time_txt.text = tm.ToString("F0")+":0"+ts.ToString("F0");} else {time_txt.text = tm.ToString("F0")+":"+ts.ToString("F0");}
			ts-=Time.deltaTime;
			if(ts<=0)
			{
				tm-=1;
				if(tm == -1)
				{
					
					collect = true;
				}
				else
				{
					ts = 59;
				}
			}
		}
	}

	public void collect_bonus()
	{
		if(collect)
		{
			
			times_collected+=1;
			// The amount shown is paid, then it triples. The first collect pays 20 and waits 10
			// minutes. The second pays 60 and waits 15.
			tm = time_minutes*times_collected;
			collect = false;
			PD.money+=bonus_amount;
			bonus_amount = bonus_amount *3;
			PD.save_data();
		}
	}
}
