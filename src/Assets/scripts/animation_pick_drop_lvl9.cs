/*
 * Runs the level 9 pick-up and drop-off stops for the car this script is attached to. While the
 * car stays inside a tagged stop trigger, the "filled" UI image fills over 150 physics steps, and
 * then a stop sequence fires. At the pick-up stop the car is frozen, three passenger walkers set
 * off two seconds apart and a stop camera takes over; ten seconds later the car is released, the
 * main camera is restored and the drop-off cube appears. At the drop-off stop the drop walkers
 * start, and three seconds later the game pauses, coins are awarded and the highest level may be
 * raised.
 */
using UnityEngine;
using UnityEngine.UI;

public class animation_pick_drop_lvl9 : MonoBehaviour {

	public GameObject
	my_car,
	cube_inside_car,
	passanger_sitting_in_car,
	passanger_sitting_in_car2,
	passanger_sitting_in_car3,
	unload_passanger,
	unload_passanger2,
	unload_passanger3,

	passanger_out_car,
	passanger_out_car1,
	passanger_out_car2,

	level_comp,
	kgfmap,
	dropPassangercube,
	pickpassangercube;


	/// <summary>
	/// Physics steps spent in the current stop trigger. It is a float so that counter / 150 gives a
	/// fraction instead of integer division.
	/// </summary>
	private float counter;
	public Animator level9_passangerpick;
	public Animator Level9_passangerdrop;
	public Animator level9_passangerpick1;
	public Animator level9_passangerpick2;
	public Animator level9_passangerdrop1;
	public Animator Level9_passangerdrop2;





	/// <summary>
	/// Static, so the bonus from the last finished level is shared by every instance of this class.
	/// </summary>
	public static int remainingtime;
	public Text timertext;



	// Use this for initialization
	void Start () {

		counter = 0;
		// The drop-off walkers and the drop-off cube start hidden; bus_stop_disappear shows the
		// cube only after the pick-up.
		unload_passanger.SetActive (false);
		unload_passanger2.SetActive (false);
		dropPassangercube.SetActive (false);
	}

		// Update is called once per frame
		void Update () {


		}



	void OnTriggerStay(Collider other){
		if (other.gameObject.tag == "PassengerPick9") {
			// OnTriggerStay runs once per physics step for each overlapping collider. After 75
			// steps, for example, fillAmount is 75 / 150 = 0.5.
			counter++;

			GameObject.Find ("filled").GetComponent <Image> ().fillAmount = counter / 150;
			// Exact equality holds because the counter rises in whole steps from 0. Resetting it
			// keeps the sequence from firing twice.
			if (counter == 150) {
				counter = 0; 

				GameObject.Find ("filled").GetComponent <Image> ().fillAmount = 0;




				// A kinematic body is not moved by physics, so the car holds still while
				// passengers board.
				my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;

		

				level9_passangerpick.gameObject.GetComponent<pathFollower>().enabled = true;
				level9_passangerpick.gameObject.GetComponent<pathFollower>().speed = 2f;
				level9_passangerpick.gameObject.GetComponent<Animator>().SetBool("is_walk", true);

				 
				
				// Boarding is staggered in scaled time: the second walker starts at 2 s, the third
				// at 4 s, and cleanup and the camera return happen at 10 s.
				Invoke ("scnd_passanger_sawar", 2);

				Invoke ("third_passanger_sawar", 4);

				// Turning off the stop's collider keeps the pick-up from being triggered again.
				GameObject.Find ("PickPassanger9").GetComponent<CapsuleCollider>().enabled = false;


				cube_inside_car.SetActive (true);

				GameObject.Find ("RCCMainCamera").GetComponent<Camera>().enabled = false;
				GameObject.Find ("vehicle_camCamera8").GetComponent<Camera>().enabled = true;
				Invoke ("bus_stop_disappear", 10);

				Invoke ("pickpassenger_camera_appear",10);




		
			}
		}

		else if (other.gameObject.tag == "PassengerDrop9") {
			counter++;

			GameObject.Find ("filled").GetComponent <Image> ().fillAmount = counter / 150;
			if (counter == 150) {
				counter = 0; 

				GameObject.Find ("filled").GetComponent <Image> ().fillAmount = 0;



				// The car is frozen here too, and scnd_bus_stop_dissapear releases it.
				my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;


				unload_passanger.SetActive (true);
				passanger_out_car.SetActive (true);

				unload_passanger2.SetActive (true);
				passanger_out_car1.SetActive (true);

				unload_passanger3.SetActive (true);
				passanger_out_car2.SetActive (true);

				Level9_passangerdrop.gameObject.GetComponent<Animator>().SetBool("is_walk", true);
				Level9_passangerdrop.gameObject.GetComponent<pathFollower>().enabled = true;
				Level9_passangerdrop.gameObject.GetComponent<pathFollower>().speed = 2f;


				level9_passangerdrop1.gameObject.GetComponent<Animator>().SetBool("is_walk", true);
				level9_passangerdrop1.gameObject.GetComponent<pathFollower>().enabled = true;
				level9_passangerdrop1.gameObject.GetComponent<pathFollower>().speed = 2f;

				Level9_passangerdrop2.gameObject.GetComponent<Animator>().SetBool("is_walk", true);
				Level9_passangerdrop2.gameObject.GetComponent<pathFollower>().enabled = true;
				Level9_passangerdrop2.gameObject.GetComponent<pathFollower>().speed = 2f;


				GameObject.Find ("DropPassanger9").GetComponent<CapsuleCollider> ().enabled = false;



				GameObject.Find ("RCCMainCamera").GetComponent<Camera>().enabled = false;
				GameObject.Find ("vehicle_camCamera7").GetComponent<Camera>().enabled = true;





				// Completion comes 3 s later, so the drop walkers are already moving before the
				// game pauses.
				Invoke ("scnd_bus_stop_dissapear",3);
				
			}


		}
	}


	void OnTriggerExit(Collider other){
		// Any collider leaving resets progress, so the 150 steps must run without a break.
		counter = 0;
		GameObject.Find ("filled").GetComponent <Image> ().fillAmount = counter;
	}




		public void bus_stop_disappear()
	{

		my_car.gameObject.GetComponent<Rigidbody>().isKinematic = false;

		cube_inside_car.SetActive (false);

		passanger_sitting_in_car.SetActive (false);
		passanger_sitting_in_car2.SetActive (false);
		passanger_sitting_in_car3.SetActive (false);

		pickpassangercube.SetActive (false);
			dropPassangercube.SetActive (true);



	}


	public void pickpassenger_camera_appear(){

		GameObject.Find ("RCCMainCamera").GetComponent<Camera>().enabled = true;
		GameObject.Find ("vehicle_camCamera8").GetComponent<Camera>().enabled = false;
	


	}




		public void scnd_bus_stop_dissapear()
	{

		my_car.gameObject.GetComponent<Rigidbody>().isKinematic = false;
		unload_passanger.SetActive (false);
		passanger_out_car.SetActive(false);


		GameObject.Find ("filled").GetComponent <Image> ().enabled = false;

		kgfmap.SetActive (false);

		// A time scale of 0 stops physics and scaled-time Invoke calls, which freezes the scene
		// behind the level-complete panel.
		Time.timeScale = 0;

		level_comp.SetActive (true);


		int	timeleft = PlayerPrefs.GetInt ("TimeLeft");
		int	currentCoins=PlayerPrefs.GetInt ("TotalCoins");

		// The bonus is ten coins per unit of stored time left. For example, TimeLeft 25 and
		// TotalCoins 100 give a bonus of 250 and save 350.
		remainingtime=timeleft*10;


		currentCoins=currentCoins+remainingtime;
		PlayerPrefs.SetInt ("TotalCoins",currentCoins);

		print(currentCoins);

		timertext.text = ""+currentCoins;

	

	
		unlock ();




	}


	public void scnd_passanger_sawar()
	{
		level9_passangerpick1.gameObject.GetComponent<pathFollower>().enabled =true;
		level9_passangerpick1.gameObject.GetComponent<pathFollower>().speed = 2f;
		level9_passangerpick1.gameObject.GetComponent<Animator>().SetBool("is_walk", true);
	}

	public void drop_passenger_stop(){

		
		// Zero speed halts this walker but leaves its pathFollower enabled.
		Level9_passangerdrop.gameObject.GetComponent<pathFollower>().speed = 0;
	}

	public void third_passanger_sawar()
	{
		level9_passangerpick2.gameObject.GetComponent<pathFollower>().enabled =true;
		level9_passangerpick2.gameObject.GetComponent<pathFollower>().speed = 2f;
		level9_passangerpick2.gameObject.GetComponent<Animator>().SetBool("is_walk", true);
	}


	void unlock(){


		int	selectlevel;
		int	highestlevel;

		selectlevel= PlayerPrefs.GetInt("SelectLevel");
		highestlevel=PlayerPrefs.GetInt("HighestLevel");

		print ("sl" + selectlevel);
		print ("hl" + highestlevel);

		// The stored highest level rises only when the selected level is beyond it. With select 9
		// and highest 8, 9 >= 9, so 9 is saved; with select 8 and highest 8, nothing changes.
		if (selectlevel >= highestlevel + 1) {

			PlayerPrefs.SetInt ("HighestLevel", selectlevel);
		}


	}



}
