/*
 * Shows a sequence of hint objects one at a time. It opens on its own on the first play, which is
 * recorded through the "first_play" PlayerPrefs key, and otherwise starts with all hints hidden.
 */
using UnityEngine;

public class tutorial_script : MonoBehaviour
{
 private bool tutorial_open;
 private int tutorial_hint_num;

 public GameObject [] hints;

	// Use this for initialization
	void Start ()
	{if(PlayerPrefs.GetInt("first_play") == 0)
		{PlayerPrefs.SetInt("first_play" , 1);
			open_close_tutorial();
		}
		else
		{deactivate_all();}
	}

  public void open_close_tutorial()
	{tutorial_open = !tutorial_open;
		if(tutorial_open)
		{deactivate_all();
			// Reopening resumes at the current hint, because only cancel_tutorial resets the index
			// to 0.
			hints[tutorial_hint_num].SetActive(true);
		}
		else
		{deactivate_all();

		}
	}
	public void deactivate_all()
	{foreach(GameObject hint in hints)
		{hint.SetActive(false);}
	}
	public void next_hint()
	{tutorial_hint_num+=1;
		if(tutorial_hint_num >= hints.Length)
		{cancel_tutorial();}
		else{deactivate_all();hints[tutorial_hint_num].SetActive(true);}


	}
	public void cancel_tutorial()
	{deactivate_all();tutorial_open = false; tutorial_hint_num = 0;}

	// Update is called once per frame
	void Update ()
	{

	}
}
