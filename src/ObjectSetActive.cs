/*
 * On click, sets its own GameObject's active state to the serialized flag, because OnEnable
 * overwrites any target assigned in the Inspector.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ObjectSetActive : MonoBehaviour {

    [SerializeField]
    private GameObject target;
    [SerializeField]
    private bool active;

    void OnEnable() {
        //ボタンが張り付けられているオブジェクトをターゲットに設定
        target = gameObject;
    }
	
	public void OnClick() {
        //ターゲットが無ければ、なにもしない
        if (target == null) {
            return;
        }

        target.SetActive(active);
	}
}
