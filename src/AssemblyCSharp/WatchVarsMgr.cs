/*
 * Publishes frame-rate and memory readings as named watch variables on the debug console. The
 * constructor registers every watch object with DebugConsole once, when the singleton is first
 * built through Instance. After that, the caller passes the elapsed time to Update each frame.
 * Only on frames whose Time.frameCount is a multiple of _Interval does it refresh the smoothed FPS
 * value and the five memory strings.
 */
using UnityEngine;
using UnityEngine.Profiling;

#region

namespace AssemblyCSharp
{
    internal class WatchVarsMgr : Singleton<WatchVarsMgr>
    {
        /// <summary>
        /// Update only proceeds when Time.frameCount is a multiple of this, so with 10 it samples
        /// on frames 10, 20, 30 and so on.
        /// </summary>
        int _Interval = 10;
        /// <summary>
        /// Bytes per mebibyte: 3,145,728 bytes divided by 1,048,576 gives 3.00.
        /// </summary>
        private const float _KBSize = 1024.0f*1024.0f;
        /// <summary>
        /// Smoothed frame time, 0 until the first sample sets it.
        /// </summary>
        private float DeltaTime;
        /// <summary>
        /// Running sum of the elapsed times passed to Update_CPU.
        /// </summary>
        private float time;
        WatchInt _FPS = new WatchInt("FPS");
        WatchInt _CPU = new WatchInt("CPU");

        WatchString _TotalMemory = new WatchString("TotalMemory");
        WatchString _TotalReservedMemory = new WatchString("TotalReservedMemory");
        WatchString _TotalUnusedReservedMemory = new WatchString("TotalUnusedReservedMemory");
        WatchString _MonoHeapSize = new WatchString("MonoHeapSize");
        WatchString _MonoUsedSize = new WatchString("MonoUsedSize");

        /// <summary>
        /// Each watch is registered under the same name it was constructed with, so console entries
        /// and watch names agree.
        /// </summary>
        public WatchVarsMgr()
        {
            //开始设置变量监视列表-----------------------------------
            // -----------------------------------------------------

            DebugConsole.Instance.AddWatchVarToTable("FPS", _FPS);
            DebugConsole.Instance.AddWatchVarToTable("CPU", _CPU);
            DebugConsole.Instance.AddWatchVarToTable("TotalMemory", _TotalMemory);
            DebugConsole.Instance.AddWatchVarToTable("TotalReservedMemory", _TotalReservedMemory);
            DebugConsole.Instance.AddWatchVarToTable("TotalUnusedReservedMemory", _TotalUnusedReservedMemory);
            DebugConsole.Instance.AddWatchVarToTable("MonoHeapSize", _MonoHeapSize);
            DebugConsole.Instance.AddWatchVarToTable("MonoUsedSize", _MonoUsedSize);


            // -----------------------------------------------------
            //结束设置变量监视列表-----------------------------------
        }

        public void Update(float fElapsed)
        {
            // On a sampled frame, fElapsed is still just that one frame's time, not the total
            // since the previous sample.
            if (Time.frameCount % _Interval != 0)
                return;

            Update_FPS(fElapsed);
            Update_CPU(fElapsed);
            Update_Mem(fElapsed);
        }


        private void Update_FPS(float fElapsed)
        {
            if (fElapsed > 0)
            {
                // The first sample sets the average; later ones move it 10% toward this frame's
                // elapsed time. Since it runs only every 10th frame, it smooths those samples: 0.02
                // after 0.01 becomes 0.011.
                DeltaTime = DeltaTime == 0 ? fElapsed : DeltaTime + (fElapsed - DeltaTime)*0.1f;
                // A smoothed 0.011 s gives 1 / 0.011 ≈ 90.9, which the int cast truncates to 90.
                _FPS.Value = (int) (1.0f/DeltaTime);
            }
        }


        private void Update_CPU(float fElapsed)
        {
            time += fElapsed;
            if (time > 1.0)
            {
            }
        }


        private void Update_Mem(float fElapsed)
        {
            // The profiler returns a byte count as a long, and dividing it by the float constant
            // gives mebibytes. "N2" formats with two decimals and the current culture's group
            // separators, so 1536.5 shows as "1,536.50".
            _TotalMemory.Value = string.Format("{0:N2}", Profiler.GetTotalAllocatedMemory() / _KBSize);
            _TotalReservedMemory.Value = string.Format("{0:N2}", Profiler.GetTotalReservedMemory() / _KBSize);
            _TotalUnusedReservedMemory.Value = string.Format("{0:N2}", Profiler.GetTotalUnusedReservedMemory() / _KBSize);
            _MonoHeapSize.Value = string.Format("{0:N2}", Profiler.GetMonoHeapSize() / _KBSize);
            _MonoUsedSize.Value = string.Format("{0:N2}", Profiler.GetMonoUsedSize() / _KBSize);
        }
    }
}

#endregion
