// Stand-in for Standard Assets' CrossPlatformInputManager: the on-screen touch controls are
// replaced by the `axis` and `tap` commands. It is not the Standard Assets code; see README.md.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<string> held = new HashSet<string>(), released = new HashSet<string>();

		public static float GetAxis(string name) => axes.TryGetValue(name, out var value) ? value : 0f;
		public static bool GetButton(string name) => held.Contains(name);
		public static bool GetButtonUp(string name) => released.Contains(name);

		// A press for one frame, then the release the next.
		internal static void Tap(string name)
		{
			held.Add(name);
			Engine.Frame();
			held.Remove(name);
			released.Add(name);
			Engine.Frame();
			released.Remove(name);
		}

		internal static void Clear()
		{
			axes.Clear();
			held.Clear();
			released.Clear();
		}
	}
}
