/*
 * A single persistent manager initializes Unity Ads and plays videos on request. Show stores the
 * caller's result callback in static state and queues a play action. The action runs at once if an
 * ad is ready; otherwise Update polls readiness each frame, and after timeLimit seconds it cancels
 * the request and reports Failed. Only one request runs at a time: later Show calls are ignored
 * while a request is pending or an ad is showing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

namespace Cross
{
    public class UnityAdsManager : MonoBehaviour
    {
        #region Field

        [SerializeField]
        protected string appId = string.Empty;

        [SerializeField]
        protected bool testMode = false;

        /// <summary>
        /// This is the number of seconds to wait for an ad to become ready; zero or less waits with
        /// no limit.
        /// </summary>
        [SerializeField]
        protected float timeLimit = 3f;

        #endregion

        #region Data

        /// <summary>
        /// This is the current request's callback; it is cleared after it has been called once.
        /// </summary>
        protected static System.Action<ShowResult> showResult = null;
        /// <summary>
        /// This is non-null while a play request waits for an ad to become ready.
        /// </summary>
        protected static System.Action onShow = null;
        /// <summary>
        /// This holds the seconds waited for the pending request; Show and the timeout reset it.
        /// </summary>
        protected static float time = 0f;

        #endregion

        #region Property

        public static bool IsReady { get { return Advertisement.isReady(); } }
        protected static UnityAdsManager Instance { get; private set; }
        /// <summary>
        /// This returns 0 when no manager exists.
        /// </summary>
        public static float TimeLimit { get { return Instance != null ? Instance.timeLimit : 0f; } }

        #endregion

        #region Mono

        protected void Awake()
        {
            //  初期化
            if (Instance == null)
            {
                // The first manager becomes the instance and survives scene loads. Later copies
                // are deactivated, renamed, moved to the scene root and given a reset transform.
                Instance = this;

                //  ゲームオブジェクトを破棄させない
                DontDestroyOnLoad(gameObject);

                //  「表示中」リセット
                onShow = null;

                //  初期化
                Initialize();
            }
            else
            {
                //  ゲームオブジェクトを無効にして破棄です
                gameObject.SetActive(false);
                gameObject.name = "___DestroyGameObject";
                transform.parent = null;
                transform.localPosition = Vector3.zero;
                transform.localScale = Vector3.one;
                transform.localRotation = Quaternion.identity;
            }
        }

        protected void Update()
        {
            // Only the live instance processes a pending request.
            if (this == null ||
                Instance != this ||
                onShow == null)
            {
                return;
            }

            if ((IsReady))
            {
                //  準備完了
                onShow();
                // The action is cleared after it runs, so the ad plays once.
                onShow = null;
            }
            else if (timeLimit > 0f)
            {
                //  タイマー
                time += Time.deltaTime;
                Debug.Log("time : " + time);
                // For example, with timeLimit 3 at 60 fps, the request fails after about 180
                // frames without a ready ad.
                if (time >= timeLimit) {
                    //  時間になったのでキャンセルさせる
                    time = 0f;
                    ShowCancel();
                    if (showResult != null) {
                        showResult(ShowResult.Failed);
                        showResult = null;
                    }
                }
            }
        }

        #endregion

        #region Function

        /// <summary>
        /// 初期化
        /// </summary>
        protected void Initialize()
        {
            Advertisement.Initialize(appId, testMode);
        }

        #region Public

        /// <summary>
        /// 動画広告の再生
        /// </summary>
        public static void Show(System.Action<ShowResult> showResult)
        {
            // Without a manager, the caller gets Failed immediately.
            if (Instance == null)
            {
                if (showResult != null) {
                    showResult(ShowResult.Failed);
                }

                //  マネージャが存在しない

                return;
            }

            // A request made while another is pending or playing returns without ever calling its
            // callback.
            if (onShow != null ||
                Advertisement.isShowing)
            {
                //  「表示要求中」or「表示中」なのでここで終了

                return;
            }

            // If initialization has not finished, it is started again, but the request still
            // proceeds and waits in Update.
            if (!Advertisement.isInitialized)
            {
                //  初期化処理がまだ終わってないので終了
                if (Instance == null)
                {
                    return;
                }

                //  初期化処理
                Instance.Initialize();
            }

            //  リセット
            time = 0f;

            //  表示後の結果コールバック
            UnityAdsManager.showResult = showResult;

            // The play action is built once and reused. It sets pause and routes the outcome to
            // ResultCallback.
            if (fs == null)
            {
                fs = () =>
                    {
                        ShowOptions options = new ShowOptions();
                        options.pause = true;

                        options.resultCallback = ResultCallback;

                        //  再生
                        Advertisement.Show(null, options);
                    };
            }

            //  「表示要求中」のフラグ
            onShow = fs;

            // When no ad is ready yet, the queued action is left for Update to run.
            if ((IsReady))
            {
                //  準備完了しているのですぐ開始
                onShow();
                onShow = null;
            }
        }
        private static System.Action fs = null;

        /// <summary>
        /// 表示キャンセル
        /// </summary>
        public static void ShowCancel()
        {
            if (Instance == null)
            {
                return;
            }

            // Only the pending play is dropped; the stored result callback stays until the next
            // Show or a result replaces it.
            onShow = null;
        }

        #endregion

        #region Body

        /// <summary>
        /// 広告の表示結果のコールバック
        /// </summary>
        /// <param name="showResult">Show result.</param>
        protected static void ResultCallback(ShowResult showResult)
        {
            Debug.Log("ResultCallback : " + showResult);

            // This hands the outcome to the current request's callback once, then clears it.
            if (UnityAdsManager.showResult != null)
            {
                UnityAdsManager.showResult(showResult);
                UnityAdsManager.showResult = null;
            }
        }
        #endregion

        #endregion
    }
}
