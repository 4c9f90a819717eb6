/*
 * Keeps the GameObject holding this component alive across scene loads, starting from Awake.
 */
using UnityEngine;

public class DontDestroyObject : MonoBehaviour{
	void Awake () {
        DontDestroyOnLoad(this);
	}
}
