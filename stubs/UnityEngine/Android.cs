// Stand-in for Unity's Android bridge: a Java class is found by its full name among the C#
// stand-ins of the Java side, and its static members are reached by name.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaObject (string className, params object[] args) => this.className = className;

		Type JavaClass => typeof(AndroidJavaObject).Assembly.GetType (className) ?? throw new Exception ("java.lang.ClassNotFoundException: " + className);

		public void CallStatic (string methodName, params object[] args) => CallStatic<object> (methodName, args);

		public T CallStatic<T> (string methodName, params object[] args) => (T)JavaClass.GetMethods ()
			.First (m => m.Name == methodName && m.GetParameters ().Length == args.Length).Invoke (null, args);

		public T GetStatic<T> (string fieldName) => (T)JavaClass.GetField (fieldName).GetValue (null);
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className)
		{
		}
	}

	public class AndroidJavaProxy
	{
		public readonly string javaInterface;

		public AndroidJavaProxy (string javaInterface) => this.javaInterface = javaInterface;

		/// <summary>Java calls the proxy's own method of that name, private ones too.</summary>
		public virtual AndroidJavaObject Invoke (string methodName, object[] args)
		{
			GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke (this, args);
			return null;
		}
	}
}
