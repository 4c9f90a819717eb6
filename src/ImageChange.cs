/*
 * Cycles an Image through a list of sprites, showing the next one every coolTime seconds and
 * wrapping back to the first, in the editor as well as in play.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[ExecuteInEditMode]
public class ImageChange : MonoBehaviour {
    [SerializeField]
    protected Image image;
    [SerializeField]
    protected bool randomStart;
    protected float changeTimer = 0;
    [SerializeField]
    protected List<Sprite> motionList = new List<Sprite>();
    public int count = 0;
    [SerializeField]
    protected float coolTime = 0.1f;      // 表情変化時間
	protected void OnEnable () {
        if (image == null) {
            image = GetComponent<Image>();
        }
        if (randomStart) {
            // The random first delay, between 0 and 1 second, staggers copies that share the same
            // settings.
            changeTimer = Random.Range(0.0f, 1.0f);
        }
	}
	
	protected virtual void Update () {
        // 表情変化の時間を更新
        changeTimer -= Time.deltaTime;
        // 表情変化の時間になったら
        if (changeTimer < 0 && motionList.Count > 0) {
            // 表情を変える s
            image.sprite = motionList[count];
            // count is the index of the next sprite to show: with three sprites it runs 0, 1, 2,
            // 0.
            count++;
            if (count >= motionList.Count) {
                count = 0;
            }
            // 表情変化時間の更新
            changeTimer = coolTime;
        }
    }
}
