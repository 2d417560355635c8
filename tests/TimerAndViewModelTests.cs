/*
 * Checks that a WpfTimerFactory timer ticks on the dispatcher of the thread that created it, and
 * that the not-dispatched kind ticks on a worker thread that has no running dispatcher. Also
 * checks that ViewModelBase raises PropertyChanged and calls OnDispose once.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using AppLib.Timers;
using pclibCS;
using Xunit;

namespace AppLib.Tests
{
    public class TimerAndViewModelTests
    {
        [Fact]
        public void TimerRunsOnDispatcherAndNotDispatchedOnWorker()
        {
            var frame = new DispatcherFrame();
            ILnTimer timer = new WpfTimerFactory().Create();
            int ticks = 0;
            timer.MsInterval = 20;
            timer.Run += () =>
            {
                Assert.Same(Dispatcher.CurrentDispatcher, frame.Dispatcher);
                if (++ticks == 3)
                {
                    timer.Stop();
                    frame.Continue = false;
                }
            };
            timer.Start();
            Dispatcher.PushFrame(frame);
            // PushFrame returns only after the third tick clears Continue, so the count is exactly
            // 3.
            Assert.Equal(3, ticks);

            // A worker thread has no running dispatcher, so only a timer that needs none fires.
            var fired = new ManualResetEvent(false);
            ILnTimer worker = Task.Run(() =>
            {
                ILnTimer t = new WpfTimerFactory().CreateNotDispatched();
                t.MsInterval = 20;
                t.Run += () => fired.Set();
                t.Start();
                return t;
            }).Result;
            Assert.True(fired.WaitOne(2000));
            worker.Stop();
        }

        private class ViewModel : ViewModelBase
        {
            public int Disposed;
            public void Change(string name) { OnPropertyChanged(name); }
            /// <summary>
            /// Counts the calls, so the test can show that Dispose reaches OnDispose exactly once.
            /// </summary>
            protected override void OnDispose() { Disposed++; }
        }

        [Fact]
        public void ViewModelRaisesPropertyChangedAndDisposes()
        {
            var model = new ViewModel();
            string changed = null;
            model.PropertyChanged += (s, e) => changed = e.PropertyName;
            model.Change("Name");
            Assert.Equal("Name", changed);
            model.Dispose();
            Assert.Equal(1, model.Disposed);
        }
    }
}
