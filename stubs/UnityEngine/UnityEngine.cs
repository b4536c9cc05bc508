/*
 * Stand-in for the Unity engine, which is the host game's and is not rebuilt here. It holds only
 * the members the add-on calls, so that the add-on builds and runs outside the game: objects carry
 * a name, and Debug writes its messages to the console.
 */
using System;

namespace UnityEngine
{
    /// <summary>
    /// Base of the engine's objects.
    /// </summary>
    public class Object
    {
        public string name;

        /// <summary>
        /// Keeps the object across scene loads; there are no scene loads here.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>
        /// Destroys the object; nothing here holds objects, so there is nothing to free.
        /// </summary>
        public static void Destroy(Object obj)
        {
        }
    }

    /// <summary>
    /// A scene object that carries components.
    /// </summary>
    public class GameObject : Object
    {
        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return new T();
        }
    }

    public class Component : Object
    {
    }

    public class MonoBehaviour : Component
    {
    }

    /// <summary>
    /// Writes messages to the console.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
