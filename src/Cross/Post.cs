/*
 * Holds the form field name used when posting the referrer type.
 */
namespace Cross
{
    public class Post
    {
        #region const
        public const string ReferrerType = "referrerType";
        #endregion
    }
}
