/*
 * Runs a timed pick-up and drop-off for a vehicle. While the car stays in a pick-up or drop-off
 * trigger, each OnTriggerStay call fills a progress image by one step. After 150 calls it freezes
 * the car, starts a passenger walking along its path and switches to a scene camera. Three seconds
 * later, Invoke-scheduled methods restore the car and the main camera. The pick-up branch then
 * enables the drop-off zone, and the drop-off branch pauses the game, shows the completion object
 * and adds coins for the time left.
 */
using UnityEngine;
using UnityEngine.UI;

public class animation_pick_drop_lvl6 : MonoBehaviour {

	public GameObject my_car;
    public GameObject cube_inside_car;
	public GameObject passanger_sitting_in_car;
	public GameObject unload_passanger;
	public GameObject passanger_out_car;
    public GameObject level_comp;
    public GameObject kgfmap;
    public GameObject droppassangercube;
	public GameObject pickpassangercube;


	/// <summary>
	/// Counts OnTriggerStay calls spent in the current zone. Both zones share it, and it resets on
	/// reaching 150 or on any trigger exit.
	/// </summary>
	private float counter;

	public Animator passanger;
	public Animator passanger1;

    /// <summary>
    /// Holds the coins earned from leftover time on the last drop-off. It is static, so every
    /// instance shares it.
    /// </summary>
    public static int remainingtime;
    public Text timertext;

    void Start()
	{
        counter = 0f;

		unload_passanger.SetActive (false);
		// The drop-off zone starts hidden, and only bus_stop_disappear shows it, after a completed
		// pick-up.
		droppassangercube.SetActive (false);



	}

	// Update is called once per frame
	void Update () {

	}

	void OnTriggerStay(Collider other){
	
		if (other.gameObject.tag == "PassengerPick6") {

			counter++;

			// The fill goes from 0 to 1 over 150 calls, so a counter of 75 gives 0.5.
			GameObject.Find ("filled").GetComponent<Image> ().fillAmount = counter/150;



			// Exact equality holds because the counter only grows in whole steps from 0.
			if (counter == 150f) {
				counter = 0f;
				GameObject.Find ("filled").GetComponent<Image> ().fillAmount = 0f;
				// Making the body kinematic keeps the car from moving while the passenger walks.
				my_car.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
				passanger.gameObject.GetComponent<pathFollower> ().enabled = true;
				passanger.gameObject.GetComponent<pathFollower> ().speed = 2;
				passanger.gameObject.GetComponent<Animator> ().SetBool ("is_walk", true);
				cube_inside_car.SetActive (true);
				GameObject.Find ("RCCMainCamera").GetComponent<Camera> ().enabled = false;
				GameObject.Find ("vehicle_camCamera").GetComponent<Camera> ().enabled = true;
				// Disabling the pick-up collider stops this zone from triggering a second time.
				GameObject.Find ("PickPassanger6").GetComponent<CapsuleCollider> ().enabled = false;
				Invoke ("bus_stop_disappear", 3f);
				Invoke ("pickpassenger_camera_appear", 3f);
			}
		} else if (other.gameObject.tag == "PassengerDrop6") {

			counter++;

			GameObject.Find ("filled").GetComponent<Image> ().fillAmount = counter/150;

			if (counter == 150f) {
				counter = 0f;
				GameObject.Find ("filled").GetComponent<Image> ().fillAmount = 0f;
								
								my_car.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
				unload_passanger.SetActive (true);
				passanger_out_car.SetActive (true);


				passanger1.gameObject.GetComponent<Animator> ().SetBool ("is_walk", true);

								passanger1.gameObject.GetComponent<pathFollower> ().enabled = true;
				passanger1.gameObject.GetComponent<pathFollower> ().speed = 2;
				GameObject.Find ("RCCMainCamera").GetComponent<Camera> ().enabled = false;
				GameObject.Find ("vehicle_camCamera2").GetComponent<Camera> ().enabled = true;
				GameObject.Find ("DropPassanger6").GetComponent<CapsuleCollider> ().enabled = false;
				Invoke ("scnd_bus_stop_dissapear", 3f);
				Invoke ("drop_passenger_camera_appear", 3f);
			}
		} 

	}

	/// <summary>
	/// Leaving any trigger, even an unrelated one, empties the progress.
	/// </summary>
	void OnTriggerExit(Collider other){

		counter = 0f;

		GameObject.Find ("filled").GetComponent<Image> ().fillAmount = counter;

	}

	public void bus_stop_disappear(){
		my_car.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
        cube_inside_car.SetActive(false);
		passanger_sitting_in_car.SetActive (false);
		pickpassangercube.SetActive (false);
		droppassangercube.SetActive (true);

	}

	public void pickpassenger_camera_appear(){
		GameObject.Find ("RCCMainCamera").GetComponent<Camera> ().enabled = true;
		GameObject.Find ("vehicle_camCamera").GetComponent<Camera> ().enabled = false;
	}

	public void drop_passenger_camera_appear(){
		GameObject.Find ("RCCMainCamera").GetComponent<Camera> ().enabled = true;
		GameObject.Find ("vehicle_camCamera2").GetComponent<Camera> ().enabled = false;
	}

	public void scnd_bus_stop_dissapear(){
		my_car.gameObject.GetComponent<Rigidbody> ().isKinematic = false;


		GameObject.Find ("filled").GetComponent<Image> ().enabled = false;
       kgfmap.SetActive(false);
		// Setting timeScale to 0 pauses physics and anything else driven by scaled time.
		Time.timeScale=0;
		level_comp.SetActive (true);
        int timeremaining = PlayerPrefs.GetInt("TimeLeft");
        int TempTotalcoins = PlayerPrefs.GetInt("TotalCoins");
        // Each unit of TimeLeft is worth 10 coins, so a TimeLeft of 12 adds 120 to the stored
        // total.
        remainingtime = timeremaining * 10;
        TempTotalcoins = TempTotalcoins + remainingtime;
        PlayerPrefs.SetInt("TotalCoins", TempTotalcoins);
        print(TempTotalcoins);
        timertext.text = "" + TempTotalcoins;
        unlock();

	}

    void unlock()
    {
        int selectlevel = PlayerPrefs.GetInt("SelectLevel");
        int highestlevel = PlayerPrefs.GetInt("HighestLevel");
        print("sl" + selectlevel);
        print("hl" + highestlevel);
        // HighestLevel rises only when the selected level is above it, so replaying an earlier
        // level never lowers it.
        if (selectlevel >= highestlevel + 1)
        {
            PlayerPrefs.SetInt("HighestLevel", selectlevel);
        }
    }
}
