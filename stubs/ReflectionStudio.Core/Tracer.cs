// Stand-in for the ReflectionStudio framework's Tracer: writes errors to the trace listeners.
using System;
using System.Diagnostics;

namespace ReflectionStudio.Core.Events
{
    public static class Tracer
    {
        public static void Error(string message, Exception ex)
        {
            Trace.TraceError(ex.Message + Environment.NewLine + message);
        }
    }
}
