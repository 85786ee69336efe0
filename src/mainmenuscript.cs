/*
 * Drives the main menu: UI buttons call its public methods to swap which menu panel, car preview
 * and track preview is active. Start sets up ads and seeds progress. The car choice goes to
 * Shared_Data_info.Shared_Data.playervehicle, and the race type goes to PlayerPrefs before the
 * loading canvas shows. Money is the PlayerPrefs key economy, which locked_car_en checks and
 * purchase_Car spends.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class mainmenuscript : MonoBehaviour {

	/// <summary>
	/// Index into Track of the preview now shown, kept in 0 to 9 by track_switch.
	/// </summary>
	private int current_track=0;
public	List<GameObject> Track; 
	
	public GameObject menu1,menu2,menu3;
	public GameObject car1,car2,car3;
	public GameObject exit;
	public GameObject store;
	public GameObject Loadingcanvas;
	public GameObject Locked,Locked_car;
	public GameObject buycar,buycar1;
	public Text carprice,car1price;
	public GameObject objs;


	// Use this for initialization
	void Start () {
		MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
		MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId);
		MoPubAds.showBanner ();
		GoogleAnalytics.instance.SendlogForView (GameAnalytics_Views.MainMenu);
	

		// Seeds progress at 1 on first run, so the first track starts unlocked.
		if (PlayerPrefs.GetInt ("track_completed") == 0) {

			PlayerPrefs.SetInt("track_completed",1);
		}


		// A car_sel of 1 opens menu2 instead of menu1 once; clearing it makes the next visit start
		// at menu1.
		if (Shared_Data_info.Shared_Data.car_sel == 1) {
			Shared_Data_info.Shared_Data.car_sel = 0;
			menu1.SetActive(false);		
			menu2.SetActive(true);
		}


	}
	public void store_()
	{
		store.SetActive (true);
	}

	public void camswitch(int e, int f)
	{


	}

	/// <summary>
	/// Hides every top panel before showing obj. The branches below match on the GameObject's name,
	/// so renaming those panels stops their ad and analytics calls.
	/// </summary>
	public void canvas_switch(GameObject obj){
		store.SetActive (false);
		menu1.SetActive(false);		
		menu2.SetActive(false);		
		menu3.SetActive(false);		
		exit.SetActive(false);
			Debug.Log (obj.name);
			obj.SetActive (true);
		if(obj.name=="LevelSelection")
		{
				MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
				GoogleAnalytics.instance.SendlogForView (GameAnalytics_Views.CircutSelection);
		}
		if(obj.name=="Car Selection")
		{
			GoogleAnalytics.instance.SendlogForView (GameAnalytics_Views.CarSelection);
		}
	}
	


	public void exit_game()
	{
			Application.Quit ();
	}

	public void exit_return()
	{
			exit.SetActive(false);
	}

	public void game_play()
	{
		menu1.SetActive(false);		
		menu2.SetActive(false);		
		menu3.SetActive(false);

		PlayerPrefs.SetString ("RaceType", "Circut");

				GoogleAnalytics.instance.SendlogForView (GameAnalytics_Views.CircutInGame);
				Loadingcanvas.SetActive (true);
		}
	
	public void buggy_switch(GameObject obj)
	{
		car1.SetActive(false);		
		car2.SetActive(false);		
		car3.SetActive(false);		
		if(obj.name=="Car1")
		{
				Shared_Data_info.Shared_Data.playervehicle = "Sportscar_1";
		}
		if(obj.name=="Car2")
		{
				Shared_Data_info.Shared_Data.playervehicle = "Sportscar_2";
		}

		if(obj.name=="Car3")
		{
				Shared_Data_info.Shared_Data.playervehicle = "Sportscar_3";
		}
		obj.SetActive(true);	
	}

	public void moreapp_link()
	{
		Application.OpenURL("market://search?q=pub:Example+Game+Works");
	}

	/// <summary>
	/// e is a step such as 1 or -1, and the index wraps within 0 to 9, so Track needs at least ten
	/// entries. Example: from 9 with e=1 it reaches 10 and wraps to 0.
	/// </summary>
	public void track_switch(int e)
	{
		Track [current_track].SetActive (false);
		current_track = current_track + e;
		if (current_track == 10) {
			current_track = 0;
				}
		if (current_track == -1) {
			current_track = 9;
				}
		
		Track[current_track].SetActive(true);
	}
	

	// Update is called once per frame
	void Update () {
	
			if(Input.GetKey("escape")){
				MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
				exit.SetActive(true);
				
			}
	}

	public void enable_locked ()
	{

				Locked.SetActive (true);
		}
				public void dis_locked ()
		{
				Locked.SetActive (false);
				menu2.SetActive (true);
		}

			public void locked_buy()
		{
			Locked.SetActive (false);
			Locked_car.SetActive (false);
			store.SetActive (true);
		}

		public void locked_car_dis(){
				menu3.SetActive (true);
				Locked_car.SetActive (false);
				buycar.SetActive (false);
				buycar1.SetActive (false);
				objs.SetActive (true);
		}
		public void locked_car_en(int e)
		{

				// The price labels must hold plain integers or int.Parse throws. With enough money
				// the matching buy panel opens; otherwise the locked notice shows. objs is hidden
				// either way.
				if (e == 0 &&  PlayerPrefs.GetInt("economy")>=int.Parse(carprice.text) ) {

						buycar.SetActive (true);		
			} else if(e==1 &&  PlayerPrefs.GetInt("economy")>=int.Parse(car1price.text)){
				buycar1.SetActive (true);		
			
			} else {
				Locked_car.SetActive (true);
				}
				objs.SetActive (false);
		}

	public void locked_buy_dis(){
	
			buycar.SetActive (false);
			buycar1.SetActive (false);
	}

	public void purchase_Car(int e)
	{
		// Subtracts the label price and sets the owned flag, while the balance check lives in
		// locked_car_en. Example: 500 in economy with price 300 leaves 200.
		if(e==0)
		{
			PlayerPrefs.SetInt("economy",(PlayerPrefs.GetInt("economy",0)-int.Parse(carprice.text)));
			PlayerPrefs.SetInt("economy_car1",1);
		}
		if(e==1)
		{
			PlayerPrefs.SetInt("economy",(PlayerPrefs.GetInt("economy",0)-int.Parse(car1price.text)));
			PlayerPrefs.SetInt("economy_car2",1);
		}
		objs.SetActive (true);
		buycar.SetActive (false);
		buycar1.SetActive (false);
	}
}	
