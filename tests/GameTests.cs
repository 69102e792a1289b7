/*
 * Drives the game's scripts through the console host and checks the screen line it returns, the
 * saved prefs and the captured console output. Every test starts with no saved prefs and reset
 * static state, then calls Program.Do as a player would. NewStart plays a later launch of the
 * program that loads whatever was saved. Console output is captured so that the ad stub's lines
 * and the mask's error lines can be counted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so that the tests, which share the scripts' static state, never run in parallel.
public class GameTests
{
	/// <summary>
	/// The screen of a run with no saved prefs: 1500 money and only the offroad car, owned and
	/// unlocked.
	/// </summary>
	const string FirstStart = "money 1500 | owned offroad | unlocked offroad | slots 000 shown 000 | product 0 shown 0";
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// xUnit makes a new instance for each test, so the capture, the wiped prefs and a fresh
		// start all come before every test.
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		NewStart();
	}

	// A new run of the program: the scripts' static state is as a fresh process has it.
	static void NewStart()
	{
		// Program.Start rebuilds the scene objects but leaves static fields as they are, so they
		// are reset here first; the three zeros give the "slots 000" of a first start.
		Current_data.money = 0;
		Current_data.allowed_cars.Clear();
		Resource_manager.res = new List<int> { 0, 0, 0 };
		Resource_manager.prod1 = 0;
		Program.Start();
	}

	[Fact]
	public void FirstStartSavesAndLoadsTheFirstStartState()
	{
		Assert.Equal(FirstStart, Program.Screen());
		Assert.Equal(1500, PlayerPrefs.GetInt("money"));
		Assert.Equal("offroad", PlayerPrefs.GetString("allowcars0"));
	}

	[Fact]
	public void MenuShowsTheLoadedSave()
	{
		// These are saved before NewStart, so the load on start reads them instead of the
		// first-start values.
		PlayerPrefs.SetInt("money", 300);
		PlayerPrefs.SetString("allowcars0", "sport");
		PlayerPrefs.SetString("allowcars1", "truck");
		NewStart();
		Assert.StartsWith("money 300 | owned sport truck | unlocked sport truck |", Program.Screen());
		// A car that is not owned keeps its buy button, while an owned one has lost it.
		Assert.NotNull(GameObject.Find("offroad").transform.Find("Button_buy"));
		Assert.Null(GameObject.Find("sport").transform.Find("Button_buy"));
	}

	[Fact]
	public void BuyingSavesTheCarForTheNextStart()
	{
		string bought = Program.Do("buy sport");
		// 1500 less the sport's price of 1000 leaves 500; an unchanged screen after NewStart shows
		// that the purchase was saved.
		Assert.StartsWith("money 500 | owned offroad sport | unlocked offroad sport |", bought);
		NewStart();
		Assert.Equal(bought, Program.Screen());
	}

	[Fact]
	public void BuyingTakesExactlyThePriceAndNeverMore()
	{
		PlayerPrefs.SetInt("money", 1000);
		NewStart();
		string bought = Program.Do("buy sport");
		Assert.StartsWith("money 0 | owned offroad sport |", bought);
		// The truck costs 5000 against 0 money, so the screen must not change.
		Assert.Equal(bought, Program.Do("buy truck"));
	}

	[Fact]
	public void ResetMakesTheNextStartAFirstStart()
	{
		Program.Do("buy sport");
		Program.Do("reset");
		NewStart();
		Assert.Equal(FirstStart, Program.Screen());
	}

	[Fact]
	public void EachParkLoadAddsItsBonus()
	{
		Program.Do("park");
		// Two park loads take the money from 1500 to 15500, so each load adds 7000.
		Assert.StartsWith("money 15500 |", Program.Do("park"));
	}

	[Fact]
	public void PickupFillsAnEmptySlotAndAsksForAnAd()
	{
		Assert.EndsWith("slots 010 shown 010 | product 0 shown 0", Program.Do("pickup 1"));
		// The ads stub writes to the captured console output.
		Assert.Contains("Appodeal.show(3)", output.ToString());
	}

	[Fact]
	public void PickupIgnoresOthersAndHeldSlots()
	{
		// This collider's object keeps the tag "Untagged", so the point ignores it.
		GameObject.Find("res_point1").SendMessage("OnTriggerEnter", new GameObject("rock").AddComponent<Collider>());
		Program.Do("pickup 0");
		Assert.EndsWith("slots 100 shown 100 | product 0 shown 0", Program.Do("pickup 0"));
		// Splitting on the call text gives 2 parts for exactly one ad, so neither the rock nor the
		// second pickup of slot 0 asked for one.
		Assert.Equal(2, output.ToString().Split("Appodeal.show").Length);
	}

	[Fact]
	public void ProductionTurnsThreeResourcesIntoTheProduct()
	{
		Program.Do("pickup 0");
		Program.Do("pickup 1");
		Program.Do("pickup 2");
		Assert.EndsWith("slots 000 shown 000 | product 1 shown 1", Program.Do("produce"));
	}

	[Fact]
	public void ProductionNeedsAFullSetAndNoProduct()
	{
		Program.Do("pickup 0");
		Program.Do("pickup 2");
		// With slot 1 empty, nothing is made and the slots are kept.
		Assert.EndsWith("slots 101 shown 101 | product 0 shown 0", Program.Do("produce"));
		Program.Do("pickup 1");
		Program.Do("produce");
		Program.Do("pickup 0");
		Program.Do("pickup 1");
		Program.Do("pickup 2");
		// The held product blocks a second run, so the full slots stay.
		Assert.EndsWith("slots 111 shown 111 | product 1 shown 1", Program.Do("produce"));
	}

	[Fact]
	public void MaskedButtonTakesClicksOnItsSpritesOpaquePixelsOnly()
	{
		// The disc's centre is at local (0, 0); the point 71, 71 is at (-29, -29), about 41 from
		// the centre and outside the radius of 30.
		Assert.StartsWith("click taken", Program.Do("click 100 100"));
		Assert.StartsWith("click refused", Program.Do("click 71 71"));
		Texture2D texture = new Texture2D(128, 64);
		Color32[] pixels = new Color32[128 * 64];
		for (int i = 0; i < pixels.Length; i++)
			pixels[i].a = (byte)(i % 128 < 64 ? 0 : 255);
		texture.SetPixels32(pixels);
		GameObject.Find("Masked_button").GetComponent<Image>().sprite = Sprite.Create(texture, new Rect(64, 0, 64, 64), new Vector2(0.5f, 0.5f));
		// The new sprite covers only the opaque right half of the texture, so the same point is
		// now taken without a new Start, which shows the sprite is read at click time.
		Assert.StartsWith("click taken", Program.Do("click 71 71"));
	}

	[Fact]
	public void MaskedButtonStartLogsAMissingOrUnreadableTexture()
	{
		StringWriter errors = new StringWriter();
		Console.SetError(errors);
		Image image = GameObject.Find("Masked_button").GetComponent<Image>();
		Texture2D texture = new Texture2D(1, 1);
		// The second argument makes the texture unreadable.
		texture.Apply(false, true);
		foreach (Texture2D tex in new[] { texture, null })
		{
			image.sprite = Sprite.Create(tex, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
			image.GetComponent<AlphaButtonClickMask>().Start();
		}
		// Three parts mean the message was logged twice, once for the unreadable texture and once
		// for the null one.
		Assert.Equal(3, errors.ToString().Split("Texture2D to work").Length);
	}
}
