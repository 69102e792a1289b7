// Stands in for the Appodeal ads SDK, which is not on these machines: there is no ad network here, so an
// ad that is asked for is only logged and none is shown.
using System;

namespace AppodealAds.Unity.Api
{
	public class Appodeal
	{
		public static void show(int adTypes) => Console.WriteLine("Appodeal.show(" + adTypes + "): no ad network here, no ad shown");
	}
}

namespace AppodealAds.Unity.Common { }
