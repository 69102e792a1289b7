/*
 * When the Player enters the trigger and no product is held yet, it sums the resource flags. If
 * all three are set, the sum is at least three, so it sets prod1, shows the product icon, and
 * clears every flag.
 */
using UnityEngine;

public class res_production : MonoBehaviour {

	public GameObject[] res_ico;
	public GameObject prod_ico;

	private int ready_to_prod;
	void OnTriggerEnter(Collider other) // событие при входе в триггер
	{
		bool isOn = false;

		ready_to_prod = 0;

		if (other.gameObject.tag == "Player") { // если обьект в триггере имеет тег “Player” то:

			if (isOn == false && Resource_manager.prod1 == 0) {
				foreach (int i in Resource_manager.res) {
					ready_to_prod += i;
				}
				if (ready_to_prod >= 3) {
					isOn = true;
					Resource_manager.prod1 = 1;
					prod_ico.SetActive (true);
					for(int i=0;i<Resource_manager.res.Count;i++){
						Resource_manager.res [i] = 0;
						// res_ico needs at least as many entries as res.
						res_ico [i].SetActive (false);
						Debug.Log ("Ресурсы занулил: " + Resource_manager.res [i]);
					}

					Debug.Log ("Продукт: " + Resource_manager.prod1);
				}


			}

		}
	}
}
