using UnityEngine;

public class pausepanelbuggy : MonoBehaviour {
	public GameObject buckycanvas;
	public GameObject buckypause;
	
	/// <summary>
	/// While this panel is active, the HUD canvas and pause button stay hidden.
	/// </summary>
	public void OnEnable()
	{
		buckycanvas.SetActive (false);
		buckypause.SetActive (false);
	}
	
	public void OnDisable()
	{
		buckycanvas.SetActive (true);
		buckypause.SetActive (true);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
