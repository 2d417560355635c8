/*
 * Supplies two ILnTimer implementations and a factory that returns them. One is built on
 * DispatcherTimer, so Run handlers execute on the dispatcher thread. The other is built on
 * System.Timers.Timer, where Run fires on a thread-pool thread. Both forward their native tick to
 * the parameterless Run event and express intervals in whole milliseconds.
 */
using System;
using System.Windows.Threading;
using pclibCS;

namespace AppLib.Timers
{
    public class WpfTimer : DispatcherTimer, ILnTimer
    {
        public event LnTimerRun Run;

        public WpfTimer()
        {
            this.Tick += new EventHandler(Timer_Tick);
        }

        void Timer_Tick(object sender, EventArgs e)
        {
            // Checking for subscribers first avoids a NullReferenceException when nothing is
            // attached to Run.
            if (Run != null)
                Run();
        }

        public int MsInterval
        {
            // Convert.ToInt32 rounds the fractional millisecond total to the nearest integer. The
            // setter maps 1500 to a 1.5 s TimeSpan.
            get { return Convert.ToInt32(Interval.TotalMilliseconds); }
            set { Interval = new TimeSpan(0, 0, 0, 0, value); }
        }

        /// <summary>
        /// These explicit interface members route IsEnabled, Start and Stop to the DispatcherTimer
        /// base.
        /// </summary>
        bool ILnTimer.IsEnabled
        {
            get { return base.IsEnabled; }
            set { base.IsEnabled = value; }
        }

        void ILnTimer.Start()
        {
            base.Start();
        }


        void ILnTimer.Stop()
        {
            base.Stop();
        }
    }

    public class NotDispatchedTimer : System.Timers.Timer, ILnTimer
    {
        public event LnTimerRun Run;

        /// <summary>
        /// Needs no dispatcher: Run fires on a thread-pool thread.
        /// </summary>
        public NotDispatchedTimer()
        {
            this.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Elapsed);
        }

        void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (Run != null)
                Run();
        }

        public int MsInterval
        {
            // System.Timers.Timer.Interval is a double already in milliseconds, so only the int
            // conversion is needed. The base setter rejects zero or negative values.
            get { return Convert.ToInt32(Interval); }
            set { Interval = value; }
        }

        bool ILnTimer.IsEnabled
        {
            // Setting Enabled starts or stops Elapsed events on the base timer.
            get { return Enabled; }
            set { Enabled = value; }
        }
    }

    public class WpfTimerFactory : ILnTimerFactory
    {
        public ILnTimer Create()
        {
            return new WpfTimer();
        }

        public ILnTimer CreateNotDispatched()
        {
            return new NotDispatchedTimer();
        }
    }
}
