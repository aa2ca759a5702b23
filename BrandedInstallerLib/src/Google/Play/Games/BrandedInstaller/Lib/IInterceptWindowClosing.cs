/*
 * Lets a handler inspect a window's closing event and cancel it through CancelEventArgs.Cancel.
 */
using System.ComponentModel;

namespace Google.Play.Games.BrandedInstaller.Lib
{
    public interface IInterceptWindowClosing
    {
        void InterceptWindowClosing(CancelEventArgs e);
    }
}
