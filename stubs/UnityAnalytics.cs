// Stand-in for Unity Analytics: prints each custom event and its data instead of sending it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			System.Console.WriteLine("Analytics: " + customEventName + " " + string.Join(", ", eventData.Select((pair) => pair.Key + "=" + pair.Value)));
		}
	}
}
