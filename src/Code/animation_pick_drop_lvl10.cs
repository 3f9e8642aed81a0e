/*
 * Runs the level-10 bus stops. While the car stays in a PassengerPick10 or PassengerDrop10
 * trigger, OnTriggerStay counts calls into one shared counter and shows counter/150 on the
 * "filled" Image. On the 150th call it freezes the car's Rigidbody, starts the passenger walkers
 * and switches to a stop camera. Invoke then runs the rest by method name after delays. After
 * pickup, further walkers start at 2 and 4 seconds, and at 10 seconds the car is released and the
 * drop cube appears. After drop-off, at 3 seconds, the level ends, coins are paid from the saved
 * time left and HighestLevel may rise.
 */
using UnityEngine;
using UnityEngine.UI; 

public class animation_pick_drop_lvl10 : MonoBehaviour {

    public GameObject my_car, cube_inside_car,passanger_sitting_in_car,passanger_sitting_in_car2,passanger_sitting_in_car3;
    public GameObject unload_passanger,unload_passanger2,unload_passanger3, passanger_out_car,passanger_out_car1, passanger_out_car2, level_comp,kgfmap,dropPassangercube,pickpassangercube;
    /// <summary>
    /// Counts OnTriggerStay calls at the current stop, and the pick and drop branches share it.
    /// OnTriggerExit clears it, so a stop completes only after 150 calls with no exit in between.
    /// </summary>
    float counter;

	public  Animator level10_passangerpick, Level10_passangerdrop,level10_passangerpick1, level10_passangerpick2, level10_passangerdrop1, Level10_passangerdrop2;
    /// <summary>
    /// Static, so it holds one value for the whole class rather than one per instance. It is the
    /// last reward scnd_bus_stop_dissapear computed from TimeLeft.
    /// </summary>
    public static int remainingtime;

    public Text timertext;

	// Use this for initialization
	void Start () {
        counter = 0;
        unload_passanger.SetActive(false);
        unload_passanger2.SetActive(false);
        unload_passanger3.SetActive(false);
     
        // The drop cube stays hidden until bus_stop_disappear runs after the pickup, which makes
        // the order pickup first, then drop-off.
        dropPassangercube.SetActive(false);
     
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PassengerPick10")
        {
            counter++;
            print("Ist");
            // Progress bar: after 75 calls fillAmount is 75/150 = 0.5. counter is a float, so the
            // division is not truncated to 0.
            GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150f;

            // counter rises from 0 in steps of exactly 1, so this float comparison is exact and
            // the block runs on the 150th call, after which counting restarts.
            if (counter == 150f)
            {
                counter = 0;
                GameObject.Find("filled").GetComponent<Image>().fillAmount = 0;
                // A kinematic Rigidbody is not moved by physics, so the car holds still while
                // passengers board; bus_stop_disappear sets this back to false.
                my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;
				level10_passangerpick.gameObject.GetComponent<pathFollower> ().enabled = true;
				level10_passangerpick.gameObject.GetComponent<pathFollower> ().speed = 2f;
				level10_passangerpick.gameObject.GetComponent<Animator> ().SetBool ("is_walk", true);
                // Invoke finds methods by their name string, so renaming any method named in these
                // calls breaks the sequence without a compile error.
                Invoke("scnd_passanger_sawar", 2f);
                Invoke("third_passanger_sawar", 4f);

                // GameObject.Find returns null for a missing or inactive object, and GetComponent
                // on that null would throw here.
                GameObject.Find("PickPassanger10").GetComponent<CapsuleCollider>().enabled = false;
                cube_inside_car.SetActive(true);
                GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
                GameObject.Find("vehicle_camCamera8").GetComponent<Camera>().enabled = true;
               

                // Both calls share the 10-second delay, so the third walker, started at 4 seconds,
                // has about 6 seconds before the car is released and the main camera returns.
                Invoke("bus_stop_disappear", 10f);
              
                Invoke("pickpassenger_camera_appear", 10f);
            }
        }
        else if (other.gameObject.tag == "PassengerDrop10")
        {
            counter++;
            print("IStwo");
            GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150f;

            if (counter == 150f)
            {
                counter = 0;
                GameObject.Find("filled").GetComponent<Image>().fillAmount = 0;
                my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;

                // Unlike the pickup, which staggers its walkers, the drop-off shows all three
                // unload and outside-car objects and starts all three walkers in the same call.
                unload_passanger.SetActive(true);
                passanger_out_car.SetActive(true);
               
                unload_passanger2.SetActive(true);
                passanger_out_car1.SetActive(true);

                unload_passanger3.SetActive(true);
                passanger_out_car2.SetActive(true);


				Level10_passangerdrop.gameObject.GetComponent<Animator>().SetBool("is_walk", true);
				Level10_passangerdrop.gameObject.GetComponent<pathFollower>().enabled = true;
				Level10_passangerdrop.gameObject.GetComponent<pathFollower>().speed = 2f;

                level10_passangerdrop1.gameObject.GetComponent<Animator>().SetBool("is_walk", true);
                level10_passangerdrop1.gameObject.GetComponent<pathFollower>().enabled = true;
                level10_passangerdrop1.gameObject.GetComponent<pathFollower>().speed = 2f;

                Level10_passangerdrop2.gameObject.GetComponent<Animator>().SetBool("is_walk", true);
                Level10_passangerdrop2.gameObject.GetComponent<pathFollower>().enabled = true;
                Level10_passangerdrop2.gameObject.GetComponent<pathFollower>().speed = 2f;

                GameObject.Find("DropPassanger10").GetComponent<CapsuleCollider>().enabled = false;
                
                GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
                GameObject.Find("vehicle_camCamera7").GetComponent<Camera>().enabled = true;

                // No camera restore is scheduled here, so the level ends with vehicle_camCamera7
                // still enabled.
                Invoke("scnd_bus_stop_dissapear",3f);
              

            }

        }
    }
    /// <summary>
    /// Runs for any collider that leaves, so exiting an unrelated trigger also throws away partial
    /// progress at a stop.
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
        passanger_sitting_in_car2.SetActive(false);
        passanger_sitting_in_car3.SetActive(false);

        pickpassangercube.SetActive(false);
        // Swapping the cubes moves play on to the drop-off stage; dropPassangercube has been
        // inactive since Start.
        dropPassangercube.SetActive(true);
    }
    public void pickpassenger_camera_appear()
    {

        GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = true;
        GameObject.Find("vehicle_camCamera8").GetComponent<Camera>().enabled = false;
    }
    public void scnd_bus_stop_dissapear()
    {
        my_car.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        unload_passanger.SetActive(false);
        unload_passanger2.SetActive(false);
        unload_passanger3.SetActive(false);
        passanger_out_car.SetActive(false);
        passanger_out_car1.SetActive(false);
        passanger_out_car2.SetActive(false);
        GameObject.Find("filled").GetComponent<Image>().enabled = false;
        kgfmap.SetActive(false);
        // Invoke delays run on scaled time, so with timeScale at 0 any pending Invoke stops
        // advancing from this point.
        Time.timeScale = 0f;
        level_comp.SetActive(true);

        int timeleft = PlayerPrefs.GetInt("TimeLeft");
        int getTotalCoin = PlayerPrefs.GetInt("TotalCoins");
        // Pays 10 coins per unit of saved TimeLeft. With TimeLeft 12 and TotalCoins 500,
        // remainingtime is 120 and the saved and shown total is 620. Keys that are missing read as
        // 0.
        remainingtime = timeleft * 10;
        getTotalCoin = getTotalCoin + remainingtime;
        PlayerPrefs.SetInt("TotalCoins", getTotalCoin);
        print(getTotalCoin);
        timertext.text ="" + getTotalCoin;

        unlock();
    }
   /// <summary>
   /// Invoked 2 seconds after pickup; gives the second walker the same speed-2 path and is_walk
   /// flag as the first.
   /// </summary>
   public void scnd_passanger_sawar()
    {
		level10_passangerpick1.gameObject.GetComponent<pathFollower> ().enabled = true;
		level10_passangerpick1.gameObject.GetComponent<pathFollower> ().speed = 2f;
		level10_passangerpick1.gameObject.GetComponent<Animator> ().SetBool ("is_walk", true);

    }
    public void drop_passenger_stop()
    {
        // Zeroes only the first drop walker's path speed and leaves its is_walk flag as it was
        // set.
        Level10_passangerdrop.gameObject.GetComponent<pathFollower>().speed = 0f;
    }
    /// <summary>
    /// Invoked 4 seconds after pickup for the third walker, with the same setup as the others.
    /// </summary>
    public void third_passanger_sawar()
    {
        level10_passangerpick2.gameObject.GetComponent<pathFollower>().enabled = true;
            level10_passangerpick2.gameObject.GetComponent<pathFollower>().speed = 2f;
        level10_passangerpick2.gameObject.GetComponent<Animator>().SetBool("is_walk", true);
    }

    /// <summary>
    /// Raises HighestLevel to the selected level only when the selected level is above it.
    /// HighestLevel 3 with SelectLevel 4 stores 4, while replaying level 2 leaves 3 in place.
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
