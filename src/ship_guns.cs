using UnityEngine;

/// <summary>
/// Only holds the ship's gun objects. This class has no behaviour of its own.
/// </summary>
public class ship_guns : MonoBehaviour
{

	public  GameObject[] guns;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
