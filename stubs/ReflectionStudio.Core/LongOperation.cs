// Stand-in for the ReflectionStudio framework's LongOperation: the wait cursor while it lives.
using System;
using System.Windows;
using System.Windows.Input;

namespace ReflectionStudio.Core.Helpers
{
    public class LongOperation : IDisposable
    {
        private readonly FrameworkElement element;
        private readonly Cursor cursor;

        public LongOperation(FrameworkElement element, string message)
        {
            this.element = element;
            cursor = element.Cursor;
            element.Cursor = Cursors.Wait;
        }

        public void Dispose()
        {
            element.Cursor = cursor;
        }
    }
}
