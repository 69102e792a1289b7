using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the scripts' static state, never run in parallel.
public class GameTests
{
	const string FirstStart = "money 1500 | owned offroad | unlocked offroad | slots 000 shown 000 | product 0 shown 0";
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		NewStart();
	}

	// A new run of the program: the scripts' static state is as a fresh process has it.
	static void NewStart()
	{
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
		PlayerPrefs.SetInt("money", 300);
		PlayerPrefs.SetString("allowcars0", "sport");
		PlayerPrefs.SetString("allowcars1", "truck");
		NewStart();
		Assert.Equal("money 300 | owned sport truck | unlocked sport truck | slots 000 shown 000 | product 0 shown 0", Program.Screen());
		Assert.NotNull(GameObject.Find("offroad").transform.Find("Button_buy"));
		Assert.Null(GameObject.Find("sport").transform.Find("Button_buy"));
	}

	[Fact]
	public void BuyingSavesTheCarForTheNextStart()
	{
		const string Bought = "money 500 | owned offroad sport | unlocked offroad sport | slots 000 shown 000 | product 0 shown 0";
		Assert.Equal(Bought, Program.Do("buy sport"));
		Assert.Null(GameObject.Find("sport").transform.Find("Button_buy"));
		NewStart();
		Assert.Equal(Bought, Program.Screen());
	}

	[Fact]
	public void BuyingTakesExactlyThePriceAndNeverMore()
	{
		PlayerPrefs.SetInt("money", 1000);
		NewStart();
		const string Bought = "money 0 | owned offroad sport | unlocked offroad sport | slots 000 shown 000 | product 0 shown 0";
		Assert.Equal(Bought, Program.Do("buy sport"));
		Assert.Equal(Bought, Program.Do("buy truck"));
		Assert.NotNull(GameObject.Find("truck").transform.Find("Button_buy"));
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
		Assert.StartsWith("money 15500 |", Program.Do("park"));
	}

	[Fact]
	public void PickupFillsAnEmptySlotAndAsksForAnAd()
	{
		Assert.EndsWith("slots 010 shown 010 | product 0 shown 0", Program.Do("pickup 1"));
		Assert.Contains("Appodeal.show(3)", output.ToString());
	}

	[Fact]
	public void PickupIgnoresOthersAndHeldSlots()
	{
		GameObject.Find("res_point0").SendMessage("OnTriggerEnter", new GameObject("rock").AddComponent<Collider>());
		Assert.EndsWith("slots 000 shown 000 | product 0 shown 0", Program.Screen());
		Program.Do("pickup 0");
		Program.Do("pickup 0");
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
		Assert.EndsWith("slots 101 shown 101 | product 0 shown 0", Program.Do("produce"));
		Program.Do("pickup 1");
		Program.Do("produce");
		Program.Do("pickup 0");
		Program.Do("pickup 1");
		Program.Do("pickup 2");
		Assert.EndsWith("slots 111 shown 111 | product 1 shown 1", Program.Do("produce"));
	}
}
