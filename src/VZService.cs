/*
 * A Windows service shell that builds a VZCManager in its constructor and forwards start and stop
 * events to it. Every failure is logged through the shared ErrorManagerOnInstall instance.
 */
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
                // If construction fails, the failure is logged and the service is not built.
                m_Manager = new VZCManager();
            }
            catch (Exception ex)
            {
                ErrorManagerOnInstall.Instance.SetException(ex);
                throw;
            }
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                // Exceptions are logged and passed on, so the host sees the start fail.
                m_Manager.OnStart(args);
            }
            catch (Exception ex)
            {
                ErrorManagerOnInstall.Instance.SetException(ex);
                throw;
            }
        }

        /// <summary>
        /// Stop failures are logged but not rethrown, so stopping still proceeds.
        /// </summary>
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
        /// <summary>
        /// The designer container is released only on an explicit dispose, not during finalization,
        /// and then ServiceBase does its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// ServiceName is the name the service host uses to identify this service.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "Service1";
        }
        #endregion
    }
}
