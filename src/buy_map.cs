/*
 * Deducts map_price if affordable, adds the parent object's name to the allowed list, saves, and
 * refreshes the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class buy_map : MonoBehaviour {

    void Start () {
      
     }

    // Update is called once per frame
    void Update () {

    }
    public void buyMap(int map_price) {

        Text money_text = GameObject.Find("Money").GetComponent<Text>();
        // Money 1500 with price 1500 leaves 0 and succeeds; price 1600 does nothing.
        if (Current_data.money - map_price >= 0) {

            Current_data.money = Current_data.money - map_price;   // из денег вычел
            Current_data.allowed_cars.Add(gameObject.transform.parent.gameObject.name);

            money_text.text = Current_data.money.ToString();    // запихнул в текст

            Destroy(this);
            Save_script.SavePlayerPrefs();
			Update_data.Update_menu_ui();

        }
    }
}
