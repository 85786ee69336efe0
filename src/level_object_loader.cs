/*
 * Swaps scene states: activate deactivates every object in Disable, then activates every object in
 * Enable.
 */
using UnityEngine;
using System.Collections.Generic;

public class level_object_loader : MonoBehaviour {
	public List<GameObject> Enable=new  List<GameObject>(); 
	
	public List<GameObject> Disable=new List<GameObject>(); 
	
	void Start () {
	
	
	
	}
	
	void disable(){

		for (int i=0; i<Disable.Count; i++) {
			Disable[i].SetActive(false);
		}


	
	}
	
	void enable(){
		for (int i=0; i<Enable.Count; i++) {
			Enable[i].SetActive(true);
		}

	}

	/// <summary>
	/// Disabling runs first, so an object listed in both lists ends up active.
	/// </summary>
	public void activate()
	{
		disable ();
		enable ();


	}
	

	
	// Update is called once per frame
	void Update () {
	
	}
}
