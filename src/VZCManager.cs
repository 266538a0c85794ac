using System.Threading;

namespace VitalZenService
{
    /// <summary>
    /// Runs the service on a thread of its own from start until stop.
    /// </summary>
    public class VZCManager
    {
        private ManualResetEvent m_StopEvent = null;
        private Thread m_Thread = null;

        public void OnStart(string[] args)
        {
            m_StopEvent = new ManualResetEvent(false);
            m_Thread = new Thread(Run);
            m_Thread.Start();
        }

        public void OnStop()
        {
            m_StopEvent.Set();
            m_Thread.Join();
        }

        private void Run()
        {
            m_StopEvent.WaitOne();
        }
    }
}
