// Stand-in for the ReflectionStudio framework's EventDispatcher: the shell's status bar is the trace.
using System.Diagnostics;
using ReflectionStudio.Core.Enums;

namespace ReflectionStudio.Core.Events
{
    public class EventDispatcher
    {
        public static readonly EventDispatcher Instance = new EventDispatcher();

        public void RaiseStatus(string message, StatusEventType type)
        {
            Trace.WriteLine(type + ": " + message);
        }
    }
}
