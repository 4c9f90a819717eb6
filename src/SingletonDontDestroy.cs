/*
 * Extends Singleton so the registered instance survives scene loads, while duplicates are still
 * destroyed.
 */
using UnityEngine;

public class SingletonDontDestroy<T> : Singleton<T> where T : SingletonDontDestroy<T>
{
	
	// Awake メソッド
	protected bool Awake()
	{
		if(base.Awake())
		{
			return true;
		}
		
		DontDestroyOnLoad(gameObject);
		return false;
	}
}
