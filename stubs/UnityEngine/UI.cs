// Stands in for the Unity engine's UI and analytics.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
	public class RawImage : Component {
		public Texture texture;
		public Material material = new Material();
	}

	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.Analytics {
	public static class Analytics {
		/// <summary>
		/// Returns nothing here; Unity's CustomEvent returns an AnalyticsResult.
		/// </summary>
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) {
			Console.WriteLine("analytics event " + customEventName);
		}
	}
}
