// Stand-in for the Unity engine: only what the scripts call and what the start needs to play the
// host. There is no sound device: AudioSource.Play writes what it would play with Debug.Log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static readonly List<Object> live = new List<Object>();

        public string name;

        public Object()
        {
            live.Add(this);
        }

        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static void Destroy(Object obj)
        {
            live.Remove(obj);
            if (obj is GameObject gameObject)
            {
                gameObject.destroyed = true;
                gameObject.components.ForEach(component => live.Remove(component));
            }
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            Object[] found = live.Where(type.IsInstanceOfType).ToArray();
            Object[] typed = (Object[])Array.CreateInstance(type, found.Length);
            found.CopyTo(typed, 0);
            return typed;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly List<IEnumerator> routines = new List<IEnumerator>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the method on each component, private ones and those of base classes too, while
        /// the object is not destroyed. After Update, the coroutines started before it go on a step.
        /// </summary>
        public void SendMessage(string methodName)
        {
            IEnumerator[] waiting = methodName == "Update" ? routines.ToArray() : new IEnumerator[0];
            foreach (Component component in components.ToArray())
            {
                if (!destroyed)
                    Call(component, methodName);
            }
            foreach (IEnumerator routine in waiting)
            {
                if (!routine.MoveNext())
                    routines.Remove(routine);
            }
        }

        static void Call(Component component, string methodName)
        {
            for (Type type = component.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(component, null);
                    return;
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs the routine to its first yield; the frame after, it goes on from there.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                gameObject.routines.Add(routine);
        }
    }

    public class AudioClip : Object
    {
        public float length;

        /// <summary>
        /// The clip of a PCM WAV file, null when there is none; length is the data there is over
        /// the header's byte rate.
        /// </summary>
        internal static AudioClip FromFile(string path)
        {
            if (!File.Exists(path))
                return null;
            byte[] wav = File.ReadAllBytes(path);
            int dataSize = Math.Min(BitConverter.ToInt32(wav, 40), wav.Length - 44);
            return new AudioClip { name = Path.GetFileNameWithoutExtension(path), length = (float)dataSize / BitConverter.ToInt32(wav, 28) };
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            return AudioClip.FromFile(AppContext.BaseDirectory + "Resources/" + path + ".wav");
        }
    }

    public class WWW : IDisposable
    {
        readonly string url;

        public WWW(string url)
        {
            this.url = url;
        }

        public AudioClip GetAudioClip(bool threeD, bool stream)
        {
            return AudioClip.FromFile(url.Substring("file://".Length));
        }

        public void Dispose()
        {
        }
    }

    public class AudioSource : Component
    {
        public float pitch = 1f;
        public float volume = 1f;
        public AudioClip clip;

        public void Play()
        {
            Debug.Log("play " + clip.name + " (" + clip.length + " s, pitch " + pitch + ", volume " + volume + ")");
        }

        public void Stop()
        {
        }
    }

    public static class Application
    {
        public static string persistentDataPath = Directory.CreateDirectory(Path.GetTempPath() + "localTTS").FullName;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
