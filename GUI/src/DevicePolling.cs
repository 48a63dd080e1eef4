using System.Threading;
using xSpinFamily;

namespace GUI
{
    /// <summary>
    /// Auto-refresh of the main window: every AutoRefreshTime ms, while some item is on, a device
    /// is selected and the chain is initialised, it queues on that device the reads that are on
    /// (STATUS, ABS_POS, SPEED; sent by the chain's own polling thread) and reads the chain's FLAG
    /// and BUSY lines, which raise the chain's ReadFLAG and ReadBUSY events.
    /// </summary>
    public class DevicePolling
    {
        private readonly xSpinFamilyChain _chain;
        private readonly Timer _timer;
        private readonly object _tick = new object();
        private bool _running;

        public int DeviceIndex { get; set; }
        public int AutoRefreshTime { get; set; }
        public bool STATUSpolling { get; set; }
        public bool SPEEDpolling { get; set; }
        public bool ABS_POSpolling { get; set; }
        public bool FLAGpolling { get; set; }
        public bool BUSYpolling { get; set; }

        public bool isPollingNeeded
        {
            get { return STATUSpolling || SPEEDpolling || ABS_POSpolling || FLAGpolling || BUSYpolling; }
        }

        public DevicePolling(xSpinFamilyChain chain, int device, int time, bool status, bool speed,
            bool abspos, bool flag, bool busy)
        {
            _chain = chain;
            DeviceIndex = device;
            AutoRefreshTime = time;
            STATUSpolling = status;
            SPEEDpolling = speed;
            ABS_POSpolling = abspos;
            FLAGpolling = flag;
            BUSYpolling = busy;
            _timer = new Timer(Poll);
        }

        public void StartPolling()
        {
            lock (_tick)
            {
                _running = true;
                _timer.Change(AutoRefreshTime, AutoRefreshTime);
            }
        }

        /// <summary>
        /// Returns once no poll is running any more.
        /// </summary>
        public void StopPolling()
        {
            lock (_tick)
            {
                _running = false;
                _timer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }

        private void Poll(object state)
        {
            lock (_tick)
            {
                if (!_running || !isPollingNeeded || _chain == null || !_chain.Initializated) return;
                if (DeviceIndex < 0 || DeviceIndex >= _chain.DevCount) return;
                xSpinFamilyDevice dev = _chain[DeviceIndex];
                // GetParam does not clear the failure flags, as the check box's tooltip says.
                if (STATUSpolling) dev.GetParam("STATUS");
                if (ABS_POSpolling) dev.GetParam("ABS_POS");
                if (SPEEDpolling) dev.GetParam("SPEED");
                if (FLAGpolling) _ = _chain.FLAG;
                if (BUSYpolling) _ = _chain.BUSY;
            }
        }
    }
}
