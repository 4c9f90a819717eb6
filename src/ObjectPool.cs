/*
 * Reuses GameObjects per prefab through a single pool component that is created on first use.
 * GetGameObject returns the first inactive instance of that prefab, moved and reactivated, or it
 * instantiates and records a new one. ReleaseGameObject only deactivates an object, which is what
 * makes it available again.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// GameObjectなどオブジェクトプーリング化させたいものを代わりに生成してくれるやつ
/// </summary>
public class ObjectPool : MonoBehaviour
{
	/// <summary>
	/// Keyed by the prefab's instance ID. Each list holds every instance ever created from that
	/// prefab, active or not.
	/// </summary>
	private Dictionary<int, List<GameObject>> pooledGameObjects = new Dictionary<int, List<GameObject>> ();
	private static ObjectPool	_instance;

	/// <summary>
	/// ObjectPoolインスタンス
	/// </summary>
	public static ObjectPool instance {
		get {
			if (_instance == null) {
				// Reuses an ObjectPool already in the scene, or else adds one to a new GameObject.
				_instance = GameObject.FindObjectOfType<ObjectPool> ();
				if (_instance == null) {
					_instance = new GameObject ("ObjectPool").AddComponent<ObjectPool> ();
				}
			}
			return _instance;
		}
	}

	/// <summary>
	/// GameObjectプール情報
	/// </summary>
	/// <returns>The object.</returns>
	/// <param name="prefab">生成Prefab</param>
	/// <param name="position">位置</param>
	/// <param name="rotation">角度</param>
	public GameObject GetGameObject (GameObject prefab
		, Vector3 position
		, Quaternion rotation)
	{
		int key = prefab.GetInstanceID ();
		if (!pooledGameObjects.ContainsKey (key)) {
			pooledGameObjects.Add (key, new List<GameObject> ());
		}
		List<GameObject> objects = pooledGameObjects[key];
		GameObject go = null;

		for (int i = 0; i < objects.Count; i++) {
			go = objects [i];
			if (!go.activeInHierarchy) {
				go.transform.position = position;
				go.transform.rotation = rotation;
				go.SetActive (true);
				return go;
			}
		}

		go = (GameObject)GameObject.Instantiate (prefab, position, rotation);
		objects.Add (go);
		return go;
	}

	/// <summary>
	/// 指定したGameObjectの非アクティブ化
	/// </summary>
	/// <param name="go">Go.</param>
	public void ReleaseGameObject (GameObject go)
	{
		go.SetActive (false);
	}
}
