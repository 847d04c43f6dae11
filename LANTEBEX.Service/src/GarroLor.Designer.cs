namespace LANTEBEX.Service
{
    partial class GarroLor
    {
        /// <summary>
        /// Service settings. ServiceName is the name the service is installed under (CmdProxy
        /// looks it up by that name) and the source EventLog.WriteEntry writes with. The Can*
        /// flags let the service control manager deliver the power, session and shutdown events
        /// that GarroLor overrides.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.ServiceName = "LANTEBEX Service";
            this.CanHandlePowerEvent = true;
            this.CanHandleSessionChangeEvent = true;
            this.CanShutdown = true;
        }
    }
}
