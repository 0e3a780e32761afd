// Stand-in for the Android side (AndroidJavaObject, AndroidJavaClass): no Java runs; each call is
// printed with its arguments. A call that returns an object returns a new one named after the
// call, and a static string field gives its own name. It is not Unity's bridge; see README.md.
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		string javaName;

		public AndroidJavaObject(string className, params object[] args)
		{
			javaName = className;
			Engine.Print("[android] new " + className + List(args));
		}

		internal AndroidJavaObject(string name, bool quiet) => javaName = name;

		static string List(object[] args) => "(" + string.Join(", ", args.Select(a => a?.ToString() ?? "null")) + ")";

		T Answer<T>(string name, string print)
		{
			Engine.Print("[android] " + javaName + "." + name + print);
			if (typeof(T) == typeof(string)) return (T)(object)name;
			return typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)) ? (T)(object)new AndroidJavaObject(name, true) : default;
		}

		public void Call(string methodName, params object[] args) => Answer<object>(methodName, List(args));
		public T Call<T>(string methodName, params object[] args) => Answer<T>(methodName, List(args));
		public T CallStatic<T>(string methodName, params object[] args) => Answer<T>(methodName, List(args));
		public T GetStatic<T>(string fieldName) => Answer<T>(fieldName, "");
		public override string ToString() => javaName;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className, true) { }
	}
}
