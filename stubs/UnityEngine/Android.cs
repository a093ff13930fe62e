// Stand-in for the Unity engine's bridge to Java: a Java class is a C# class of the loaded
// assemblies with the same full name, and its members are reached by name.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        Type type;
        object instance;

        internal AndroidJavaObject(Type type, object instance)
        {
            this.type = type;
            this.instance = instance;
        }

        public void Call(string methodName, params object[] args)
        {
            type.GetMethod(methodName).Invoke(instance, args);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            CallStatic<object>(methodName, args);
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            return (ReturnType)type.GetMethod(methodName).Invoke(null, args);
        }

        // An object is handed out wrapped, as the bridge does; null stays null.
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            object value = type.GetField(fieldName).GetValue(null);
            if (value != null && typeof(FieldType) == typeof(AndroidJavaObject))
            {
                value = new AndroidJavaObject(value.GetType(), value);
            }
            return (FieldType)value;
        }

        // Releases the wrapped object, as the bridge releases its Java reference.
        public void Dispose()
        {
            instance = null;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(className)).First(type => type != null), null)
        {
        }
    }
}

namespace com.unity3d.player
{
    // Unity's Java player class: the activity that the host sets, and the way back to the scripts.
    public class UnityPlayer
    {
        public static object currentActivity;

        public static void UnitySendMessage(string gameObjectName, string methodName, string message)
        {
            UnityEngine.GameObject.Find(gameObjectName)?.SendMessage(methodName, message);
        }
    }
}
