/*
 * Runs level 2 with one passenger per stop. 150 unbroken OnTriggerStay calls inside a
 * PassengerPick2 or PassengerDrop2 trigger fill the "filled" Image, freeze the car, start a walker
 * and switch to a stop camera. Three seconds later, Invoke releases the car and restores the main
 * camera. The pickup also swaps the pick cube for the drop cube. The drop-off ends the level, pays
 * 10 coins per saved TimeLeft unit and may raise HighestLevel. Leaving any trigger clears
 * progress.
 */
using UnityEngine;
using UnityEngine.UI; 

public class animation_pick_drop_lvl2: MonoBehaviour {

	public GameObject my_car, cube_inside_car,passanger_sitting_in_car,unload_passanger,passanger_out_car, level_comp,kgfmap,dropPassangercube,pickpassangercube;
    /// <summary>
    /// Counts consecutive stay calls, and both stops share it. It must reach exactly 150 before
    /// OnTriggerExit clears it.
    /// </summary>
    float counter;
    public static int remainingtime;
    public Text timertext;
    public Animator level_2_passanger, Level_2_passanger1;
    
    // Use this for initialization
    void Start () {
        counter = 0;
        unload_passanger.SetActive(false);
        // The drop cube is hidden until bus_stop_disappear runs, so the drop-off only becomes
        // available after the pickup.
        dropPassangercube.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PassengerPick2")
        {
            counter++;
            // After 30 calls the bar shows 30/150 = 0.2. counter is a float, so the result is not
            // truncated.
            GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150f;

            if (counter == 150f)
            {
                counter = 0;
                GameObject.Find("filled").GetComponent<Image>().fillAmount = 0;
                // Kinematic stops physics from moving the car during boarding; both Invoked
                // handlers set it back to false.
                my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;
				level_2_passanger.gameObject.GetComponent<pathFollower> ().enabled = true;
				level_2_passanger.gameObject.GetComponent<pathFollower> ().speed = 2f;
				level_2_passanger.gameObject.GetComponent<Animator> ().SetBool ("is_walk", true);
                cube_inside_car.SetActive(true);
                GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
                GameObject.Find("vehicle_camCamera3").GetComponent<Camera>().enabled = true;
                // GameObject.Find returns null when the object is missing or inactive, and this
                // line would then throw.
                GameObject.Find("PickPassanger2").GetComponent<CapsuleCollider>().enabled = false;

                // Invoke works by method name, so these strings must match the method names below
                // exactly.
                Invoke("bus_stop_disappear", 3f);
                Invoke("pickpassenger_camera_appear", 3f);
            }
           

        }
        else if (other.gameObject.tag == "PassengerDrop2")
        {
            counter++;
            GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150f;

            if (counter == 150f)
            {
                counter = 0;
                GameObject.Find("filled").GetComponent<Image>().fillAmount = 0;
                my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;

                unload_passanger.SetActive(true);
                passanger_out_car.SetActive(true);
				Level_2_passanger1.gameObject.GetComponent<Animator>().SetBool("is_walk", true);
				Level_2_passanger1.gameObject.GetComponent<pathFollower>().enabled = true;
				Level_2_passanger1.gameObject.GetComponent<pathFollower>().speed = 2f;
                GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
                GameObject.Find("vehicle_camCamera4").GetComponent<Camera>().enabled = true;
                GameObject.Find("DropPassanger2").GetComponent<CapsuleCollider>().enabled = false;

                // Both handlers are due after the same 3 seconds; scnd_bus_stop_dissapear also
                // sets timeScale to 0, which halts any scaled-time delays still pending.
                Invoke("scnd_bus_stop_dissapear", 3f);
                Invoke("drop_passenger_camera_appear",3f);

            }
            
        }
    }
    /// <summary>
    /// Runs for any collider leaving, not only the stop triggers, and resets the bar to empty.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        counter = 0;
        GameObject.Find("filled").GetComponent<Image>().fillAmount = counter;
    }
    public void bus_stop_disappear()
    {
        my_car.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        cube_inside_car.SetActive(false);
        passanger_sitting_in_car.SetActive(false);

        pickpassangercube.SetActive(false);
        // Swapping the cubes moves play from the pickup stage to the drop-off stage.
        dropPassangercube.SetActive(true);
    }
    public void pickpassenger_camera_appear()
    {

        GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = true;
        GameObject.Find("vehicle_camCamera3").GetComponent<Camera>().enabled = false;
    }
    public void drop_passenger_camera_appear()
    {
        GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = true;
        GameObject.Find("vehicle_camCamera4").GetComponent<Camera>().enabled = false;
    }
    public void scnd_bus_stop_dissapear()
    {
        my_car.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        GameObject.Find("filled").GetComponent<Image>().enabled = false;
        // Pausing scaled time freezes gameplay while the level_comp object is shown.
        Time.timeScale = 0f;
        level_comp.SetActive(true);
        // Turns off steeringWheelControl on the first active object tagged vehicle;
        // FindGameObjectWithTag returns null if none exists, and this line would then throw.
        GameObject.FindGameObjectWithTag("vehicle").GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
        kgfmap.SetActive(false);

        int timeleft = PlayerPrefs.GetInt("TimeLeft");
        int getTotalCoin = PlayerPrefs.GetInt("TotalCoins");
        // 10 coins per TimeLeft unit: TimeLeft 7 on a 200-coin total gives remainingtime 70 and a
        // saved and shown total of 270.
        remainingtime = timeleft * 10;
        getTotalCoin = getTotalCoin + remainingtime;
        PlayerPrefs.SetInt("TotalCoins", getTotalCoin);
        print(getTotalCoin);
        timertext.text ="" + getTotalCoin;
        unlock();
    }
    /// <summary>
    /// Stores SelectLevel as HighestLevel only when it is higher: SelectLevel 3 over HighestLevel 2
    /// saves 3. Missing keys read as 0.
    /// </summary>
    private void unlock()
    {
        int level = PlayerPrefs.GetInt("SelectLevel");
        print("sl" + level);
        int highestlevel = PlayerPrefs.GetInt("HighestLevel");
        print("hl" + highestlevel);
        if (level >= highestlevel + 1)
        {
            PlayerPrefs.SetInt("HighestLevel", level);
        }
    }
}
