/*
 * Adapts a WPF Dispatcher to ILnDispatcher by queuing the delegate asynchronously on the
 * dispatcher's thread. The sender argument is not passed on.
 */
using System;
using pclibCS;
using System.Windows.Threading;

namespace AppLib.Timers
{
    public class WpfDispatcher : ILnDispatcher
    {
        private Dispatcher _dispatcher;

        public WpfDispatcher(Dispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public void BeginInvoke(object sender, Delegate run, params object[] args)
        {
            _dispatcher.BeginInvoke(run, args);
        }
    }
}
