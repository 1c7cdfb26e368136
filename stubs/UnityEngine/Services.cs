// Stand-ins for Unity's audio, profiler and Android bridge, written for this game: nothing is heard
// and there is no Android device. An AudioSource plays for its clip's length in game time, a mixer
// keeps its values, the profiler reports the process's real memory, and the Android bridge logs
// each call and returns defaults.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        [SerializeField]
        private float m_Length = 1;

        public float length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }
    }

    public class AudioSource : Behaviour
    {
        [SerializeField]
        private AudioClip m_Clip;
        private float endTime = -1;

        public AudioClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public bool isPlaying
        {
            get { return m_Clip != null && Time.time < endTime; }
        }

        public void Play()
        {
            endTime = m_Clip == null ? -1 : Time.time + m_Clip.length;
        }
    }

    /// <summary>
    /// Logs each call to the Android side and returns the default value.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Log("new", args);
        }

        protected void Log(string method, object[] args)
        {
            Debug.Log("Android " + className + "." + method + "(" + string.Join(", ", (args ?? new object[0]).Select(a => a == null ? "null" : a.ToString())) + ")");
        }

        public void Call(string methodName, params object[] args)
        {
            Log(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Log(methodName, args);
            return default(T);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Log(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Log(methodName, args);
            return default(T);
        }

        /// <summary>
        /// A static field that holds an object (such as currentActivity) gives a proxy that logs
        /// its calls in turn.
        /// </summary>
        public T GetStatic<T>(string fieldName)
        {
            Log(fieldName, null);
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(className + "." + fieldName);
            }
            return default(T);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name ?? string.Empty] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return values.TryGetValue(name ?? string.Empty, out value);
        }
    }
}

namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        private static System.Diagnostics.Process Process
        {
            get
            {
                var process = System.Diagnostics.Process.GetCurrentProcess();
                process.Refresh();
                return process;
            }
        }

        public static int GetRuntimeMemorySize(Object o)
        {
            if (o is Mesh mesh)
            {
                return mesh.vertexCount * 12 + mesh.triangles.Length * 4;
            }
            if (o is Texture texture)
            {
                return texture.width * texture.height * 4;
            }
            return 0;
        }

        public static long GetTotalAllocatedMemory()
        {
            return GC.GetTotalMemory(false);
        }

        public static long GetTotalReservedMemory()
        {
            return Process.WorkingSet64;
        }

        public static long GetTotalUnusedReservedMemory()
        {
            return Math.Max(0, Process.WorkingSet64 - GC.GetTotalMemory(false));
        }

        public static long GetMonoHeapSize()
        {
            return GC.GetGCMemoryInfo().HeapSizeBytes;
        }

        public static long GetMonoUsedSize()
        {
            return GC.GetTotalMemory(false);
        }
    }
}
