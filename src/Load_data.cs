using UnityEngine;

public class Load_data : MonoBehaviour {

	public void load_data(){			
		// The money key marks that a save exists; without it defaults are written first so loading
		// always finds data.
		if (PlayerPrefs.HasKey ("money")) {
			Save_script.LoadPlayerPrefs ();
		} else {
			Save_script.SaveFirstStart ();//создаем состояние при первом запуске игры
			Save_script.LoadPlayerPrefs ();
		}

	}
}
