using UnityEngine;

public class changecubecolor : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        GetComponent<Renderer>().material.color = new Color32(255, 102, 102, 255);
    }
}
