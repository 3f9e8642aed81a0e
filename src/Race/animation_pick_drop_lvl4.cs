/*
 * Runs a level's passenger pickup and drop-off sequence for the player car. While the car stays
 * inside a tagged trigger zone, a shared counter fills the on-screen "filled" bar, and after 150
 * stay callbacks the stop fires. Each stop freezes the car's rigidbody, starts passengers walking
 * with their pathFollower and the "is_walk" animator flag, swaps the main camera for a stop
 * camera, and schedules a timed method with Invoke. Those timed methods release the car, restore
 * the main camera and enable the next stop's trigger cube and map icon, so the order is pick,
 * first drop, then second drop. The last one pauses time, shows the completion screen, adds coins
 * and may raise the unlocked level.
 */
using UnityEngine;
using UnityEngine.UI;

public class animation_pick_drop_lvl4 : MonoBehaviour
{

    public GameObject my_car;
    public GameObject cube_inside_car;
    public GameObject passanger_sitting_in_car;
    public GameObject passanger_sitting_in_car2;
    public GameObject unload_passanger;
    public GameObject unload_passanger2;
    public GameObject passanger_out_car;
    public GameObject passanger_out_car1;
    public GameObject level_comp;
    public GameObject kgfmap;
    public GameObject dropPassangercube;
    public GameObject scnd_dropPassangercube;
    public GameObject pickpassangercube;
	public GameObject pick_map_icon;
	public GameObject first_drop_icon;
	public GameObject second_drop_icon;

	public GameObject boy_model;



    /// <summary>
    /// Counts OnTriggerStay calls in the current zone and is shared by all three zones; the bar
    /// fill is counter/150, so 75 calls shows the bar half full.
    /// </summary>
    private float counter;

    public Animator level4_passangerpick;
    public Animator Level4_passangerdrop;

    public Animator level4_passangerpick1;
    public Animator level4_passangerdrop1;


    /// <summary>
    /// Coin bonus from the last finished level, TimeLeft times 10; it is static, so every instance
    /// of this class shares it.
    /// </summary>
    public static int remainingtime;
    public Text timertext;

    /// <summary>
    /// Puts the level into its pickup state: only the pick icon shows, and the drop cubes,
    /// unloading passengers and boy_model stay hidden until later stops turn them on.
    /// </summary>
    void Start()
    {
        counter = 0f;
        unload_passanger.SetActive(false);
        unload_passanger2.SetActive(false);
        dropPassangercube.SetActive(false);
        scnd_dropPassangercube.SetActive(false);
		first_drop_icon.SetActive (false);
		second_drop_icon.SetActive (false);
		pick_map_icon.SetActive(true);
		boy_model.SetActive (false);
			




    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Called once per physics step for each overlapping collider, so the bar fills at physics
    /// rate. The counter rises by exact whole floats, so the == 150f test below is met exactly once
    /// per full wait.
    /// </summary>
    void OnTriggerStay(Collider other)
    {

        if (other.gameObject.tag == "PassengerPick4")
        {

            counter++;

            GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150;


            // The counter is reset first so the stop fires once; disabling the PickPassanger4
            // collider below keeps this zone from starting again.
            if (counter == 150f)
            {
                counter = 0f;
                GameObject.Find("filled").GetComponent<Image>().fillAmount = 0f;
                // A kinematic rigidbody stops physics from moving the car while passengers walk;
                // bus_stop_disappear turns this back off.
                my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;

                level4_passangerpick.gameObject.GetComponent<pathFollower>().enabled = true;
                level4_passangerpick.gameObject.GetComponent<pathFollower>().speed = 2;

                level4_passangerpick.gameObject.GetComponent<Animator>().SetBool("is_walk", true);
                GameObject.Find("PickPassanger4").GetComponent<CapsuleCollider>().enabled = false;

                // The second passenger starts 2 seconds after the first. Both 5 second calls below
                // then release the car and restore the main camera.
                Invoke("scnd_passanger_sawar", 2f);

                cube_inside_car.SetActive(true);
                GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
                GameObject.Find("vehicle_camCamera88").GetComponent<Camera>().enabled = true;
                Invoke("bus_stop_disappear", 5f);
                Invoke("pickpassenger_camera_appear", 5f);
            }
        }
        else if (other.gameObject.tag == "PassengerDrop4")
        {

            counter++;

            GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150;

            // After 3 seconds, scnd_bus_stop_dissapear clears the unloading passenger and hands
            // the active drop cube and icon on to the second drop.
            if (counter == 150f)
            {
                counter = 0f;
                GameObject.Find("filled").GetComponent<Image>().fillAmount = 0f;

                my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                unload_passanger.SetActive(true);
                passanger_out_car.SetActive(true);


                Level4_passangerdrop.gameObject.GetComponent<Animator>().SetBool("is_walk", true);

                Level4_passangerdrop.gameObject.GetComponent<pathFollower>().enabled = true;
                Level4_passangerdrop.gameObject.GetComponent<pathFollower>().speed = 2;
                GameObject.Find("DropPassanger4").GetComponent<CapsuleCollider>().enabled = false;
                GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
                GameObject.Find("vehicle_camCamera99").GetComponent<Camera>().enabled = true;
                Invoke("scnd_bus_stop_dissapear", 3f);
            }
        }
        else if (other.gameObject.tag == "scnd_PassengerDrop4")
        {

            counter++;

            GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150;


            // After 5 seconds, third_bus_stop_dissapear ends the level.
            if (counter == 150f)
            {
                counter = 0f;
                GameObject.Find("filled").GetComponent<Image>().fillAmount = 0f;

                my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                unload_passanger2.SetActive(true);
                passanger_out_car1.SetActive(true);


                level4_passangerdrop1.gameObject.GetComponent<Animator>().SetBool("is_walk", true);

                level4_passangerdrop1.gameObject.GetComponent<pathFollower>().enabled = true;
                level4_passangerdrop1.gameObject.GetComponent<pathFollower>().speed = 2;


                GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
                GameObject.Find("vehicle_camCamera1010").GetComponent<Camera>().enabled = true;

                Invoke("third_bus_stop_dissapear", 5f);
            }
        }

    }


    /// <summary>
    /// Leaving any zone zeroes the shared counter and the bar, so each wait has to be done in one
    /// continuous stay.
    /// </summary>
    void OnTriggerExit(Collider other)
    {

        counter = 0f;

        GameObject.Find("filled").GetComponent<Image>().fillAmount = counter;

    }

    /// <summary>
    /// Ends the pickup. It releases the car, hides the seated passengers and the pick cube, and
    /// leaves only the first drop cube and its map icon enabled.
    /// </summary>
    public void bus_stop_disappear()
    {
        my_car.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        passanger_sitting_in_car.SetActive(false);
        passanger_sitting_in_car2.SetActive(false);
        pickpassangercube.SetActive(false);
        dropPassangercube.SetActive(true);
        scnd_dropPassangercube.SetActive(false);

		pick_map_icon.SetActive (false);
		first_drop_icon.SetActive (true);
		
        GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = true;
        GameObject.Find("vehicle_camCamera88").GetComponent<Camera>().enabled = false;

    }

    /// <summary>
    /// Restores the main camera. It runs at the same 5 seconds as bus_stop_disappear, which sets
    /// these two cameras the same way.
    /// </summary>
    public void pickpassenger_camera_appear()
    {
        GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = true;
        GameObject.Find("vehicle_camCamera88").GetComponent<Camera>().enabled = false;
    }

    public void scnd_bus_stop_dissapear()
    {
        my_car.gameObject.GetComponent<Rigidbody>().isKinematic = false;


        // Re-enables the bar image so it shows during the next drop zone.
        GameObject.Find("filled").GetComponent<Image>().enabled = true;
        unload_passanger.SetActive(false);
        passanger_out_car.SetActive(false);
        GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = true;
        GameObject.Find("vehicle_camCamera99").GetComponent<Camera>().enabled = false;

        pickpassangercube.SetActive(false);
        dropPassangercube.SetActive(false);
        scnd_dropPassangercube.SetActive(true);

		pick_map_icon.SetActive (false);
		first_drop_icon.SetActive (false);
		second_drop_icon.SetActive (true);
		boy_model.SetActive (true);
    }

    /// <summary>
    /// Ends the level. It hides the bar, stops scaled time with timeScale 0, shows the completion
    /// object, and turns off steering-wheel input and the map.
    /// </summary>
    public void third_bus_stop_dissapear()
    {
        
        my_car.gameObject.GetComponent<Rigidbody>().isKinematic = false;


        GameObject.Find("filled").GetComponent<Image>().enabled = false;
        unload_passanger2.SetActive(false);
        passanger_out_car1.SetActive(false);

        Time.timeScale = 0;
        level_comp.SetActive(true);
        GameObject.FindGameObjectWithTag("vehicle").GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
        kgfmap.SetActive(false);

        // PlayerPrefs.GetInt returns 0 for a missing key. Example: TimeLeft 30 and TotalCoins 1000
        // give remainingtime 300 and a stored total of 1300, which timertext also shows.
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
    /// Invoked 2 seconds after the pickup starts; sets the second passenger walking along its path.
    /// </summary>
    public void scnd_passanger_sawar()
    {
        level4_passangerpick1.gameObject.GetComponent<pathFollower>().enabled = true;
        level4_passangerpick1.gameObject.GetComponent<pathFollower>().speed = 2;

        level4_passangerpick1.gameObject.GetComponent<Animator>().SetBool("is_walk", true);
    }

    public void scnd_passanger_utari()
    {

    }

    /// <summary>
    /// Sets the first drop walker's path speed to 0.
    /// </summary>
    public void drop_passenger_stop()
    {
        Level4_passangerdrop.gameObject.GetComponent<pathFollower>().speed = 0;
    }
    /// <summary>
    /// Raises the saved HighestLevel to SelectLevel only when SelectLevel is above it. SelectLevel
    /// 5 with HighestLevel 4 stores 5; SelectLevel 3 with HighestLevel 4 leaves 4.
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
