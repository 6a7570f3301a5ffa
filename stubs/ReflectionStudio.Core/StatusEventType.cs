// Stand-in for the ReflectionStudio framework's StatusEventType.
namespace ReflectionStudio.Core.Enums
{
    public enum StatusEventType
    {
        StartProgress,
        StopProgress
    }
}
