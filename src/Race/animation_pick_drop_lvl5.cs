/*
 * Runs a three-passenger pickup and three-stop drop-off level for the player car. While the car
 * stays in a tagged trigger zone, a shared counter fills the "filled" bar, and after 150 stay
 * callbacks that zone's stop fires. A stop freezes the car's rigidbody, starts walkers through
 * pathFollower and the "is_walk" flag, switches to that stop's camera, and schedules a follow-up
 * with Invoke. Each follow-up releases the car, restores the main camera, enables the next drop
 * cube and icon, and shows the dropped passenger's model, giving the order pick, mother, female,
 * male. The last follow-up pauses time, shows the completion screen, adds coins and may raise the
 * unlocked level.
 */
using UnityEngine;
using UnityEngine.UI;

public class animation_pick_drop_lvl5 : MonoBehaviour
{

    public GameObject my_car;
    public GameObject cube_inside_car;
    public GameObject passanger_sitting_in_car;
    public GameObject passanger_sitting_in_car2;
    public GameObject passanger_sitting_in_car3;
    public GameObject unload_passanger;
    public GameObject unload_passanger2;
    public GameObject unload_passanger3;
    public GameObject passanger_out_car;
    public GameObject passanger_out_car1;
    public GameObject passanger_out_car2;
    public GameObject level_comp;
    public GameObject kgfmap;
    public GameObject dropPassangercube;
    public GameObject scnd_dropPassangercube;
    public GameObject third_dropPassangercube;
    public GameObject pickpassangercube;
    public GameObject model_male;
    public GameObject model_female;
    public GameObject model_mother;

	public GameObject pick_map_icon;
	public GameObject mother_drop_icon;
	public GameObject female_drop_icon;
	public GameObject male_drop_icon;


    /// <summary>
    /// Counts OnTriggerStay calls in the current zone and is shared by all four zones; the bar fill
    /// is counter/150, so 30 calls gives 0.2.
    /// </summary>
    private float counter;

    public Animator level5_passangerpick;
    public Animator Level5_passangerdrop;

    public Animator level5_passangerpick1;
    public Animator level5_passangerdrop1;


    public Animator level5_passangerpick2;
    public Animator level5_passangerdrop2;

    /// <summary>
    /// Coin bonus from the last finished level, TimeLeft times 10; it is static, so every instance
    /// of this class shares it.
    /// </summary>
    public static int remainingtime;
    public Text timertext;

    /// <summary>
    /// Sets up the pickup state: only the pick icon shows, and every drop cube, unloading
    /// passenger, destination model and drop icon stays hidden until its stop is reached.
    /// </summary>
    void Start()
    {
        counter = 0f;
        unload_passanger.SetActive(false);
        unload_passanger2.SetActive(false);
        unload_passanger3.SetActive(false);
        dropPassangercube.SetActive(false);
        scnd_dropPassangercube.SetActive(false);

        third_dropPassangercube.SetActive(false);
        model_male.SetActive(false);
        model_female.SetActive(false);
        model_mother.SetActive(false);

		pick_map_icon.SetActive (true);
		mother_drop_icon.SetActive (false);
		female_drop_icon.SetActive (false);
		male_drop_icon.SetActive (false);
			




    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Called once per physics step for each overlapping collider. Whole-number float increments
    /// make the == 150f check hit exactly once per full wait, and OnTriggerExit resets the wait.
    /// </summary>
    void OnTriggerStay(Collider other)
    {

        if (other.gameObject.tag == "PassengerPick5")
        {
            counter++;

            GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150;


            // The counter is reset before acting so the stop fires once; the PickPassanger5
            // collider is disabled below so the zone cannot start again.
            if (counter == 150f)
            {
                counter = 0f;
                GameObject.Find("filled").GetComponent<Image>().fillAmount = 0f;
                // A kinematic rigidbody keeps physics from moving the car until bus_stop_disappear
                // releases it.
                my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                cube_inside_car.SetActive(true);
                level5_passangerpick.gameObject.GetComponent<pathFollower>().enabled = true;
                level5_passangerpick.gameObject.GetComponent<pathFollower>().speed = 2;

                level5_passangerpick.gameObject.GetComponent<Animator>().SetBool("is_walk", true);
                GameObject.Find("PickPassanger5").GetComponent<CapsuleCollider>().enabled = false;

                // Passengers set off at 0, 2 and 4 seconds. bus_stop_disappear at 8 seconds gives
                // the last one time to walk before the car is released and the camera switches
                // back.
                Invoke("scnd_passanger_sawar", 2f);
                Invoke("third_passanger_sawar", 4f);
                GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
                GameObject.Find("vehicle_camCamera55").GetComponent<Camera>().enabled = true;
                Invoke("bus_stop_disappear", 8f);
            }
        }
        else if (other.gameObject.tag == "PassengerDrop5")
        {
                counter++;

            GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150;

            // First drop. After 5 seconds, scnd_bus_stop_dissapear shows model_mother and moves
            // the active cube and icon on to the second drop.
            if (counter == 150f)
            {
                counter = 0f;
                GameObject.Find("filled").GetComponent<Image>().fillAmount = 0f;

                my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                unload_passanger.SetActive(true);
                passanger_out_car.SetActive(true);


                Level5_passangerdrop.gameObject.GetComponent<Animator>().SetBool("is_walk", true);
                Level5_passangerdrop.gameObject.GetComponent<pathFollower>().enabled = true;
                Level5_passangerdrop.gameObject.GetComponent<pathFollower>().speed = 2;
                GameObject.Find("DropPassanger5").GetComponent<CapsuleCollider>().enabled = false;
                GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
                GameObject.Find("vehicle_camCamera66").GetComponent<Camera>().enabled = true;
                Invoke("scnd_bus_stop_dissapear", 5f);


            }
        }
        else if (other.gameObject.tag == "scnd_PassengerDrop5")
        {
            // Logs on every stay call in this zone, so it prints once per physics step while the
            // car waits.
            print("larki wala cube");
            counter++;

            GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150;


            // Second drop. Its collider is disabled so it fires once; third_bus_stop_dissapear
            // follows 5 seconds later.
            if (counter == 150f)
            {
                counter = 0f;
                GameObject.Find("filled").GetComponent<Image>().fillAmount = 0f;

                my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                unload_passanger2.SetActive(true);
                passanger_out_car1.SetActive(true);


                level5_passangerdrop1.gameObject.GetComponent<Animator>().SetBool("is_walk", true);

                level5_passangerdrop1.gameObject.GetComponent<pathFollower>().enabled = true;
                level5_passangerdrop1.gameObject.GetComponent<pathFollower>().speed = 2;
                GameObject.Find("scnd_DropPassanger5").GetComponent<CapsuleCollider>().enabled = false;

                GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
                GameObject.Find("vehicle_camCamera77").GetComponent<Camera>().enabled = true;
                Invoke("third_bus_stop_dissapear", 5f);
            }
        }
        else if (other.gameObject.tag == "third_PassengerDrop5")
        {

            counter++;

            GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150;


            // Third drop uses vehicle_camCamera88, which fourth_bus_stop_dissapear turns off again
            // when it ends the level.
            if (counter == 150f)
            {
                counter = 0f;
                GameObject.Find("filled").GetComponent<Image>().fillAmount = 0f;

                my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                unload_passanger3.SetActive(true);
                passanger_out_car2.SetActive(true);


                level5_passangerdrop2.gameObject.GetComponent<Animator>().SetBool("is_walk", true);

                level5_passangerdrop2.gameObject.GetComponent<pathFollower>().enabled = true;
                level5_passangerdrop2.gameObject.GetComponent<pathFollower>().speed = 2;
                GameObject.Find("third_DropPassanger5").GetComponent<CapsuleCollider>().enabled = false;


                GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
                GameObject.Find("vehicle_camCamera88").GetComponent<Camera>().enabled = true;

                Invoke("fourth_bus_stop_dissapear", 5f);
            }
        }

    }


    /// <summary>
    /// Leaving any zone zeroes the shared counter and bar, so a wait cannot be split across several
    /// visits.
    /// </summary>
    void OnTriggerExit(Collider other)
    {

        counter = 0f;

        GameObject.Find("filled").GetComponent<Image>().fillAmount = counter;

    }

    /// <summary>
    /// Ends the pickup. It releases the car, hides cube_inside_car, the seated passengers and the
    /// pick cube, and enables the first drop cube and mother_drop_icon.
    /// </summary>
    public void bus_stop_disappear()
    {
        my_car.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        cube_inside_car.SetActive(false);
        passanger_sitting_in_car.SetActive(false);
        passanger_sitting_in_car2.SetActive(false);
        passanger_sitting_in_car3.SetActive(false);
        pickpassangercube.SetActive(false);
        dropPassangercube.SetActive(true);
        GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = true;
        GameObject.Find("vehicle_camCamera55").GetComponent<Camera>().enabled = false;

		pick_map_icon.SetActive (false);
		mother_drop_icon.SetActive (true);
		

    }

    /// <summary>
    /// Re-enables the bar, restores the main camera, removes the unloading passenger, shows
    /// model_mother, and swaps the first drop cube and icon for the second ones.
    /// </summary>
    public void scnd_bus_stop_dissapear()
    {
        my_car.gameObject.GetComponent<Rigidbody>().isKinematic = false;


        GameObject.Find("filled").GetComponent<Image>().enabled = true;
        GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = true;
        GameObject.Find("vehicle_camCamera66").GetComponent<Camera>().enabled = false;
        unload_passanger.SetActive(false);
        passanger_out_car.SetActive(false);
        model_mother.SetActive(true);
        dropPassangercube.SetActive(false);
        scnd_dropPassangercube.SetActive(true);

		mother_drop_icon.SetActive (false);
		female_drop_icon.SetActive (true);
    }

    /// <summary>
    /// Same hand-off for the second drop: it shows model_female and leaves only the third drop cube
    /// and male_drop_icon active.
    /// </summary>
    public void third_bus_stop_dissapear()
    {
        my_car.gameObject.GetComponent<Rigidbody>().isKinematic = false;


        GameObject.Find("filled").GetComponent<Image>().enabled = true;
        GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = true;
        GameObject.Find("vehicle_camCamera77").GetComponent<Camera>().enabled = false;
        unload_passanger2.SetActive(false);
        passanger_out_car1.SetActive(false);
        model_female.SetActive(true);
        dropPassangercube.SetActive(false);
        scnd_dropPassangercube.SetActive(false);
        third_dropPassangercube.SetActive(true);

		female_drop_icon.SetActive (false);
		male_drop_icon.SetActive (true);
    }

    /// <summary>
    /// Ends the level. It hides the bar, shows model_male, turns off the map, stops scaled time
    /// with timeScale 0, shows the completion object and disables steering-wheel input.
    /// </summary>
    public void fourth_bus_stop_dissapear()
    {
        my_car.gameObject.GetComponent<Rigidbody>().isKinematic = false;


        GameObject.Find("filled").GetComponent<Image>().enabled = false;
        GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = true;
        GameObject.Find("vehicle_camCamera88").GetComponent<Camera>().enabled = false;
        unload_passanger3.SetActive(false);
        passanger_out_car2.SetActive(false);
        model_male.SetActive(true);
        kgfmap.SetActive(false);
        Time.timeScale = 0;
        level_comp.SetActive(true);
        GameObject.FindGameObjectWithTag("vehicle").GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
        // PlayerPrefs.GetInt returns 0 for a missing key. Example: TimeLeft 12 and TotalCoins 500
        // give remainingtime 120 and a stored total of 620, which timertext also displays.
        int timeremaining = PlayerPrefs.GetInt("TimeLeft");
        int TempTotalcoins = PlayerPrefs.GetInt("TotalCoins");
        remainingtime = timeremaining * 10;
        TempTotalcoins = TempTotalcoins + remainingtime;
        PlayerPrefs.SetInt("TotalCoins", TempTotalcoins);
        print(TempTotalcoins);
        timertext.text = "" + TempTotalcoins;
        unlock();
    }


    

    /// <summary>
    /// Invoked 2 seconds into the pickup; sets the second passenger walking along its path.
    /// </summary>
    public void scnd_passanger_sawar()
    {
        level5_passangerpick1.gameObject.GetComponent<pathFollower>().enabled = true;
        level5_passangerpick1.gameObject.GetComponent<pathFollower>().speed = 2;

        level5_passangerpick1.gameObject.GetComponent<Animator>().SetBool("is_walk", true);
    }
    /// <summary>
    /// Invoked 4 seconds into the pickup; sets the third passenger walking the same way.
    /// </summary>
    public void third_passanger_sawar()
    {
        level5_passangerpick2.gameObject.GetComponent<pathFollower>().enabled = true;
        level5_passangerpick2.gameObject.GetComponent<pathFollower>().speed = 2;

        level5_passangerpick2.gameObject.GetComponent<Animator>().SetBool("is_walk", true);
 
    }
    /// <summary>
    /// Sets the first drop walker's path speed to 0.
    /// </summary>
    public void drop_passenger_stop()
    {
        Level5_passangerdrop.gameObject.GetComponent<pathFollower>().speed = 0;
    }
    /// <summary>
    /// Stores SelectLevel as HighestLevel only when it is above the saved value. SelectLevel 6 with
    /// HighestLevel 5 stores 6; SelectLevel 2 with HighestLevel 5 leaves 5.
    /// </summary>
    void unlock()
    {
        int selectlevel = PlayerPrefs.GetInt("SelectLevel");
        int highestlevel = PlayerPrefs.GetInt("HighestLevel");
        print("sl" + selectlevel);
        print("hl" + highestlevel);
        if (selectlevel >= highestlevel +1)
        {
            PlayerPrefs.SetInt("HighestLevel", selectlevel);
        }
    }
}
