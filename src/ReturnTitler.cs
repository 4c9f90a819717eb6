/*
 * Loads scene index 0 on Awake whenever no MyMainManager instance exists.
 */
using UnityEngine;

public class ReturnTitler : MonoBehaviour {

	void Awake(){
		if(MyMainManager.Instance == null){
			Application.LoadLevel(0);
		}
	}
}
