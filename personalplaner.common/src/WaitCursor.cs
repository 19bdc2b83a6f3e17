using System;
using System.Linq;
using System.Windows.Input;

namespace personalplaner.common
{
    /// <summary>
    /// Shows the wait cursor until disposed: using (new WaitCursor()) { ... }. Nested scopes
    /// restore the cursor that was set before them.
    /// </summary>
    public sealed class WaitCursor : IDisposable
    {
        // Checked by name so that this class loads without WPF: where WPF's input assembly is not
        // loaded (data access run under Mono by the tests) there is no cursor and nothing is done.
        private static readonly bool HasCursor = AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetName().Name == "PresentationCore");

        // Held as object so that no WPF type is needed to load this class.
        private readonly object _previous;
        private bool _disposed;

        public WaitCursor()
        {
            if (HasCursor)
            {
                _previous = ShowWait();
            }
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            if (HasCursor)
            {
                Restore(_previous);
            }
        }

        private static object ShowWait()
        {
            var previous = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
            return previous;
        }

        private static void Restore(object previous)
        {
            Mouse.OverrideCursor = (Cursor)previous;
        }
    }
}
