// Compile-only stand-in for the Windows Task Scheduler COM interop (namespace TaskScheduler), a part of Windows that this machine lacks. ProcessInfo.cs imports the namespace and uses none of it.
namespace TaskScheduler
{
    public class TaskSchedulerClass
    {
    }
}
