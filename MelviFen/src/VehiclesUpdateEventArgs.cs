/*
 * Event data carrying one PWGTEMPLATE.s_TEMPLATE, set only by the constructor and exposed through
 * a getter-only property.
 */
using System;
using System.ServiceProcess;

namespace MelviFen
{
    public class VehiclesUpdateEventArgs : EventArgs
    {
        private PWGTEMPLATE.s_TEMPLATE _TEMPLATE;
        public PWGTEMPLATE.s_TEMPLATE TEMPLATE { get { return _TEMPLATE; } }
        public VehiclesUpdateEventArgs(PWGTEMPLATE.s_TEMPLATE TEMPLATE) { _TEMPLATE = TEMPLATE; }
    }
}
