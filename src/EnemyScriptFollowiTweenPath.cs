/*
 * Once the object is active, starts a single iTween move along the named iTweenPath that lasts
 * Speed seconds with sine easing; the Moving flag keeps it from starting again.
 */
using UnityEngine;

public class EnemyScriptFollowiTweenPath : MonoBehaviour
	{
	public float Speed = 0.5f;
	public string PathToFollow = string.Empty;

	bool Moving;
	
	void Awake () 
		{
		Moving = false;
		}
	
	void Update () 
		{
		if (gameObject.active && !Moving)
			{move();}
		}
	
	void move()
		{
		Moving = true;
		
		iTween.MoveTo(gameObject, iTween.Hash(
			"path",   iTweenPath.GetPath(PathToFollow),
			"time",   Speed,
			"easetype", iTween.EaseType.easeInOutSine
			));
		}
		
	
	}
