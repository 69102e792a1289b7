using UnityEngine;
using System.Collections.Generic;

public class Save_script : MonoBehaviour {

	public void DeleteAll(){//стереть все сохранения
		PlayerPrefs.DeleteAll ();
	}

	public static void SaveFirstStart(){//создание состояния при первом запуске игры

		// A new player starts with 1500 money and only the offroad car.
		PlayerPrefs.SetInt ("money", 1500);//сохранение суммы денег в префах

		List<string> allow_car = new List<string>{"offroad"};
		for (int i = 0; i < allow_car.Count; i++) {
			PlayerPrefs.SetString ("allowcars" + i, allow_car [i]);//сохранение масива машин в префах
		}
	}

	public static void SavePlayerPrefs(){

		PlayerPrefs.SetInt ("money", Current_data.money);//сохранение суммы денег в префах

		// Cars are stored as allowcars0, allowcars1, and so on with no gaps, because loading stops
		// at the first missing index.
		for (int i = 0; i < Current_data.allowed_cars.Count; i++) {
			PlayerPrefs.SetString ("allowcars"+i, Current_data.allowed_cars[i]);//сохранение масива машин в префах
		}

	}

    public static void LoadPlayerPrefs() {

        if (PlayerPrefs.HasKey ("money")) {
			Current_data.money = PlayerPrefs.GetInt("money");//загрузка суммы денег
		}

		// Entries are appended, so loading twice without clearing allowed_cars duplicates every
		// car.
		int i = 0;
		while (PlayerPrefs.HasKey ("allowcars"+i)) {
			Current_data.allowed_cars.Add (PlayerPrefs.GetString ("allowcars" + i));//загрузка масива машин в префах
			i += 1;
		}
    }
}
