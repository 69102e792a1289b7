/*
 * Money and owned car names, kept in static fields that outlive every scene object.
 */
using UnityEngine;
using System.Collections.Generic;

public class Current_data : MonoBehaviour {
	public static int money;
	public static List<string> allowed_cars = new List<string> ();
}
