/*
 * Runs one level's bus route: a pick-up stop followed by four drop-off stops in a fixed order,
 * driven by trigger contact with the car. Staying inside a tagged stop trigger fills a shared UI
 * bar. When the bar is full, the car is frozen, passenger walkers and a stop camera are started,
 * and a delayed Invoke call releases the car and switches on only the next stop's trigger cube and
 * map icon. The last drop freezes game time, shows the completion panel, adds a time bonus to the
 * saved coin total and may raise the saved highest level.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// All GameObject and Animator references are assigned in the Inspector, and every method here
/// dereferences them without checks, so each slot must be filled. The scene objects looked up by
/// name with GameObject.Find must exist and be active when the lookup runs.
/// </summary>
public class bus_animation_pick_drop_level7 : MonoBehaviour
{
    public GameObject my_car;

    public GameObject cube_inside_car;

    public GameObject passanger_sitting_in_car;
    public GameObject passanger_sitting_in_car2;
    public GameObject passanger_sitting_in_car3;
    public GameObject passanger_sitting_in_car4;

    public GameObject unload_passanger;
    public GameObject unload_passanger2;
    public GameObject unload_passanger3;
    public GameObject unload_passanger4;

    public GameObject passanger_out_car;
    public GameObject passanger_out_car1;
    public GameObject passanger_out_car2;
    public GameObject passanger_out_car3;

    public GameObject level_comp;

    public GameObject kgfmap;


    //passanger drop cube
    public GameObject dropPassangercube;
    public GameObject scnd_dropPassangercube;
    public GameObject third_dropPassangercube;
    public GameObject fourth_dropPassangercube;

    public GameObject pickpassangercube;

    public GameObject model_male;
    public GameObject model_female;
    public GameObject model_mother;

    public GameObject model_male_2;

    public GameObject pick_map_icon;

    public GameObject mother_drop_icon;
    public GameObject female_drop_icon;
    public GameObject male_drop_icon;
    public GameObject male_drop_icon_2;

    /// <summary>
    /// Counts trigger-stay callbacks toward 150, and all five stops share it. It is a float so
    /// counter / 150 gives a fractional fill amount instead of integer division to 0. Whole-number
    /// steps keep the == 150 test exact.
    /// </summary>
    private float counter = 0;

    public Animator level5_passangerpick;
    public Animator Level5_passangerdrop;

    public Animator level5_passangerpick1;
    public Animator level5_passangerdrop1;

    public Animator level5_passangerpick2;
    public Animator level5_passangerdrop2;

    public Animator level5_passangerpick3;
    public Animator level5_passangerdrop3;

    /// <summary>
    /// Static, so the last bonus value is shared by every instance and can be read from other
    /// classes without a reference.
    /// </summary>
    public static int remainingtime;
    public Text timertext;




    /// <summary>
    /// Puts the level in its pick-up state, with all drop triggers, drop icons, walker models and
    /// unload objects hidden and only the pick-up map icon shown. Each later stop is reached only
    /// because the previous stop's completion method activates its cube.
    /// </summary>
    void Start()
    {
        counter = 0;

        unload_passanger.SetActive(false);
        unload_passanger2.SetActive(false);
        unload_passanger3.SetActive(false);
        unload_passanger4.SetActive(false);

        dropPassangercube.SetActive(false);
        scnd_dropPassangercube.SetActive(false);
        third_dropPassangercube.SetActive(false);
        fourth_dropPassangercube.SetActive(false);

        model_male.SetActive(false);
        model_female.SetActive(false);
        model_mother.SetActive(false);
        model_male_2.SetActive(false);

        pick_map_icon.SetActive(true);

        mother_drop_icon.SetActive(false);
        female_drop_icon.SetActive(false);
        male_drop_icon.SetActive(false);
        male_drop_icon_2.SetActive(false);
    }

    void Update()
    {
    }

    /// <summary>
    /// Unity calls this on each physics step for every collider still overlapping this trigger, so
    /// holding the car in a stop for 150 steps completes it. Each branch fills the bar by counter /
    /// 150, for example 75 steps gives 0.5. At exactly 150 it resets the counter and bar so that
    /// the completion code runs once.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PassengerPick7")
        {
            counter++;
            GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150;

            if (counter == 150)
            {
                counter = 0;
                GameObject.Find("filled").GetComponent<Image>().fillAmount = 0;

                // Kinematic stops physics forces from moving the car while the boarding or
                // unloading sequence plays.
                my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;

                cube_inside_car.SetActive(true);

                // The first walker starts at once. The other three start through Invoke at 2, 4
                // and 6 seconds, so they board one after another.
                level5_passangerpick.GetComponent<pathFollower>().enabled = true;
                level5_passangerpick.GetComponent<pathFollower>().speed = 2;
                level5_passangerpick.GetComponent<Animator>().SetBool("is_walk", true);

                // Turns off the pick-up stop's collider so the stop cannot be filled and completed
                // a second time.
                GameObject.Find("PickPassanger5").GetComponent<CapsuleCollider>().enabled = false;

                Invoke("scnd_passanger_sawar", 2);
                Invoke("third_passanger_sawar", 4);
                Invoke("fourth_passanger_sawar", 6);


                // Swaps from the driving camera to a fixed stop camera. bus_stop_disappear swaps
                // it back after 10 seconds, which leaves time for the walker started at 6 seconds.
                GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
                GameObject.Find("vehicle_camCamera55").GetComponent<Camera>().enabled = true;

                Invoke("bus_stop_disappear", 10);
            }
        }
        else if (other.gameObject.tag == "PassengerDrop7")
        {
            counter++;
            GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150;

            if (counter == 150)
            {
                counter = 0;
                GameObject.Find("filled").GetComponent<Image>().fillAmount = 0;

                my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;

                // Each drop branch follows the same pattern: show the unloading objects, start
                // that stop's walker, disable the stop's collider, swap to its camera, and after 5
                // seconds call the method that opens the next stop.
                unload_passanger.SetActive(true);
                passanger_out_car.SetActive(true);

                Level5_passangerdrop.GetComponent<Animator>().SetBool("is_walk", true);
                Level5_passangerdrop.GetComponent<pathFollower>().enabled = true;
                Level5_passangerdrop.GetComponent<pathFollower>().speed = 2;

                GameObject.Find("DropPassanger5").GetComponent<CapsuleCollider>().enabled = false;

                GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
                GameObject.Find("vehicle_camCamera66").GetComponent<Camera>().enabled = true;


                Invoke("scnd_bus_stop_dissapear", 5);
            }
        }

        else if (other.gameObject.tag == "scnd_PassengerDrop7")
        {
            // Runs on every stay step, so it prints repeatedly while the car waits in this stop.
            print("larki wala cube");
            counter++;
            GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150;

            if (counter == 150)
            {
                counter = 0;
                GameObject.Find("filled").GetComponent<Image>().fillAmount = 0;

                my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;

                unload_passanger2.SetActive(true);
                passanger_out_car1.SetActive(true);

                level5_passangerdrop1.GetComponent<Animator>().SetBool("is_walk", true);
                level5_passangerdrop1.GetComponent<pathFollower>().enabled = true;
                level5_passangerdrop1.GetComponent<pathFollower>().speed = 2;

                GameObject.Find("scnd_DropPassanger5").GetComponent<CapsuleCollider>().enabled = false;

                GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
                GameObject.Find("vehicle_camCamera77").GetComponent<Camera>().enabled = true;


                Invoke("third_bus_stop_dissapear", 5);
            }
        }

        else if (other.gameObject.tag == "third_PassengerDrop7")
        {
            counter++;
            GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150;

            if (counter == 150)
            {
                counter = 0;
                GameObject.Find("filled").GetComponent<Image>().fillAmount = 0;

                my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;

                unload_passanger3.SetActive(true);
                passanger_out_car2.SetActive(true);

                level5_passangerdrop2.GetComponent<Animator>().SetBool("is_walk", true);
                level5_passangerdrop2.GetComponent<pathFollower>().enabled = true;
                level5_passangerdrop2.GetComponent<pathFollower>().speed = 2;

                GameObject.Find("third_DropPassanger5").GetComponent<CapsuleCollider>().enabled = false;

                GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
                GameObject.Find("vehicle_camCamera88").GetComponent<Camera>().enabled = true;


                Invoke("fourth_bus_stop_dissapear", 5);
            }
        } else if (other.gameObject.tag == "fourth_PassengerDrop7")
        {
            counter++;
            GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150;

            if (counter == 150)
            {
                counter = 0;
                GameObject.Find("filled").GetComponent<Image>().fillAmount = 0;

                my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;

                unload_passanger4.SetActive(true);
                passanger_out_car3.SetActive(true);

                level5_passangerdrop3.GetComponent<Animator>().SetBool("is_walk", true);
                level5_passangerdrop3.GetComponent<pathFollower>().enabled = true;
                level5_passangerdrop3.GetComponent<pathFollower>().speed = 2;

                GameObject.Find("fourth_DropPassanger55").GetComponent<CapsuleCollider>().enabled = false;

                GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
                GameObject.Find("vehicle_camCamera99").GetComponent<Camera>().enabled = true;


                Invoke("fifth_bus_stop_dissapear", 5);
            }
        }
    }

    /// <summary>
    /// Leaving any trigger resets the shared counter, so the bar must be filled in one continuous
    /// stay. Because the counter is shared, moving between overlapping stops also restarts it.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        counter = 0;
        GameObject.Find("filled").GetComponent<Image>().fillAmount = counter;
    }

    /// <summary>
    /// Ends boarding: it frees the car, hides the seated passengers, disables the pick-up cube and
    /// enables only the first drop cube. It also moves the map marker from the pick-up icon to the
    /// first drop icon.
    /// </summary>
    public void bus_stop_disappear()
    {
        my_car.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        cube_inside_car.SetActive(false);

        passanger_sitting_in_car.SetActive(false);
        passanger_sitting_in_car2.SetActive(false);
        passanger_sitting_in_car3.SetActive(false);
        passanger_sitting_in_car4.SetActive(false);

        pickpassangercube.SetActive(false);
        dropPassangercube.SetActive(true);

        GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = true;
        GameObject.Find("vehicle_camCamera55").GetComponent<Camera>().enabled = false;

        pick_map_icon.SetActive(false);
        mother_drop_icon.SetActive(true);
    }

    /// <summary>
    /// Ends the first drop: it restores the driving camera, shows the dropped passenger's model,
    /// and hands control to the second drop cube and icon. Enabling the fill image keeps the bar
    /// visible for the next stop.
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

        mother_drop_icon.SetActive(false);
        female_drop_icon.SetActive(true);
    }

    /// <summary>
    /// Ends the second drop in the same way and activates the third drop cube. It also turns the
    /// first cube off again, even though the previous step already hid it.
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

        female_drop_icon.SetActive(false);
        male_drop_icon.SetActive(true);
    }

    /// <summary>
    /// Ends the third drop and activates the fourth and final drop cube and its map icon.
    /// </summary>
    public void fourth_bus_stop_dissapear()
    {
        my_car.gameObject.GetComponent<Rigidbody>().isKinematic = false;

        GameObject.Find("filled").GetComponent<Image>().enabled = true;

        GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = true;
        GameObject.Find("vehicle_camCamera88").GetComponent<Camera>().enabled = false;

        passanger_out_car2.SetActive(false);
        unload_passanger3.SetActive(false);

        model_male.SetActive(true);

        third_dropPassangercube.SetActive(false);
        fourth_dropPassangercube.SetActive(true);

        male_drop_icon.SetActive(false);
        male_drop_icon_2.SetActive(true);
    }


    /// <summary>
    /// Finishes the level. It hides the fill bar and the map object, sets the time scale to 0 to
    /// pause scaled-time gameplay, shows the completion panel and turns off steering-wheel control
    /// on the object tagged "vehicle". After that it awards coins and may unlock a level.
    /// </summary>
    public void fifth_bus_stop_dissapear()
    {
        my_car.gameObject.GetComponent<Rigidbody>().isKinematic = false;

        GameObject.Find("filled").GetComponent<Image>().enabled = false;

        GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = true;
        GameObject.Find("vehicle_camCamera99").GetComponent<Camera>().enabled = false;


        passanger_out_car3.SetActive(false);
        unload_passanger4.SetActive(false);

        model_male_2.SetActive(true);

        kgfmap.SetActive(false);

        Time.timeScale = 0;

        level_comp.SetActive(true);
        GameObject.FindGameObjectWithTag("vehicle").GetComponent<RCCCarControllerV2>().steeringWheelControl = false;

        // PlayerPrefs.GetInt returns 0 for a missing key, so a missing key gives no bonus. For
        // example, TimeLeft 12 gives remainingtime 120, and a saved total of 300 becomes 420,
        // which is both saved and shown in timertext.
        int timeleft = PlayerPrefs.GetInt("TimeLeft");
        int totalcoins = PlayerPrefs.GetInt("TotalCoins");
        remainingtime = timeleft * 10;
        totalcoins += remainingtime;
        PlayerPrefs.SetInt("TotalCoins", totalcoins);
        print(totalcoins);
        timertext.text = "" + (totalcoins);

        unlock();
    }


    /// <summary>
    /// The three methods below each start one boarding walker with the same speed and walk flag.
    /// They are called only by name through Invoke, so renaming them breaks the staggered start.
    /// </summary>
    public void scnd_passanger_sawar()
    {
        level5_passangerpick1.GetComponent<pathFollower>().enabled = true;
        level5_passangerpick1.GetComponent<pathFollower>().speed = 2;
        level5_passangerpick1.GetComponent<Animator>().SetBool("is_walk", true);
    }

    public void third_passanger_sawar()
    {
        level5_passangerpick2.GetComponent<pathFollower>().enabled = true;
        level5_passangerpick2.GetComponent<pathFollower>().speed = 2;
        level5_passangerpick2.GetComponent<Animator>().SetBool("is_walk", true);
    }

    public void fourth_passanger_sawar()
    {
        level5_passangerpick3.GetComponent<pathFollower>().enabled = true;
        level5_passangerpick3.GetComponent<pathFollower>().speed = 2;
        level5_passangerpick3.GetComponent<Animator>().SetBool("is_walk", true);
    }

    /// <summary>
    /// Halts only the first drop walker's path movement by zeroing its speed. It leaves the
    /// component enabled and does not change the walk animation flag.
    /// </summary>
    public void drop_passenger_stop()
    {
        Level5_passangerdrop.GetComponent<pathFollower>().speed = 0;
    }


    /// <summary>
    /// Raises the saved highest level only when the played level is past it. For example,
    /// SelectLevel 7 with HighestLevel 6 passes 7 &gt;= 7 and saves 7. Replaying level 5 with
    /// HighestLevel 6 leaves the value unchanged, so progress never goes down.
    /// </summary>
    private void unlock()
    {
        int selectlevel = PlayerPrefs.GetInt("SelectLevel");
        int highestlevel = PlayerPrefs.GetInt("HighestLevel");
        print("sl" + selectlevel);
        print("hl" + highestlevel);

        if (selectlevel >= (highestlevel + 1))
        {
            PlayerPrefs.SetInt("HighestLevel", selectlevel);

        }
    }
}
