using UnityEngine;

public class rateus : MonoBehaviour {
	public GameObject Rateus;
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// The rate prompt appears on every third enable, and then the count resets.
	/// </summary>
	void OnEnable(){
		Shared_Data_info.Shared_Data.rateus+=1;
		if(Shared_Data_info.Shared_Data.rateus < 3) {
			Rateus.SetActive(false);
		}
		else
		{
			Shared_Data_info.Shared_Data.rateus=0;
			Rateus.SetActive(true);
		}
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
