using UnityEngine;

public class park_kostul : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Runs on every object start, so each scene load adds 7000 again.
        Current_data.money += 7000;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
