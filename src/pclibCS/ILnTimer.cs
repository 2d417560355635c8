using System;

namespace pclibCS
{
    public delegate void LnTimerRun();

    /// <summary>
    /// A timer that raises Run every MsInterval milliseconds while enabled.
    /// </summary>
    public interface ILnTimer
    {
        event LnTimerRun Run;
        int MsInterval { get; set; }
        bool IsEnabled { get; set; }
        void Start();
        void Stop();
    }

    public interface ILnTimerFactory
    {
        ILnTimer Create();
        ILnTimer CreateNotDispatched();
    }

    public interface ILnDispatcher
    {
        void BeginInvoke(object sender, Delegate run, params object[] args);
    }
}
