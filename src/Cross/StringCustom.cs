using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Cross
{
    /// <summary>
    /// 文字列拡張メソッド
    /// </summary>
    public static class StringCustom
    {
        /// <summary>置換対象文字</summary>
        public const string ReplaceWord = "#";

        /// <summary>
        /// 末尾に追加します
        /// </summary>
        /// <param name="top">置換対象文字列</param>
        /// <param name="text">追加する文字配列</param>
        public static string Append(this string top, params string[] text)
        {
            // A null top counts as empty, and with nothing given to add top is returned as it is.
            if (text == null || text.Length <= 0)
            {
                return top ?? string.Empty;
            }
            var sb = new StringBuilder();
            sb.Append(top);
            for (int i = 0, max = text.Length; i < max; i++)
            {
                // Null and empty entries are skipped, so ("a", null, "b") joins to "ab" with no
                // gap.
                if (string.IsNullOrEmpty(text[i])) { continue; }
                sb.Append(text[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 複数の文字列を結合します
        /// </summary>
        /// <param name="text">追加する文字配列</param>
        public static string Append(params string[] text)
        {
            if (text == null || text.Length <= 0)
            {
                return string.Empty;
            }
            var sb = new StringBuilder();
            for (int i = 0, max = text.Length; i < max; i++)
            {
                if (string.IsNullOrEmpty(text[i])) { continue; }
                sb.Append(text[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 複数のobjectを文字列として結合します
        /// </summary>
        /// <param name="text">追加する文字配列</param>
        public static string Append(params object[] text)
        {
            if (text == null || text.Length <= 0)
            {
                return string.Empty;
            }
            var sb = new StringBuilder();
            for (int i = 0, max = text.Length; i < max; i++)
            {
                // ToString is called twice per element; a null element or one whose text is empty
                // is skipped.
                if (text[i] == null || string.IsNullOrEmpty(text[i].ToString())) { continue; }
                sb.Append(text[i].ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// 文字列を大文字小文字区別する事なく比較します
        /// </summary>
        /// <param name="a">比較対象文字列</param>
        /// <param name="b">比較文字列</param>
        /// <returns>一致した場合 true</returns>
        public static bool CompareLikeSize(this string a, string b)
        {
            // Case-insensitive compare using the current culture; two nulls compare equal and
            // return true.
            return string.Compare(a, b, true) == 0;
        }

        /// <summary>
        /// 文字列を左から指定の数で切り出し
        /// </summary>
        /// <param name="target">切り出し対象文字列</param>
        /// <param name="length">切り出しする長さ</param>
        public static string SubstringLeft(this string target, int length)
        {
            // A length longer than the string returns the whole string; a negative length or a
            // null target throws.
            if (length <= target.Length)
            {
                return target.Substring(0, length);
            }
            return target;
        }

        /// <summary>
        /// 文字列を左から指定の場所から最後まで切り出し
        /// 数値が文字列長より大きい場合は string.Empty を返します
        /// </summary>
        /// <param name="target">切り出し対象文字列</param>
        /// <param name="start">切り出し開始場所</param>
        public static string SubstringMiddle(this string target, int start)
        {
            // start is 1-based: "abcde".SubstringMiddle(2) gives "bcde". start of 0 or less
            // throws, and start equal to Length + 1 is not allowed through.
            if (start <= target.Length)
            {
                return target.Substring(start - 1);
            }
            return string.Empty;
        }

        /// <summary>
        /// 文字列を指定の場所から指定された長さまで切り出し
        /// 数値が文字列長より大きい場合は 指定場所から最後まで切り出し
        /// </summary>
        /// <param name="target">切り出し対象文字列</param>
        /// <param name="start">切り出し開始場所</param>
        /// <param name="length">切り出しする長さ</param>
        public static string SubstringMiddle(this string target, int start, int length)
        {
            if (start <= target.Length)
            {
                // Checks that the 1-based end position fits: start 2, length 3 on "abcde" ends at
                // 4 and gives "bcd"; length 9 falls back to "bcde".
                if (start + length - 1 <= target.Length)
                {
                    return target.Substring(start - 1, length);
                }
                else
                {
                    return target.Substring(start - 1);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 文字列を右から指定の数で切り出し
        /// </summary>
        /// <param name="target">切り出し対象文字列</param>
        /// <param name="length">切り出しする長さ</param>
        public static string SubstringRight(this string target, int length)
        {
            if (length <= target.Length)
            {
                // "abcde".SubstringRight(2) gives "de"; a length longer than the string returns it
                // unchanged.
                return target.Substring(target.Length - length);
            }
            return target;
        }

        /// <summary>
        /// 文字列に特定静の文字列が含まれているか調べる
        /// </summary>
        /// <param name="target">比較対象文字列</param>
        /// <param name="word">含まれているか調べる文字列</param>
        /// <returns>含まれているか得る</returns>
        public static bool HasString(this string target, string word)
        {
            if (string.IsNullOrEmpty(word) || string.IsNullOrEmpty(target))
            {
                return false;
            }
            // IndexOf with a string argument compares by the current culture, not ordinally.
            return target.IndexOf(word) >= 0;
        }

        /// <summary>
        /// 指定された配列location番目に指定文字数が記述されている部分を
        /// 指定配列順序通りに置き換えて返します
        /// この文字は # になります
        /// </summary>
        /// <param name="before">置き換えする文字列</param>
        /// <param name="after">array0~配列が順番になっています</param>
        /// <returns>置き換えられた文字列</returns>
        public static string OrderReplace(this string before, params string[] after)
        {
            if (string.IsNullOrEmpty(before)) { return before; }
            if (after == null || after.Length <= 0) { return before; }
            for (int i = after.Length - 1; i >= 0; i--)
            {
                if (string.IsNullOrEmpty(after[i])) { continue; }
                // Placeholders are "#0", "#1" and so on, filled from the last index down, so "#10"
                // is filled before "#1" could match its start. Null or empty values leave their
                // placeholder in place.
                before = before.Replace(ReplaceWord + i, after[i]);
            }
            return before;
        }
        #region Xml除外メソッド群

        /// <summary>
        /// xmlをオブジェクトに変換する
        /// object型
        /// </summary>
        /// <typeparam name="T">オブジェクターゲットタイプ</typeparam>
        /// <param name="objectData">xmlテキス</param>
        /// <returns>変換されたオブジェクト</returns>
        public static T ToXmlObject<T>(this string objectData)
        {
            // The cast throws if the XML root maps to a type other than T.
            return (T)ToXmlObject(objectData, typeof(T));
        }

        /// <summary>
        /// xmlをオブジェクトに変換する
        /// object型
        /// </summary>
        /// <param name="objectData">xmlテキスト</param>
        /// <param name="type">オブジェクターゲットタイプ</param>
        /// <returns>変換されたオブジェクト</returns>
        public static object ToXmlObject(this string objectData, System.Type type)
        {
            var serializer = new XmlSerializer(type);
            object result;
            using (TextReader reader = new StringReader(objectData))
            {
                var xmlReader = new XmlTextReader(reader);
                // Clearing the resolver stops external entities and DTDs from being fetched while
                // reading.
                xmlReader.XmlResolver = null;
                // Malformed XML or a root element that does not match the type makes Deserialize
                // throw InvalidOperationException.
                result = serializer.Deserialize(xmlReader);
            }
            return result;
        }
        #endregion
    }
}
