/*
 * Destroys its own GameObject destroyTime seconds after the component starts.
 */
using UnityEngine;

public class DestroyObject : MonoBehaviour {
    [SerializeField]
    private float destroyTime;

	void Start () {
        Object.Destroy(gameObject, destroyTime);
    }
}
