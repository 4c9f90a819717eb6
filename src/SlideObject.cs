/*
 * Moves the object's local position from start to target over half a second, since time advances
 * at aSpeed 2 per second.
 */
using UnityEngine;

public class SlideObject : MonoBehaviour{

    private float startTime = 0.0f;
    private float time = 0.0f;

    [SerializeField]
    private Vector3 start = new Vector3();

    [SerializeField]
    private Vector3 target = new Vector3();

    private float aSpeed = 2.0f;

    void Update() {
        // startTime works as a countdown delay, and at its default of 0 it lapses on the first
        // frame.
        startTime -= Time.deltaTime;

        if (startTime > 0.0f) {
            return;
        }

        // 移動時間更新
        time += Time.deltaTime * aSpeed;
        // 移動時間を超えないように
        if (time > 1.0f) {
            // The clamp leaves the object resting exactly at target.
            time = 1.0f;
        }
        // 移動
        transform.localPosition = Vector3.Lerp(start, target, time);
    }
}
