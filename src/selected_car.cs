/*
 * Highlights one of three car buttons by showing the default images for the others and the
 * selected image only for car e.
 */
using UnityEngine;

public class selected_car : MonoBehaviour {
	public GameObject Car1Default;
	public GameObject Car2Default;
	public GameObject Car3Default;
	public GameObject Car1Selected;
	public GameObject Car2Selected;
	public GameObject Car3Selected;

	public void click(int e)
	{

		// Example: click(2) turns on defaults 1 and 3, then swaps car 2 to selected. An e outside
		// 1 to 3 leaves all three defaults showing and none selected.
		if(e!=1)
			Car1Default.SetActive(true);

		if(e!=2)
			Car2Default.SetActive(true);
		
				
		if(e!=3)
			Car3Default.SetActive(true);
				
		Car1Selected.SetActive(false);
		Car2Selected.SetActive(false);
		Car3Selected.SetActive(false);

				
		if(e==1)
		{
			Car1Default.SetActive(false);
			Car1Selected.SetActive(true);
		}

				
		if(e==2)
		{
			Car2Default.SetActive(false);
			Car2Selected.SetActive(true);
		}

				
		if(e==3)
		{
			Car3Default.SetActive(false);
			Car3Selected.SetActive(true);
		}
	}

	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
