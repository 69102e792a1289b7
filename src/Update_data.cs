/*
 * Syncs the menu with Current_data. It writes the money amount into the Text on the object named
 * "Money". For each child of "Cars" whose name appears in the bought-car list, it destroys that
 * child's "Button_buy" child and makes the car's own Button clickable. Start runs this when the
 * scene loads, and the static Update_menu_ui repeats the same steps after a purchase.
 * GameObject.Find returns only active objects, so both objects must be active.
 */
using UnityEngine;
using UnityEngine.UI;

public class Update_data : MonoBehaviour {

    // Use this for initialization
    void Start () {

		GameObject money_object = GameObject.Find ("Money");
		Text money_text = money_object.GetComponent<Text> ();
        money_text.text = Current_data.money.ToString();

        GameObject cars = GameObject.Find ("Cars");

		foreach (Transform child in cars.transform) {
            //найдем кнопки машин
            if (Current_data.allowed_cars.Contains(child.gameObject.name))
            {//если машина есть в массиве купленных машин то удаляем кнопку покупки
                foreach (Transform child_child in child.transform)
                {
                    if (child_child.name == "Button_buy")
                    {
                        Destroy(child_child.gameObject);
						Button car_button = child.gameObject.GetComponent<Button> ();
						car_button.interactable = true;
                    }              
                }
            }
        }
    }



	public static void Update_menu_ui (){

		GameObject money_object = GameObject.Find ("Money");
		Text money_text = money_object.GetComponent<Text> ();
		money_text.text = Current_data.money.ToString();

		GameObject cars = GameObject.Find ("Cars");

		foreach (Transform child in cars.transform) {
			//найдем кнопки машин
			if (Current_data.allowed_cars.Contains(child.gameObject.name))
			{//если машина есть в массиве купленных машин то удаляем кнопку покупки
				foreach (Transform child_child in child.transform)
				{
					if (child_child.name == "Button_buy")
					{
						// Object.Destroy is static, so the static method can call it without an
						// instance.
						Destroy(child_child.gameObject);
						Button car_button = child.gameObject.GetComponent<Button> ();
						car_button.interactable = true;

					}              
				}
			}
		}
	}
}
