// Stand-in for the Android device, its Java classes and the ad plugins behind them. Nothing is called:
// each call prints what it would ask of Java or of the plugin, so an ad asked for can be seen.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected string nombre;

		public AndroidJavaObject (string className) { nombre = className; }

		// An object standing for that static field.
		public T GetStatic<T> (string fieldName) where T : AndroidJavaObject
		{
			return (T) new AndroidJavaObject (nombre + "." + fieldName);
		}

		public void CallStatic (string methodName, params object[] args)
		{
			Console.WriteLine ("java: " + nombre + "." + methodName + "(" + string.Join (", ", args) + ")");
		}

		public override string ToString () { return nombre; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) {}
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread () { return 0; }
	}
}

public static class PontiflexAndroid
{
	public static void startRegistrationOrMultiOfferActivity ()
	{
		Console.WriteLine ("Pontiflex: the registration or offer screen is asked for");
	}
}
