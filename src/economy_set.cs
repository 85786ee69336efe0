using UnityEngine;
using UnityEngine.UI;

public class economy_set : MonoBehaviour {

/// <summary>
/// Refreshed every frame, so coin changes show at once; a missing key shows 0.
/// </summary>
public Text txt;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

txt.text=PlayerPrefs.GetInt("economy",0)+" $";
	
	}
}
