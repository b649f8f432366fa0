using System;

namespace PaintableSimulator.GUI.Standard
{
    internal static class FPS
    {
        // frames per second
        public static DateTime LastUpdateTime; // time of last FPS renew
        private static ulong LastTickCount = 0; // the number of milliseconds last time we renew FPS
        private static uint fFPS = 0; // the last calculated FPS value

        // return the current Frames per second
        public static uint GetFPS(ulong TickCount)
        {
            DateTime now = System.DateTime.Now;
            // Seconds since the last renew.
            float d = (now.Ticks - LastUpdateTime.Ticks) / (float)TimeSpan.TicksPerSecond;

            if (d >= 1)
            {
                // A count lower than last time is taken as a restart from zero.
                if (LastTickCount > TickCount) LastTickCount = 0;
                // Example: count 1000 to 1150 over 1.5 s gives 100.
                fFPS = Convert.ToUInt32((TickCount - LastTickCount) / d);
                LastUpdateTime = now;
                LastTickCount = TickCount;
            }


            return fFPS;

        }

        public static bool SecondGone()
        {
            DateTime now = System.DateTime.Now;
            float d = (now.Ticks - LastUpdateTime.Ticks) / (float)TimeSpan.TicksPerSecond;

            // Strictly over one second, while GetFPS renews at exactly one.
            return (d > 1);
        }
    }
}
