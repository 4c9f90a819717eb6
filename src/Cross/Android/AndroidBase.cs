/*
 * Generic base for per-class Android bridges, built on a singleton of the derived type. Each
 * derived class supplies a Java class name, and the Exist checks lazily create and cache an
 * AndroidJavaObject or AndroidJavaClass for it on the singleton instance. The Call and CallStatic
 * wrappers return at once, or return default(U), when there is no instance, when construction
 * throws or when the Java call throws. As a result, callers never see an exception from the native
 * side and cannot tell a failure from a default result.
 */
using System;
using UnityEngine;

namespace Cross.Android
{
    /// <summary>
    /// 各Android用ClassはこのBaseから派生して作成する
    /// 後でAndroidと付いていたらBaseから派生していると推測可能
    /// </summary>
    public abstract class AndroidBase<T> : Singleton<T>
        where T : AndroidBase<T>
    {
        #region FiledConst
        /// <summary>
        /// ParameterSplit
        /// String -> Javaで_で分割
        /// </summary>
        protected const string Split = "_";
        #endregion

        #region FiledValue
        /// <summary>
        /// Created lazily by ExistAndroidJavaObject and kept on the singleton. ajc is handled the
        /// same way by ExistAndroidJavaClass, and the two are independent, so a class that uses
        /// only CallStatic never constructs a Java instance.
        /// </summary>
        AndroidJavaObject ajo;
        AndroidJavaClass ajc;
        #endregion

        #region Constructor
        /// <summary>
        /// Protected so that only derived types can construct it.
        /// </summary>
        protected AndroidBase() { }
        #endregion

        /// <summary>
        /// AndroidJavaObject
        /// </summary>
        static AndroidJavaObject AJO
        {
            get
            {
                // インスタンスが存在しないなら
                if (Instance == null)
                    return null;

                return Instance.ajo;
            }
        }

        /// <summary>
        /// AndroidJavaObjectが存在するか
        /// </summary>
        /// <returns></returns>
        static protected bool ExistAndroidJavaObject
        {
            get
            {
                // インスタンスが存在しないなら
                if (Instance == null)
                    return false;

                // Creation is attempted only while the cached object is null; if the constructor
                // throws, the field stays null and the next check tries again.
                if (Instance.ajo == null)
                {
                    try
                    {
                        // Androidの実BaseでClass名を定義し、Call可能に
                        Instance.ajo = new AndroidJavaObject(Instance.ClassName);
                    }
                    catch
                    {
                        return false;
                    }
                }

                return Instance.ajo != null;
            }
        }

        /// <summary>
        /// 各Android派生Classで規定したClass名（Package名より）
        /// </summary>
        protected abstract string ClassName { get; }

        /// <summary>
        /// AndroidJavaClass
        /// </summary>
        static AndroidJavaClass AJC
        {
            get
            {
                // インスタンスが存在しないなら
                if (Instance == null)
                    return null;

                return Instance.ajc;
            }
        }

        /// <summary>
        /// AndroidJavaClassが存在するか
        /// </summary>
        /// <returns></returns>
        static protected bool ExistAndroidJavaClass
        {
            get
            {
                // インスタンスが存在しないなら
                if (Instance == null)
                    return false;

                if (Instance.ajc == null)
                {
                    try
                    {
                        // Androidの実BaseでClass名を定義し、Call可能に
                        Instance.ajc = new AndroidJavaClass(Instance.ClassName);
                    }
                    catch
                    {
                        return false;
                    }
                }

                return Instance.ajc != null;
            }
        }

        /// <summary>
        /// AndroidJavaObjectのcallメソッドをstatic呼び出し
        /// </summary>
        /// <param name="methodName"></param>
        /// <param name="args"></param>
        protected static void Call(string methodName, params object[] args)
        {
            // AndroidJavaObjectが存在しないなら
            if (!ExistAndroidJavaObject)
                return;

            #region RelayExceptionAvoid
            try
            {
                // Any exception from the Java side is discarded here, so a wrong method name or
                // argument list fails silently.
                AJO.Call(methodName, args);
            }
            catch { }
            #endregion
        }

        /// <summary>
        /// AndroidJavaObjectのcallメソッドをstatic呼び出しし、戻り値を返却
        /// </summary>
        /// <typeparam name="U"></typeparam>
        /// <param name="methodName"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        protected static U Call<U>(string methodName, params object[] args)
        {
            // AndroidJavaObjectが存在しないなら
            if (!ExistAndroidJavaObject)
                return default(U);

            #region RelayExceptionAvoid
            try
            {
                // On an exception, control falls through to default(U), the same value returned
                // when no object exists: null for reference types and zero for int.
                return AJO.Call<U>(methodName, args);
            }
            catch { }
            #endregion
            return default(U);
        }

        /// <summary>
        /// AndroidJavaClassのcallメソッドをstatic呼び出し
        /// </summary>
        /// <param name="methodName"></param>
        /// <param name="args"></param>
        protected static void CallStatic(string methodName, params object[] args)
        {
            // AndroidJavaClassが存在しないなら
            if (!ExistAndroidJavaClass)
                return;

            #region RelayExceptionAvoid
            try
            {
                AJC.CallStatic(methodName, args);
            }
            catch { }
            #endregion
        }

        /// <summary>
        /// AndroidJavaClassのcallメソッドをstatic呼び出しし、戻り値を返却
        /// </summary>
        /// <typeparam name="U"></typeparam>
        /// <param name="methodName"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        protected static U CallStatic<U>(string methodName, params object[] args)
        {
            // AndroidJavaClassが存在しないなら
            if (!ExistAndroidJavaClass)
                return default(U);

            #region RelayExceptionAvoid
            try
            {
                // Invokes a static Java method. ExistAndroidJavaClass is checked instead of the
                // object check, so no Java instance is constructed for static calls.
                return AJC.CallStatic<U>(methodName, args);
            }
            catch { }
            #endregion
            return default(U);
        }

        static protected bool Skip { get { return false; } }
    }
}
