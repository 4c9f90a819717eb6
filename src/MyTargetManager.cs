/*
 * Holds a glass prefab reference on the targets' parent object and runs no logic of its own.
 */
using UnityEngine;

public class MyTargetManager : MonoBehaviour {
	//こちらはターゲットの親オブジェクトにアタッチしているスクリプトです。

	[SerializeField]
	private GameObject grassPrefab;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
}
