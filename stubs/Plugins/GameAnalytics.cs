// Stand-in for the GameAnalytics SDK: the analytics prefab's component, and progression events,
// which are printed (there is no analytics service).
using System;
using UnityEngine;

namespace GameAnalyticsSDK
{
	public class GameAnalytics : MonoBehaviour
	{
		// The status enum (GAProgressionStatus) lives in the game's own folder, hence Enum here.
		public static void NewProgressionEvent(Enum progressionStatus, string progression01) =>
			Console.WriteLine("Analytics: " + progressionStatus + " " + progression01);
	}
}
