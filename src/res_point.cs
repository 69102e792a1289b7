using UnityEngine;

using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class res_point : MonoBehaviour {

	public int res_index;
	public GameObject image_ico;

	void OnTriggerEnter(Collider other) // событие при входе в триггер
	{
		// Reset on every trigger entry, so it never blocks a repeat pickup; only the slot value of
		// 0 does.
		bool isOn = false;
		if (other.gameObject.tag == "Player") { // если обьект в триггере имеет тег “Player” то:



			if (isOn == false) {
				
				if (Resource_manager.res [res_index] == 0) {
					isOn = true;
					Resource_manager.res [res_index] = 1;
					image_ico.SetActive (true);
					Debug.Log ("Взял ресурс");
					// Every successful pickup shows an ad, once per empty slot.
					Appodeal.show (3);
				}

			} 
		
		}
	}
}
