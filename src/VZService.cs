using System;
using System.ComponentModel;
using System.ServiceProcess;

namespace VitalZenService
{
    public class VZService : ServiceBase
    {
        private VZCManager m_Manager = null;
        private System.ComponentModel.IContainer components = null;

        public VZService()
        {
            InitializeComponent();
            try
            {
                // If construction fails, m_Manager stays null, so later OnStart and OnStop calls
                // throw and get logged too.
                m_Manager = new VZCManager();
            }
            catch (Exception ex)
            {
                ErrorManagerOnInstall.Instance.SetException(ex);
            }
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                // Exceptions are logged and swallowed, so the service still reports a successful
                // start.
                m_Manager.OnStart(args);
            }
            catch (Exception ex)
            {
                ErrorManagerOnInstall.Instance.SetException(ex);
            }
        }

        protected override void OnStop()
        {
            try
            {
                m_Manager.OnStop();
            }
            catch (Exception ex)
            {
                ErrorManagerOnInstall.Instance.SetException(ex);
            }
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "Service1";
        }
        #endregion
    }
}
