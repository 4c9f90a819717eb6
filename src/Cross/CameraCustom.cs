/*
 * Fits a camera to a fixed reference shape, 9:16 by default, by shrinking its viewport rect on one
 * axis and centring it, so the reference area is shown whole without stretching. The GameObject
 * overloads look up the Camera component and only log when the object or component is missing.
 * Every path ends in the overload that takes a Camera, a width and a height.
 */
using UnityEngine;
/// カスタム拡張

namespace Cross
{
    /// <summary>
    /// カメラ関係の拡張クラス
    /// </summary>
    public static class CameraCustom
    {
        // 解像度
        public static class Aspect
        {
            public const float Width = 9F;
            public const float Height = 16F;
            /// <summary>
            /// Width at the fixed height of 800 that keeps 9:16: 800 / 16 * 9 = 450.
            /// </summary>
            public static float LoacalWidth { get { return LoacalHeight / Height * Width; } }
            public static float LoacalHeight { get { return 800; } }

            /// <summary>
            /// 縦画面の場合は端を切る
            /// </summary>
            /// <param name="camera"></param>
            public static void AdjustAspect(Camera camera, float width, float height)
            {
                if (camera == null)
                {
                    Debug.Log("cameraが設定されていません。");
                    return;
                }

                // 基準寸法
                var aspect = Vector3.zero;
                // z holds short side over long side, which describes the shape regardless of
                // orientation; for 9:16 it is 0.5625.
                if (width > height)
                {
                    aspect.Set(width, height, height / width);
                }
                else
                {
                    aspect.Set(width, height, width / height);
                }

                // 現在解像度
                var screen = Vector3.zero;
                if (Screen.width > Screen.height)
                {
                    // The casts keep the division in floating point; integer division would give
                    // 0.
                    screen.Set(Screen.width, Screen.height, (float)Screen.height / (float)Screen.width);
                }
                else
                {
                    screen.Set(Screen.width, Screen.height, (float)Screen.width / (float)Screen.height);
                }

                // 計算
                Vector2 result = Vector2.zero;
                // The reference is squarer than the screen, so the screen's long axis is cut. On a
                // 1080x2340 portrait screen (z ≈ 0.46), a 9:16 reference keeps full width and gets
                // a height of (1080 / 9 * 16) / 2340 = 1920 / 2340 ≈ 0.82.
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
                    // Here the screen is at least as square as the reference, so the reference's
                    // long side fills the screen. A portrait 9:16 reference on a 1920x1080
                    // landscape screen gets a width of (1080 / 16 * 9) / 1920 ≈ 0.32.
                    result.Set(1, (screen.x / aspect.x * aspect.y) / screen.y);
                }
                else if (aspect.x < aspect.y) // 縦長
                {
                    result.Set((screen.y / aspect.y * aspect.x) / screen.x, 1);
                }

                // Centres the rect; a height of 0.82 starts at y = 0.09.
                camera.rect = new Rect((1 - result.x) * 0.5f, (1 - result.y) * 0.5f, result.x, result.y);
            }

            /// <summary>
            /// 縦画面の場合は端を切る
            /// </summary>
            /// <param name="camera"></param>
            public static void AdjustAspect(Camera camera)
            {
                if (camera == null)
                {
                    Debug.Log("cameraが設定されていません。");
                    return;
                }
                AdjustAspect(camera, Width, Height);
            }

            /// <summary>
            /// 縦画面の場合は端を切る
            /// </summary>
            /// <param name="camera"></param>
            public static void AdjustAspect(GameObject camera)
            {
                if (camera == null)
                {
                    Debug.Log("cameraが設定されていません。");
                    return;
                }
                var cameraComponent = camera.GetComponent<Camera>();
                if (cameraComponent == null)
                {
                    Debug.Log("gameObjectにCameraのComponentが付いていません。");
                    return;
                }
                // Passes the GameObject on, so the width and height overload looks the component
                // up again.
                AdjustAspect(camera, Width, Height);
            }

            /// <summary>
            /// 縦画面の場合は端を切る
            /// </summary>
            /// <param name="camera"></param>
            public static void AdjustAspect(GameObject camera, float width, float height)
            {
                if (camera == null)
                {
                    Debug.Log("cameraが設定されていません。");
                    return;
                }
                var cameraComponent = camera.GetComponent<Camera>();
                if (cameraComponent == null)
                {
                    Debug.Log("gameObjectにCameraのComponentが付いていません。");
                    return;
                }

                AdjustAspect(cameraComponent, width, height);
            }
        }
    }
}
