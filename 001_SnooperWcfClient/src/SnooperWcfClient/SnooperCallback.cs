/*
 * Receives the service's one-way duplex callbacks and raises each one again as a .NET event, with
 * the arguments passed through unchanged. A call that arrives when the matching event has no
 * subscriber is dropped.
 */
using System.ServiceModel;

namespace SnooperWcfClient
{
    /// <summary>
    /// Multiple concurrency without the synchronization context lets callbacks run at once on
    /// worker threads, so handlers must marshal to any UI thread themselves.
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple,
        UseSynchronizationContext = false)]
    class SnooperCallback : IProviderCallback
    {
        public delegate void SnooperEventDelegate(string eventType, string eventInfo);
        public delegate void SnooperPcmDataEventDelegate(short[] data, int rms);

        public event SnooperEventDelegate OnSnooperEvent;
        public event SnooperPcmDataEventDelegate OnSnooperPcmDataEvent;
        #region IProviderCallback Members
        //http://msdn.microsoft.com/en-us/magazine/cc163463.aspx
        public void SnooperEvent(string eventType, string eventInfo)
        {
            if (OnSnooperEvent != null)
                OnSnooperEvent(eventType, eventInfo);
        }

        public void PcmData(short[] data, int rms)
        {
            if (OnSnooperPcmDataEvent != null)
                OnSnooperPcmDataEvent(data, rms);
        }

        #endregion

    }
}
