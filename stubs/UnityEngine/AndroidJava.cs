// Stand-in for Unity's bridge to Java (AndroidJavaObject, AndroidJavaClass): a Java class name
// reaches the C# stand-in class of the same full name in stubs/Java, by reflection.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		private readonly object target;

		private readonly Type type;

		public AndroidJavaObject(string className, params object[] args)
		{
			type = JavaType(className);
			target = Activator.CreateInstance(type, args);
		}

		protected AndroidJavaObject(Type type, object target)
		{
			this.type = type;
			this.target = target;
		}

		protected static Type JavaType(string className)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(className);
				if (type != null)
				{
					return type;
				}
			}
			throw new Exception("java.lang.ClassNotFoundException: " + className);
		}

		public void Call(string methodName, params object[] args)
		{
			Invoke(target, methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return Convert<T>(Invoke(target, methodName, args));
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Invoke(null, methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return Convert<T>(Invoke(null, methodName, args));
		}

		public T Get<T>(string fieldName)
		{
			return Convert<T>(type.GetField(fieldName).GetValue(target));
		}

		public T GetStatic<T>(string fieldName)
		{
			return Convert<T>(type.GetField(fieldName).GetValue(null));
		}

		private object Invoke(object on, string methodName, object[] args)
		{
			foreach (MethodInfo method in type.GetMethods())
			{
				if (method.Name == methodName && method.GetParameters().Length == args.Length)
				{
					return method.Invoke(on, args);
				}
			}
			throw new Exception("java.lang.NoSuchMethodError: " + type.FullName + "." + methodName);
		}

		// Java objects come back wrapped, as Unity hands them to C#.
		private static T Convert<T>(object value)
		{
			if (typeof(T) == typeof(AndroidJavaObject[]))
			{
				object[] items = (object[])value;
				return (T)(object)(items == null ? null : Array.ConvertAll(items, Wrap));
			}
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)Wrap(value) : (T)value;
		}

		private static AndroidJavaObject Wrap(object value)
		{
			return value == null ? null : new AndroidJavaObject(value.GetType(), value);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(JavaType(className), null)
		{
		}
	}
}
