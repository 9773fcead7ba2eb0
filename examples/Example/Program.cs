using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Data;
using Win.Properties;

class Program
{
    static void Main(string[] args)
    {
        Console.WriteLine("== {0} (logo {1}) ==", Resources.OptimizeBrowserObjectManagerTitle, Resources.logo.Size);
        foreach (string file in args)
        {
            var fileInfo = new FileInfo(file);
            // FileInfo.Length is a long, so it is cast to the ulong that Size takes.
            var bho = new Bho { FriendlyName = fileInfo.Name, Path = fileInfo.FullName, Size = (ulong)fileInfo.Length, DateModified = fileInfo.LastWriteTime };
            Console.WriteLine("{0}  {1}  {2}  {3}", bho.FriendlyName, bho.FormattedSize, bho.FormattedDateModified, bho.Path);
        }

        Console.WriteLine("== {0} ==", Resources.OptimizeProcessManagerTitle);
        ProcessInfo info = Snapshot();
        var changed = new List<string>();
        // Subscribe before Update so every property the second snapshot changes gets listed below.
        info.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
        DateTime until = DateTime.Now.AddSeconds(1);
        // Spin for one second so processor time and wall-clock time both move on before the second
        // snapshot that CpuPercent is worked out from.
        while (DateTime.Now < until) { }
        info.Update(Snapshot());
        Console.WriteLine("{0} (pid {1})  {2}", info.ProcessName, info.ProcessId, info.Path);
        Console.WriteLine("memory {0}, virtual {1}, processor time {2}, CPU {3}%", info.FormattedMemory, info.FormattedVirtualMemory, info.FormattedTotalProcessorTime, info.CpuPercent);
        Console.WriteLine("image {0}, big image {1}", info.Image.Size, info.BigImage.Size);
        Console.WriteLine("changed: {0}", String.Join(", ", changed));
    }

    static ProcessInfo Snapshot()
    {
        Process process = Process.GetCurrentProcess();
        return new ProcessInfo
        {
            InfoType = ProcessInfoTypeEnum.Process,
            ProcessName = process.ProcessName,
            ProcessId = process.Id,
            Path = process.MainModule.FileName,
            Memory = (ulong)process.WorkingSet64,
            VirtualMemory = (ulong)process.VirtualMemorySize64,
            TotalProcessorTime = process.TotalProcessorTime,
        };
    }
}
