/*
 * Measures elapsed time with the Windows performance counter. Start and Stop each record a counter
 * reading, and ElapsedSeconds turns their difference into seconds using the counter frequency read
 * once at construction.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

internal sealed class HighResolutionTimer {
    long startTime;
    long stopTime;
    long frequency;
    
    [DllImport("Kernel32.dll", EntryPoint = "QueryPerformanceCounter")]
    static extern bool QueryPerformanceCounter(out long lpPerformanceCount);
    
    [DllImport("Kernel32.dll", EntryPoint = "QueryPerformanceFrequency")]
    static extern bool QueryPerformanceFrequency(out long lpFrequency);

    public HighResolutionTimer()
    {
        
        startTime = 0;
        stopTime = 0;
        // Without a performance counter the timer can't measure anything, so construction fails.
        if (!QueryPerformanceFrequency(out frequency))
        {
            throw new Exception();
        }

        return;
        
    }
    public void Start()
    {
        Thread.Sleep(0);
        QueryPerformanceCounter(out startTime);
    }
    public void Stop()
    {
        QueryPerformanceCounter(out stopTime);
    }
    public double ElapsedSeconds()
    {
        // Ticks divided by ticks per second: 5,000,000 ticks at 10,000,000 per second give 0.5.
        return (double) (stopTime - startTime) / (double) frequency;
    }
}
