/*
 * Runs level 3 with two pickups and two separate drop-offs. Each stop is a tagged trigger where
 * 150 unbroken OnTriggerStay calls fill the "filled" Image, freeze the car, start walkers and
 * switch to a stop camera. Which objects are active chains the stages: Start hides both drop
 * cubes, both drop icons and girl_model. bus_stop_disappear, 5 seconds after pickup, shows the
 * first drop cube and icon. scnd_bus_stop_dissapear, 3 seconds after the first drop-off, shows the
 * second cube, icon and girl_model. third_bus_stop_dissapear, 5 seconds after the second drop-off,
 * ends the level and pays coins.
 */
using UnityEngine;
using UnityEngine.UI; 

public class animation_pick_drop_lvl3 : MonoBehaviour {

    public GameObject my_car, cube_inside_car, passanger_sitting_in_car, passanger_sitting_in_car2, unload_passanger, unload_passanger2, passanger_out_car, passanger_out_car1, level_comp, kgfmap, dropPassangercube,scnd_dropPassangercube,pickpassangercube, pick_map_icon, first_drop_icon, second_drop_icon, girl_model;
    /// <summary>
    /// The three trigger branches share this counter, and OnTriggerExit clears it.
    /// </summary>
    float counter;

	public  Animator level3_passangerpick, Level3_passangerdrop,level3_passangerpick1,level3_passangerdrop1;
    public static int remainingtime;

    public Text timertext;

	// Use this for initialization
	void Start () {
        counter = 0;
        unload_passanger.SetActive(false);
        unload_passanger2.SetActive(false);
        dropPassangercube.SetActive(false);
        scnd_dropPassangercube.SetActive(false);
        first_drop_icon.SetActive(false);
        second_drop_icon.SetActive(false);
        pick_map_icon.SetActive(true);
        // girl_model stays hidden until the first drop-off has finished.
        girl_model.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PassengerPick3")
        {
            counter++;
            // After 120 calls the bar reads 120/150 = 0.8. counter is a float, so the division is
            // not truncated.
            GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150f;

            if (counter == 150f)
            {
                counter = 0;
                GameObject.Find("filled").GetComponent<Image>().fillAmount = 0;
                // Kinematic keeps physics from moving the car during boarding, and each Invoked
                // handler sets it back to false.
                my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;
				level3_passangerpick.gameObject.GetComponent<pathFollower> ().enabled = true;
				level3_passangerpick.gameObject.GetComponent<pathFollower> ().speed = 2f;
				level3_passangerpick.gameObject.GetComponent<Animator> ().SetBool ("is_walk", true);
                // Find returns null for missing or inactive objects, and GetComponent would then
                // throw.
                GameObject.Find("PickPassanger3").GetComponent<CapsuleCollider>().enabled = false;

                // Invoke works by method name, so renaming scnd_passanger_sawar breaks this call
                // without a compile error.
                Invoke("scnd_passanger_sawar", 2f);
                cube_inside_car.SetActive(true);
                GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
                GameObject.Find("vehicle_camCamera6").GetComponent<Camera>().enabled = true;

                // Unlike level 2, this file schedules no separate camera call: bus_stop_disappear
                // switches the camera back itself.
                Invoke("bus_stop_disappear", 5f);
             
            }
        }
        else if (other.gameObject.tag == "PassengerDrop3")
        {
            counter++;
            GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150f;

            if (counter == 150f)
            {
                counter = 0;
                GameObject.Find("filled").GetComponent<Image>().fillAmount = 0;
                my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;

                // The first drop-off unloads only the first passenger; the second passenger waits
                // for the scndPassengerDrop3 stop.
                unload_passanger.SetActive(true);
                passanger_out_car.SetActive(true);


				Level3_passangerdrop.gameObject.GetComponent<Animator>().SetBool("is_walk", true);
				Level3_passangerdrop.gameObject.GetComponent<pathFollower>().enabled = true;
				Level3_passangerdrop.gameObject.GetComponent<pathFollower>().speed = 2f;
                GameObject.Find("DropPassanger3").GetComponent<CapsuleCollider>().enabled = false;

                GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
                GameObject.Find("vehicle_camCamera5").GetComponent<Camera>().enabled = true;
                // After 3 seconds the car is released and the second drop-off stage opens.
                Invoke("scnd_bus_stop_dissapear",3f);
            
            }
            
          
		}else if (other.gameObject.tag == "scndPassengerDrop3")
		{
			// This uses the same counter as the other stops, so partial progress left over from
			// another trigger would carry in if no exit came between them.
			counter++;
			GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150f;

			if (counter == 150f)
			{
			counter = 0;
			GameObject.Find("filled").GetComponent<Image>().fillAmount = 0;
			my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;

			unload_passanger2.SetActive(true);
			passanger_out_car1.SetActive(true);


			level3_passangerdrop1.gameObject.GetComponent<Animator>().SetBool("is_walk", true);
			level3_passangerdrop1.gameObject.GetComponent<pathFollower>().enabled = true;
			level3_passangerdrop1.gameObject.GetComponent<pathFollower>().speed = 2f;
					// Find returns null if scndDropPassanger3 is missing or inactive, and this
					// line would then throw.
					GameObject.Find("scndDropPassanger3").GetComponent<CapsuleCollider>().enabled = false;

			GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
			GameObject.Find("vehicle_camCamera7").GetComponent<Camera>().enabled = true;
			// The final stage gives the walker 5 seconds before the level ends.
			Invoke("third_bus_stop_dissapear",5f);

			}


		}
    }
    /// <summary>
    /// Runs for any collider leaving and clears progress at whichever stop was counting.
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
        // Restoring the main camera here lets this one delayed call end the pickup scene on its
        // own.
        GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = true;
        GameObject.Find("vehicle_camCamera6").GetComponent<Camera>().enabled = false;
         passanger_sitting_in_car.SetActive(false); 
        passanger_sitting_in_car2.SetActive(false);
       

        pickpassangercube.SetActive(false);
        dropPassangercube.SetActive(true);
		// The second drop cube stays off so that the first drop-off must come first.
		scnd_dropPassangercube.SetActive (false);
        pick_map_icon.SetActive(false);

        pick_map_icon.gameObject.GetComponent<KGFIMapIcon>().GetIsVisible();
        first_drop_icon.gameObject.GetComponent<KGFIMapIcon>().GetIsVisible();
        // The first drop icon becomes visible on the map while the pick icon is hidden.
        first_drop_icon.SetActive(true);
    }

    public void scnd_bus_stop_dissapear()
    {
        my_car.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        // Keeps the progress bar shown for the second drop-off; third_bus_stop_dissapear hides it.
        GameObject.Find("filled").GetComponent<Image>().enabled = true;
        unload_passanger.SetActive(false);
        passanger_out_car.SetActive(false);
        GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = true;
        GameObject.Find("vehicle_camCamera5").GetComponent<Camera>().enabled = false;
       
        pickpassangercube.SetActive(false);
        dropPassangercube.SetActive(false);
		// Only the second drop cube is left active now, so the next stop is the final one.
		scnd_dropPassangercube.SetActive (true);
        first_drop_icon.SetActive(false);
        second_drop_icon.SetActive(true);
        girl_model.SetActive(true);
    }
   
    public void third_bus_stop_dissapear()
    {
        my_car.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        GameObject.Find("filled").GetComponent<Image>().enabled = false;
        unload_passanger2.SetActive(false);
        passanger_out_car1.SetActive(false);
        // timeScale 0 freezes gameplay and any scaled-time Invoke delays while level_comp is
        // shown.
        Time.timeScale = 0f;
        level_comp.SetActive(true);
        // FindGameObjectWithTag returns null when no active object has the vehicle tag, and this
        // line would then throw.
        GameObject.FindGameObjectWithTag("vehicle").GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
        kgfmap.SetActive(false);

        int timeleft = PlayerPrefs.GetInt("TimeLeft");
        int getTotalCoin = PlayerPrefs.GetInt("TotalCoins");
        // Pays 10 coins per TimeLeft unit: TimeLeft 15 and TotalCoins 40 give remainingtime 150
        // and a saved and shown total of 190.
        remainingtime = timeleft * 10;
        getTotalCoin = getTotalCoin + remainingtime;
        PlayerPrefs.SetInt("TotalCoins", getTotalCoin);
        print(getTotalCoin);
        timertext.text ="" + getTotalCoin;
        unlock();
    }
    /// <summary>
    /// Invoked 2 seconds after pickup; starts the second walker with the same speed 2 and is_walk
    /// setup.
    /// </summary>
    public void scnd_passanger_sawar()
    {
		level3_passangerpick1.gameObject.GetComponent<pathFollower> ().enabled = true;
		level3_passangerpick1.gameObject.GetComponent<pathFollower> ().speed = 2f;
		level3_passangerpick1.gameObject.GetComponent<Animator> ().SetBool ("is_walk", true);
    }
    public void scnd_passanger_utari()
    {
    }
    public void drop_passenger_stop()
    {
        // Zeroes the first drop walker's path speed only and leaves its is_walk flag untouched.
        Level3_passangerdrop.gameObject.GetComponent<pathFollower>().speed = 0f;
    }

    /// <summary>
    /// Saves SelectLevel as HighestLevel only when it exceeds the stored value: 5 over 4 saves 5,
    /// and 2 over 4 saves nothing.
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
