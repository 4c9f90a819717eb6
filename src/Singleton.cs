/*
 * Keeps one instance of T per type. The first Awake registers itself, and later ones disable and
 * destroy their GameObject, with Awake returning true.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	protected	static	T	instance;

	public	static	T	Instance{
		get{
			if( instance == null){
				Debug.Log(typeof(T).Name + " is not exist.");
			}
			return	instance;
		}
	}

	//Trueだったら二重生成
	protected	virtual	bool	Awake () {
		if(instance == this){
			return true;
		}
		if(instance == null){
			instance = this as T;
			return false;
		}
		else{
			enabled = false;
			Destroy(gameObject);
			return true;
		}
	}
}
