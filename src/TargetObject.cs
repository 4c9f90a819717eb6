/*
 * Marks a spawned glass with gimicNumber, its index in the layout string.
 */
using UnityEngine;

public class TargetObject : MonoBehaviour {

	public int gimicNumber;//当たった時を参照するのに、番号を登録しないといけないため入れています


	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

	}
}
