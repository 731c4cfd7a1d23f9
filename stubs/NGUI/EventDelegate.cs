// Stand-in for NGUI's EventDelegate (NGUI is not available here): a serializable call of a method on
// a MonoBehaviour by name, with parameters. Target, method name and parameters are serialized
// fields, so a delegate copied by Instantiate points at the copies (Parameter.obj included).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    [Serializable]
    public class Parameter
    {
        /// <summary>The value when it is a Unity object (or the object whose <see cref="field"/> is read).</summary>
        public UnityEngine.Object obj;
        /// <summary>Optional member of <see cref="obj"/> (field or property) whose value is passed.</summary>
        public string field;

        [NonSerialized] object mValue;

        public Parameter() { }

        /// <summary>
        /// The value passed to the method. A Unity object given here is kept in <see cref="obj"/>
        /// (so that it survives Instantiate); any other value is kept as it is.
        /// </summary>
        public object value
        {
            get
            {
                if (mValue != null) return mValue;
                if (obj != null && !string.IsNullOrEmpty(this.field))
                {
                    Type type = obj.GetType();
                    const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                    PropertyInfo prop = type.GetProperty(this.field, flags);
                    if (prop != null) return prop.GetValue(obj, null);
                    FieldInfo fi = type.GetField(this.field, flags);
                    if (fi != null) return fi.GetValue(obj);
                }
                return obj != null ? obj : null;
            }
        }
    }

    public delegate void Callback();

    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;
    [SerializeField] Parameter[] mParameters;

    /// <summary>Removed from its list once it has run.</summary>
    public bool oneShot = false;

    [NonSerialized] Callback mCachedCallback;
    [NonSerialized] bool mRawDelegate;
    [NonSerialized] bool mCached;
    [NonSerialized] MethodInfo mMethod;
    [NonSerialized] ParameterInfo[] mParameterInfos;

    public EventDelegate() { }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        Set(target, methodName);
    }

    public MonoBehaviour target
    {
        get { return mTarget; }
    }

    public string methodName
    {
        get { return mMethodName; }
    }

    /// <summary>One Parameter per parameter of the method, found when the delegate is set.</summary>
    public Parameter[] parameters
    {
        get
        {
            if (!mCached) Cache();
            return mParameters;
        }
    }

    public bool isValid
    {
        get
        {
            if (!mCached) Cache();
            return (mRawDelegate && mCachedCallback != null) || (mTarget != null && !string.IsNullOrEmpty(mMethodName));
        }
    }

    public void Set(MonoBehaviour target, string methodName)
    {
        Clear();
        mTarget = target;
        mMethodName = methodName;
        Cache();
    }

    public void Clear()
    {
        mTarget = null;
        mMethodName = null;
        mRawDelegate = false;
        mCachedCallback = null;
        mParameters = null;
        mCached = false;
        mMethod = null;
        mParameterInfos = null;
    }

    /// <summary>Finds the method (public or not, nearest in the class hierarchy) and sizes the parameters to it.</summary>
    void Cache()
    {
        mCached = true;
        if (mRawDelegate || mTarget == null || string.IsNullOrEmpty(mMethodName))
            return;

        mMethod = FindMethod(mTarget.GetType(), mMethodName, mParameters != null ? mParameters.Length : -1);
        if (mMethod == null)
        {
            Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
            return;
        }

        mParameterInfos = mMethod.GetParameters();
        if (mParameterInfos.Length == 0)
        {
            mParameters = null;
            return;
        }
        if (mParameters == null || mParameters.Length != mParameterInfos.Length)
        {
            mParameters = new Parameter[mParameterInfos.Length];
            for (int i = 0; i < mParameters.Length; i++)
                mParameters[i] = new Parameter();
        }
        for (int i = 0; i < mParameters.Length; i++)
        {
            if (mParameters[i] == null) mParameters[i] = new Parameter();
        }
    }

    static MethodInfo FindMethod(Type type, string name, int paramCount)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        MethodInfo first = null;
        for (Type t = type; t != null; t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(flags))
            {
                if (m.Name != name) continue;
                if (paramCount < 0 || m.GetParameters().Length == paramCount) return m;
                if (first == null) first = m;
            }
            if (first != null) return first;
        }
        return null;
    }

    /// <summary>Calls the method. Returns false when there is nothing to call.</summary>
    public bool Execute()
    {
        if (!mCached) Cache();

        if (mCachedCallback != null)
        {
            mCachedCallback();
            return true;
        }
        if (mTarget == null || mMethod == null)
            return false;

        object[] args = null;
        if (mParameterInfos != null && mParameterInfos.Length > 0)
        {
            args = new object[mParameterInfos.Length];
            for (int i = 0; i < args.Length; i++)
                args[i] = Convert(mParameters[i].value, mParameterInfos[i].ParameterType);
        }

        try
        {
            mMethod.Invoke(mTarget, args);
        }
        catch (TargetInvocationException ex) when (ex.InnerException != null)
        {
            ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
        }
        return true;
    }

    /// <summary>A GameObject given for a component parameter passes its component, and a component given for a GameObject its object.</summary>
    static object Convert(object value, Type expected)
    {
        if (value == null)
            return expected.IsValueType ? Activator.CreateInstance(expected) : null;
        if (expected.IsInstanceOfType(value))
            return value;
        if (expected == typeof(GameObject) && value is Component c)
            return c.gameObject;
        if (typeof(Component).IsAssignableFrom(expected) && value is GameObject go)
            return go.GetComponent(expected);
        return value;
    }

    public override bool Equals(object obj)
    {
        if (obj == null) return !isValid;
        if (obj is Callback callback)
        {
            if (callback.Equals(mCachedCallback)) return true;
            var mb = callback.Target as MonoBehaviour;
            return mTarget == mb && string.Equals(mMethodName, callback.Method.Name);
        }
        if (obj is EventDelegate del)
            return mTarget == del.mTarget && string.Equals(mMethodName, del.mMethodName)
                && (!mRawDelegate || mCachedCallback == del.mCachedCallback);
        return false;
    }

    public override int GetHashCode()
    {
        return mMethodName != null ? mMethodName.GetHashCode() : 0;
    }

    public override string ToString()
    {
        if (mTarget != null)
            return mTarget.GetType().Name + "/" + mMethodName;
        return mRawDelegate ? "[delegate]" : null;
    }

    /// <summary>Runs every delegate of the list in order; one-shot delegates are removed after running.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
            return;
        for (int i = 0; i < list.Count;)
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                del.Execute();
                if (i >= list.Count) break;
                if (list[i] != del) continue;
                if (del.oneShot)
                {
                    list.RemoveAt(i);
                    continue;
                }
            }
            ++i;
        }
    }
}