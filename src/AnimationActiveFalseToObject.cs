/*
 * Hides its own GameObject once the current state on Animator layer 0 has played through to its
 * end, and leaves the Animator enabled.
 */
using UnityEngine;

public class AnimationActiveFalseToObject : MonoBehaviour {
    public Animator anim;
    protected AnimatorStateInfo animInfo;         //アニメーター情報取得

	void Update () {
        //アニメーターが有ったら、
        if (anim.runtimeAnimatorController != null) {
            animInfo = anim.GetCurrentAnimatorStateInfo(0);     //アニメーター情報取得
            //再生終了していたら
            if (animInfo.normalizedTime >= 1.0f) {
                anim.enabled = true;
                gameObject.SetActive(false);
            }
        }
	}
}
