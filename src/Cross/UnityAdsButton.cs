/*
 * This base button runs an overridable start hook on click, then asks the shared ad manager to
 * play a video and passes the result to an overridable result hook; both hooks do nothing by
 * default.
 */
using UnityEngine;
using UnityEngine.Advertisements;

namespace Cross
{
    public class UnityAdsButton : MonoBehaviour
    {
        protected virtual void ShowStart()
        {
        }

        protected virtual void ShowResult(ShowResult showResult)
        {
        }

        #region Public

        public virtual void OnClick()
        {
            ShowStart();

            UnityAdsManager.Show((showResult) =>
            {
                ShowResult(showResult);
            });
        }

        #endregion
    }
}
