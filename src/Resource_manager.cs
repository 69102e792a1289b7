using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Static state shared by all scripts: three resource flags and a product flag.
/// </summary>
public class Resource_manager : MonoBehaviour {
	/// <summary>
	/// One 0/1 flag per resource; res_point sets them and res_production clears them.
	/// </summary>
	public static List<int> res = new List<int> () {0, 0, 0};
	public static string[] production;
	public static int prod1 = 0;


	public static int cost = 1000;
}
