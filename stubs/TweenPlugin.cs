// Stand-in for the tween plugin: iTweenPath holds named points, and iTween.MoveTo moves an object through
// a path's points over a time, eased in and out, frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInOutSine
	}

	Vector3[] path;
	float time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	/// <summary>
	/// Takes "path" (the points) and "time" (seconds for the whole path); the ease is in and out.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.path = (Vector3[])args["path"];
		tween.time = Convert.ToSingle(args["time"]);
	}

	void Update()
	{
		if (elapsed >= time)
		{
			return;
		}
		elapsed += Time.deltaTime;
		float done = Math.Min(elapsed / time, 1f);
		float along = (1f - MathF.Cos(MathF.PI * done)) / 2f * (path.Length - 1);
		int from = Math.Min((int)along, path.Length - 2);
		transform.position = path[from] + (path[from + 1] - path[from]) * (along - from);
	}
}

public class iTweenPath : MonoBehaviour
{
	static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	public string pathName = "";
	public Vector3[] nodes = new Vector3[0];

	void OnEnable()
	{
		paths[pathName] = this;
	}

	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath path;
		return paths.TryGetValue(requestedName, out path) ? (Vector3[])path.nodes.Clone() : null;
	}
}
