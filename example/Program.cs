// The start: a small host that does Unity's part and no more. It builds the objects that the menu and the
// level scenes hold, hands the player's clicks and trigger entries to the scripts of src/ and prints, after
// each action typed on standard input, one line of what the screen would show.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	// The prices that each car's buy button passes in the menu scene's OnClick.
	static readonly Dictionary<string, int> prices = new Dictionary<string, int> { { "offroad", 500 }, { "sport", 1000 }, { "truck", 5000 } };
	static GameObject scene, menu, park, production, product;
	static GameObject[] points, icons;
	static Collider player;
	static AlphaButtonClickMask mask;

	public static void Main()
	{
		Start();
		Console.WriteLine(Screen());
		for (string line; (line = Console.ReadLine()) != null;)
			Console.WriteLine(Do(line));
	}

	static GameObject Add(string name, GameObject parent = null)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.SetParent((parent ?? scene).transform);
		return gameObject;
	}

	// Builds both scenes anew, loads progress and runs the Start of the menu's scripts.
	public static void Start()
	{
		if (scene != null)
			UnityEngine.Object.Destroy(scene);
		scene = new GameObject("scene");
		Add("Money").AddComponent<Text>();
		GameObject cars = Add("Cars");
		foreach (string car in prices.Keys)
		{
			GameObject button = Add(car, cars);
			button.AddComponent<Button>().interactable = false;
			Add("Button_buy", button).AddComponent<buy_map>();
		}
		menu = Add("Menu");
		menu.AddComponent<Load_data>();
		menu.AddComponent<Update_data>();
		menu.AddComponent<Save_script>();

		// The alpha-masked button: an opaque disc on a transparent square, its pivot in the centre.
		Texture2D texture = new Texture2D(64, 64);
		Color32[] pixels = new Color32[64 * 64];
		for (int i = 0; i < pixels.Length; i++)
		{
			float x = i % 64 - 31.5f, y = i / 64 - 31.5f;
			pixels[i] = new Color32(255, 255, 255, (byte)(x * x + y * y < 30 * 30 ? 255 : 0));
		}
		texture.SetPixels32(pixels);
		GameObject masked = Add("Masked_button");
		RectTransform rect = masked.AddComponent<RectTransform>();
		rect.position = new Vector2(100, 100);
		rect.sizeDelta = new Vector2(64, 64);
		masked.AddComponent<Image>().sprite = Sprite.Create(texture, new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f));
		mask = masked.AddComponent<AlphaButtonClickMask>();

		GameObject playerObject = Add("Player");
		playerObject.tag = "Player";
		player = playerObject.AddComponent<Collider>();
		points = new GameObject[3];
		icons = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			icons[i] = Add("res_ico" + i);
			icons[i].SetActive(false);
			points[i] = Add("res_point" + i);
			res_point point = points[i].AddComponent<res_point>();
			point.res_index = i;
			point.image_ico = icons[i];
		}
		product = Add("prod_ico");
		product.SetActive(false);
		production = Add("res_production");
		res_production producer = production.AddComponent<res_production>();
		producer.res_ico = icons;
		producer.prod_ico = product;
		park = Add("park");
		park.AddComponent<park_kostul>();

		menu.GetComponent<Load_data>().load_data();
		menu.SendMessage("Start");
		masked.SendMessage("Start");
	}

	public static string Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case "buy":
				GameObject.Find("Cars").transform.Find(words[1])?.Find("Button_buy")?.GetComponent<buy_map>()?.buyMap(prices[words[1]]);
				break;
			case "park":
				park.SendMessage("Start");
				menu.SendMessage("Start"); // back in the menu, whose Start shows the money again
				break;
			case "pickup":
				points[int.Parse(words[1])].SendMessage("OnTriggerEnter", player);
				break;
			case "produce":
				production.SendMessage("OnTriggerEnter", player);
				break;
			case "click":
				Vector2 point = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
				RectTransform rect = mask.GetComponent<RectTransform>();
				bool taken = rect.rect.Contains(point - rect.position) && mask.IsRaycastLocationValid(point, null);
				return (taken ? "click taken | " : "click refused | ") + Screen();
			case "reset":
				menu.GetComponent<Save_script>().DeleteAll();
				break;
			default:
				return "commands: buy CAR, park, pickup N, produce, click X Y, reset";
		}
		return Screen();
	}

	public static string Screen()
	{
		string Shown(GameObject icon) => icon.activeSelf ? "1" : "0";
		IEnumerable<string> unlocked = GameObject.Find("Cars").transform.Cast<Transform>().Where(car => car.GetComponent<Button>().interactable).Select(car => car.name);
		return "money " + GameObject.Find("Money").GetComponent<Text>().text
			+ " | owned " + string.Join(" ", Current_data.allowed_cars)
			+ " | unlocked " + string.Join(" ", unlocked)
			+ " | slots " + string.Concat(Resource_manager.res) + " shown " + string.Concat(icons.Select(Shown))
			+ " | product " + Resource_manager.prod1 + " shown " + Shown(product);
	}
}
