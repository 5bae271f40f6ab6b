using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh run of the example host on a new saved game; helpers play as a player would.
/// </summary>
public abstract class Play : IDisposable
{
	protected readonly string save = Path.GetTempFileName();

	protected Play() => Host.Boot(save, null);

	public void Dispose() => File.Delete(save);

	protected static string Do(params string[] commands) => string.Concat(commands.Select(Host.Do));

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	// From the start screen into level n; the level has had no frame yet.
	protected static void EnterLevel(int n)
	{
		for (int i = 1; i < n; i++) FileManager.UpdateLevel(i);
		Do("click onClickPlay", "click OnLevelCLick " + n);
		while (Engine.loadedLevel != 2) Engine.Step();
	}

	// Through the goal panel: play runs.
	protected static void StartLevel(int n)
	{
		EnterLevel(n);
		Do("wait 1", "touch 640 400", "wait 0.02", "release");
	}

	protected static List<GameObject> Beasts(string kind = "") =>
		Engine.SceneObjects().Where(g => g.tag == "boss" && g.activeInHierarchy && g.name.StartsWith(kind)).ToList();

	protected static string Pixel(Vector3 p) => (int)((p.x + 7.7f) * 80) + " " + (int)((p.y + 4.7f) * 80);

	// One swing: the finger goes down at rest and follows the target until the weapon is on it.
	protected static void Strike(GameObject target)
	{
		Do("release");
		Engine.Step();
		Transform weapon = Find("vukhi").transform;
		for (int i = 0; i < 60 && target != null; i++)
		{
			Do("touch " + Pixel(target.transform.position));
			Engine.Step();
			if (target == null || Mathf.Abs(weapon.position.x - target.transform.position.x) + Mathf.Abs(weapon.position.y - target.transform.position.y) < 0.05f) break;
		}
		Do("release");
	}

	// Strikes the beast nearest the rabbits until the goal is met, or the seconds run out.
	protected static void Hunt(Func<bool> done, float seconds, string kind = "")
	{
		int end = (int)(seconds * 60);
		for (int f = 0; f < end && !done(); f++)
		{
			GameObject target = Beasts(kind).OrderBy(b => Mathf.Abs(b.transform.position.x) + Mathf.Abs(b.transform.position.y)).FirstOrDefault();
			if (target == null) Engine.Step(); else Strike(target);
		}
	}
}
