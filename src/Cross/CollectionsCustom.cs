/*
 * Null-and-empty checks for arrays, lists, Hashtables and string dictionaries. It also has helpers
 * that build arrays, lists, Hashtables and dictionaries from params arguments, and helpers that
 * append to or prune lists. The table builders take alternating key and value arguments. They
 * return null on a null or empty argument list, and on an odd count they log an error and return
 * null. AddCollection creates a new list when given null, so callers must use its return value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Cross
{
    /// <summary>
    /// コレクション拡張クラス
    /// </summary>
    public static class CollectionsCustom
    {
        /// <summary>
        /// nullや要素が空かどうか判断する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty<T>(T[] collection)
        {
            return collection == null || collection.Length <= 0;
        }

        /// <summary>
        /// nullや要素が空かどうか判断する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty<T>(T[,] collection)
        {
            // Length of a 2D array counts all elements, so a 0x5 array counts as empty.
            return collection == null || collection.Length <= 0;
        }

        /// <summary>
        /// nullや要素が空かどうか判断する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty<T>(List<T> collection)
        {
            return collection == null || collection.Count <= 0;
        }

        ///<summary>
        ///nullや要素が空かどうか判断する
        ///</summary>
        ///<param name="collection"></param>
        ///<returns></returns>
        public static bool IsNullOrEmpty(Hashtable collection)
        {
            return collection == null || collection.Count <= 0;
        }

        /// <summary>
        /// nullや要素が空かどうか判断する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection"></param>
        /// <returns></returns>
        public static bool IsNullOrExist<T>(T[] collection, int index)
        {
            // True when the array is null, the index is past the end, or the element there is
            // null; a negative index throws IndexOutOfRangeException.
            return collection == null || collection.Length <= index || collection[index] == null;
        }

        /// <summary>
        /// nullや要素が空かどうか判断する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty<T>(List<T> collection, int index)
        {
            // Same test for lists; a negative index throws ArgumentOutOfRangeException.
            return collection == null || collection.Count <= index || collection[index] == null;
        }



        /// <summary>
        /// nullや要素が空かどうか判断する
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty(Hashtable collection, object index)
        {
            // A Hashtable returns null for a missing key, so absent entries and null-valued
            // entries look the same; a null key throws.
            return collection == null || collection[index] == null;
        }

        /// <summary>
        /// nullや要素が空かどうか判断する
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty(Dictionary<string, string> collection, string index)
        {
            // ContainsKey guards the indexer, which would otherwise throw on a missing key; a null
            // index still throws.
            return collection == null || !collection.ContainsKey(index) || collection[index] == null;
        }

        /// <summary>
        /// パラメータ参照して要素を配列で返す
        /// </summary>
        /// <typeparam name="Type"></typeparam>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Type[] ToCollection<Type>(params Type[] type)
        {
            // Returns the params array itself, so passing an existing array hands back that same
            // array.
            return type;
        }

        /// <summary>
        /// パラメータを参照して要素をリストで返す
        /// </summary>
        /// <typeparam name="Type"></typeparam>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<Type> ToList<Type>(params Type[] type)
        {
            List<Type> list = null;
            // Null or no arguments give null rather than an empty list; otherwise the result is a
            // copy.
            if (IsNullOrEmpty(type)) return null;
            list = new List<Type>(type);
            return list;
        }

        /// <summary>
        /// パラメータ参照してHashTableを取得する
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Hashtable CollectionToHashtable(params object[] obj)
        {
            if (IsNullOrEmpty(obj)) return null;
            // Capacity is half the argument count, one slot per pair; ("a", 1, "b", 2) yields {a:
            // 1, b: 2}.
            var table = new Hashtable((int)(obj.Length * 0.5F));

            if (obj.Length % 2 != 0)
            {
                Debug.LogError("Hash requires an even number of arguments!");
                return null;
            }
            else
            {
                for (int n = 0; n < obj.Length - 1; n += 2)
                {
                    // Add throws on a repeated or null key.
                    table.Add(obj[n], obj[n + 1]);
                }
            }

            return table;
        }

        /// <summary>
        /// パラメータ参照してHashTableを取得する
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static Hashtable CollectionToHashtable(params string[] text)
        {
            // Chosen over the object overload when every argument is a string.
            if (IsNullOrEmpty(text)) return null;
            var table = new Hashtable((int)(text.Length * 0.5F));

            if (text.Length % 2 != 0)
            {
                Debug.LogError("Hash requires an even number of arguments!");
                return null;
            }
            else
            {
                for (int n = 0; n < text.Length - 1; n += 2)
                {
                    table.Add(text[n], text[n + 1]);
                }
            }

            return table;
        }

        /// <summary>
        /// パラメータ参照してDictionaryを取得する
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static Dictionary<string, string> CollectionToDictionary(params string[] text)
        {
            if (IsNullOrEmpty(text)) return null;
            Dictionary<string, string> table = new Dictionary<string, string>();

            if (text.Length % 2 != 0)
            {
                Debug.LogError("Hash requires an even number of arguments!");
                return null;
            }
            else
            {
                for (int n = 0; n < text.Length - 1; n += 2)
                {
                    // A repeated key throws ArgumentException partway through, and the partly
                    // filled dictionary is not returned.
                    table.Add(text[n], text[n + 1]);
                }
            }

            return table;
        }

        /// <summary>
        /// パラメータ参照してDictionaryを取得する
        /// </summary>
        /// <param name="table"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public static Dictionary<string, string> CollectionToDictionary(ref Dictionary<string, string> table, params string[] text)
        {
            if (IsNullOrEmpty(text)) return null;
            // The table is created before the count check, so an odd count still leaves a new
            // empty dictionary in the caller's variable while the method returns null.
            if (table == null) table = new Dictionary<string, string>();

            if (text.Length % 2 != 0)
            {
                Debug.LogError("Hash requires an even number of arguments!");
                return null;
            }
            else
            {
                for (int n = 0; n < text.Length - 1; n += 2)
                {
                    // Adds to any entries already present; a key that already exists throws.
                    table.Add(text[n], text[n + 1]);
                }
            }

            return table;
        }

        /// <summary>
        /// Listに配列を挿入する。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="collection"></param>
        /// <returns></returns>
        public static List<T> AddCollection<T>(this List<T> list, T[] collection)
        {
            if (IsNullOrEmpty(collection)) return list;
            // A new list is created when list is null; since list is not passed by ref, only the
            // return value carries it back.
            if (list == null) list = new List<T>(collection.Length);

            for (int i = 0, toBeAdded = collection.Length; i < toBeAdded; i++) {
                // Null elements are skipped rather than added.
                if (collection[i] == null) continue;
                list.Add(collection[i]);
            }
            return list;
        }

        /// <summary>
        /// List消してる中でヌルの要素がある時に消したいときに使います。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        public static List<T> RemoveAtNull<T>(this List<T> list)
        {
            // A null or empty list returns null rather than the list.
            if (IsNullOrEmpty(list)) return null;
            // Walking backwards keeps the indexes of unvisited elements valid as items are
            // removed.
            for (int i = list.Count - 1; 0 <= i; i--) if (list[i] == null) list.RemoveAt(i);
            return list;
        }

    }
}
