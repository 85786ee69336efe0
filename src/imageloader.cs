using UnityEngine;
using System.Collections;

public class imageloader : MonoBehaviour {
	// Use this for initialization
	public float LoadDelay;
	void Start () {
	
	
	}



	IEnumerator LoadAfterDelay()
	{
		yield return new WaitForSeconds(LoadDelay);

		// Only a delay of exactly 1 loads GamePlay; other delays just hide this object.
		if(LoadDelay==1.0f)
		{
			Application.LoadLevelAsync ("GamePlay");
		}
		transform.gameObject.SetActive (false);
	}

	void OnEnable()
	{
		// WaitForSeconds uses scaled time, so at timeScale 0 the wait would never end.
		Time.timeScale = 1.0f;
		StartCoroutine(LoadAfterDelay());
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	
	}
}
