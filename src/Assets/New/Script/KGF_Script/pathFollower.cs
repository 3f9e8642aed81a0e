/*
 * Moves this object through the path waypoints in order and turns it to face the current one.
 * After the last waypoint it loops back to the first. Trigger colliders set two flags: one forces
 * a slow fixed speed, and the other halts all movement until the object leaves that trigger.
 */
using UnityEngine;

public class pathFollower : MonoBehaviour
{
    //vars
    public Transform[] path;
    public float speed;
    /// <summary>
    /// Index into path of the waypoint being approached; it must be a valid index whenever Update
    /// runs.
    /// </summary>
    public int currentPoint;
    bool is_speedBreaker;
    bool is_stopVehicle;
    public float reachDistance = 1.0f;
	// Use this for initialization
	void Start ()
    {
        is_speedBreaker = false;
        is_stopVehicle = false;
    }
	
	// Update is called once per frame
	void Update ()
    {
       
        if (is_stopVehicle == false) {
            // Measured before this frame's move, so arrival is judged on the previous position.
            Vector3 dir = path[currentPoint].position - transform.position;

            if (is_speedBreaker == false)
            {
                transform.position = Vector3.MoveTowards(transform.position, path[currentPoint].position, Time.deltaTime * speed);
            }
            else
            {
                // Over a speed breaker the step is a fixed 3 units per second and speed is
                // ignored.
                transform.position = Vector3.MoveTowards(transform.position, path[currentPoint].position, Time.deltaTime * 3);
            }

            transform.LookAt(path[currentPoint]);

            if (dir.magnitude < reachDistance)
            {
                currentPoint++;
            }

            // Wraps after the increment: with 4 points, reaching index 3 raises it to 4, then it
            // resets to 0.
            if (currentPoint >= path.Length)
            {
                currentPoint = 0;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "SpeedBreaker")
        {
            is_speedBreaker = true;
        }

        if (other.gameObject.name == "Taxi_trigger")
        {
            print("inner");
            is_stopVehicle = true;
        }

        if (other.gameObject.name == "stopVehicle")
        {
            is_stopVehicle = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "SpeedBreaker")
        {
            is_speedBreaker = false;
        }

        if (other.gameObject.name == "Taxi_trigger" || other.gameObject.name == "stopVehicle")
        {
            is_stopVehicle = false;
        }
    }
}
