/*
 * Keeps a 2D orthographic camera matched to a reference resolution. Reset works out the
 * orthographic size from origin and pixcelsPerUnit, copies that size and the clip planes onto the
 * target camera, then passes the reference proportions to Adjust. Adjust compares those
 * proportions with the current Screen size and shrinks the camera viewport on one axis, centred,
 * so the reference area fits without stretching. Reset runs on enable, on inspector changes and,
 * when update is ticked, every frame; because of ExecuteInEditMode it also runs in the editor.
 */
using UnityEngine;

namespace Cross
{
    [ExecuteInEditMode]
    /// <summary>
    /// 2Dカメラアスペクト調整
    /// </summary>
    public class Adjust2dCamera : MonoBehaviour
    {
        [SerializeField]
        private Camera target = null;

        [SerializeField]
        private float pixcelsPerUnit = 100;

        // 基準とする解像度
        [SerializeField]
        private Vector2 origin = new Vector2(450, 800);

        // Orthographic カメラのサイズ
        [SerializeField]
        private float orthographicSize = 0.0f;

        [SerializeField]
        private float nearClipPlane = -100;
        [SerializeField]
        private float farClipPlane = 100;

        [SerializeField]
        private bool update = false;

        /// <summary>
        /// Packs width and height with the ratio of short side to long side in z, so z is at most 1
        /// for positive sizes and is the same for portrait and landscape of one shape; for 450x800,
        /// z = 0.5625.
        /// </summary>
        private static System.Func<float, float, Vector3> ScaleCalculator = (w, h) =>
        {
            var temp = Vector3.zero;
            if (w > h)
            {
                temp.Set(w, h, h / w);
            }
            else
            {
                temp.Set(w, h, w / h);
            }

            return temp;
        };

        /// <summary>
        /// 縦横の比率を返す、Cameraのサイズを更新したい時はResetを読んでください
        /// </summary>
        public Vector2 Aspect
        {
            get
            {
                if ((this.pixcelsPerUnit == 0) || (this.pixcelsPerUnit == 0))
                    return Vector2.zero;

                // Uses the orthographicSize stored by the last Reset. With the defaults that is 4,
                // so (450, 800) / 100 / 4 = (1.125, 2), which keeps the 9:16 shape of origin.
                return origin / this.pixcelsPerUnit / this.orthographicSize;
            }
        }


        private void OnEnable()
        {
            this.Reset();
        }

        private void OnValidate()
        {
            this.Reset();
        }

        public void Update()
        {
            if(update) Reset();
        }

        /// <summary>
        /// Cameraのサイズをリセットする。
        /// </summary>
        public void Reset()
        {
            if (this.target == null)
            {
                // Falls back to a Camera on the same GameObject when none is assigned.
                this.target = this.gameObject.GetComponent<Camera>();
            }

            // カメラの Size を設定する
            Vector2 temp = origin / ((this.pixcelsPerUnit == 0) ? 1.0f : this.pixcelsPerUnit);
            // Orthographic size is half the visible height in units: 800 px / 100 ppu * 0.5 = 4. A
            // zero pixcelsPerUnit is treated as 1.
            this.orthographicSize = temp.y * 0.5f;
            this.target.orthographic = true;
            this.target.orthographicSize = this.orthographicSize;
            this.target.nearClipPlane = this.nearClipPlane;
            this.target.farClipPlane = this.farClipPlane;

            // Aspect is read only after the new orthographicSize is stored, so Adjust receives
            // proportions based on the current size.
            Adjust(this.target, Aspect.x, Aspect.y);
        }

        /// <summary>
        /// 基準の解像度からAspectを計算して、できるだけターゲットの解像度で使われない領域を少なくして、
        /// カメラを調整する。
        /// </summary>
        /// <param name="camera"></param>
        public static void Adjust(Camera camera, float width, float height)
        {
            if (camera == null)
            {
                Debug.Log("cameraが設定されていません。");
                return;
            }

            var aspect = ScaleCalculator(width, height);
            var screen = ScaleCalculator(Screen.width, Screen.height);
            Vector2 result = Vector2.zero;
            // When the reference is squarer than the screen, the screen's long axis is cut. For
            // (1.125, 2) on a 1080x2340 portrait screen (z ≈ 0.46), the width stays full and the
            // height becomes (1080 / 1.125 * 2) / 2340 = 1920 / 2340 ≈ 0.82.
            if (aspect.z > screen.z)
            {
                if (screen.x > screen.y)
                {
                    result.Set((screen.y / aspect.y * aspect.x) / screen.x, 1);
                }
                else
                {
                    result.Set(1, (screen.x / aspect.x * aspect.y) / screen.y);
                }
            }
            else if (aspect.x > aspect.y) // 横長
            {
                // Otherwise the screen is as square as the reference or squarer, so the
                // reference's long side fills the screen and the other axis shrinks.
                result.Set(1, (screen.x / aspect.x * aspect.y) / screen.y);
            }
            else if (aspect.x < aspect.y) // 縦長
            {
                result.Set((screen.y / aspect.y * aspect.x) / screen.x, 1);
            }

            // Centres the shrunk viewport: a height of 0.82 starts at y = (1 - 0.82) * 0.5 = 0.09.
            camera.rect = new Rect((1 - result.x) * 0.5f, (1 - result.y) * 0.5f, result.x, result.y);
        }
    }
}
