// A stand-in for Unity's scene loading and player loop. The host (the example and the tests) names
// the scenes in build order, starts afresh, runs frames and presses keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Advertisements;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Host side: each scene's name and the method that builds it.
		public static List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static string loaded;
		internal static bool building;
		static List<(MonoBehaviour owner, IEnumerator routine, double at, int frame)> routines = new();

		public static void LoadScene(int index)
		{
			foreach (var g in GameObject.all.Where(g => g.transform.parent == null && !g.kept))
				Destroy(g);
			GameObject.all.RemoveAll(g => g.destroyed);
			loaded = scenes[index].name;
			Object.Say("scene " + loaded + " loaded");
			building = true;
			scenes[index].build();
			building = false;
			foreach (var g in GameObject.all.Where(g => g.transform.parent == null).ToList())
				Wake(g);
		}

		// An object goes with its children.
		internal static void Destroy(GameObject g)
		{
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
			g.transform.children.ForEach(child => Destroy(child.gameObject));
		}

		// Awake runs once on each behaviour of an active object, when the scene is woken or the
		// object is first shown.
		internal static void Wake(GameObject g)
		{
			if (building || !g.activeInHierarchy)
				return;
			foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList()) {
				b.awoken = true;
				b.Call("Awake");
			}
			g.transform.children.ForEach(child => Wake(child.gameObject));
		}

		// Host side: a fresh start, as a new run of the player.
		public static void Restart()
		{
			GameObject.all.ForEach(g => g.kept = false);
			routines.Clear();
			Time.now = 0;
			Input.pressed = KeyCode.None;
			RenderSettings.sky = null;
			Application.hasQuit = false;
			Advertisement.ready = false;
			LoadScene(0);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((owner, routine, Time.now + ((routine.Current as WaitForSeconds)?.seconds ?? 0), Time.frameCount));
		}

		static IEnumerable<MonoBehaviour> Behaviours() =>
			GameObject.all.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());

		// Host side: one frame. Start runs before a behaviour's first Update, then Update, then the
		// coroutines that are due resume.
		public static void Frame()
		{
			Time.Advance();
			foreach (var b in Behaviours().Where(b => b && b.enabled && !b.started)) {
				b.started = true;
				b.Call("Start");
			}
			foreach (var b in Behaviours().Where(b => b && b.enabled && b.started))
				b.Call("Update");
			foreach (var r in routines.ToList().Where(r => r.frame < Time.frameCount && r.at <= Time.now)) {
				routines.Remove(r);
				if (r.owner)
					StartCoroutine(r.owner, r.routine);
			}
			Input.pressed = KeyCode.None;
		}

		// Host side: frames for a span of seconds, until the game quits.
		public static void Wait(float seconds)
		{
			for (int n = (int)Math.Round(seconds / Time.frame); n > 0 && !Application.hasQuit; n--)
				Frame();
		}
	}
}
