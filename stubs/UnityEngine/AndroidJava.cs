// Stand-in for Unity's Java bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaProxy): a Java
// class name resolves to the C# class of the same full name (see stubs/Android), called through
// reflection.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected Type type;
		protected object instance;

		public AndroidJavaObject(string className, params object[] args)
		{
			type = JavaClass(className);
			instance = Activator.CreateInstance(type, args);
		}

		protected AndroidJavaObject(Type type, object instance) { this.type = type; this.instance = instance; }

		protected static Type JavaClass(string className)
		{
			Type t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(x => x != null);
			if (t == null) { throw new Exception("java.lang.ClassNotFoundException: " + className); }
			return t;
		}

		static T As<T>(object value)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) { return value == null ? default(T) : (T)(object)new AndroidJavaObject(value.GetType(), value); }
			return (T)value;
		}

		object Invoke(string methodName, object[] args)
		{
			args = args ?? new object[] { null };
			MethodInfo m = type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance)
				.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
			if (m == null) { throw new Exception("java.lang.NoSuchMethodError: " + type.FullName + "." + methodName); }
			try { return m.Invoke(m.IsStatic ? null : instance, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); return null; }
		}

		FieldInfo Field(string name) { return type.GetField(name, BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance); }

		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return As<T>(Invoke(methodName, args)); }
		public void CallStatic(string methodName, params object[] args) { Invoke(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return As<T>(Invoke(methodName, args)); }
		public T Get<T>(string fieldName) { return As<T>(Field(fieldName).GetValue(instance)); }
		public T GetStatic<T>(string fieldName) { return As<T>(Field(fieldName).GetValue(null)); }
		public void SetStatic<T>(string fieldName, T value) { Field(fieldName).SetValue(null, value); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(JavaClass(className), null) { }
	}

	/// <summary>Java calls a proxy's methods by name through Invoke, private ones included.</summary>
	public class AndroidJavaProxy
	{
		public readonly string javaInterface;
		public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }

		public virtual object Invoke(string methodName, object[] args)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) { throw new Exception("No such proxy method: " + javaInterface + "." + methodName); }
			return m.Invoke(this, args);
		}
	}
}
