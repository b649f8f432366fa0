/*
 * Serializable snapshot of packet counters: engine code in the same assembly writes the internal
 * fields directly, while other assemblies can only read them through the properties.
 */
using System;

namespace PaintableSimulator.Engine
{
    [Serializable]
    public class CommunicationInfo
    {
        internal uint totalPacketCount;
        internal uint lostPacketCount;
        internal uint pendingPacketCount;

        public CommunicationInfo()
        {

        }

        public uint TotalPacketCount
        {
            get { return totalPacketCount; }
        }
        public uint LostPacketCount
        {
            get { return lostPacketCount; }
        }
        public uint PendingPacketCount
        {
            get { return pendingPacketCount; }
        }
    }
}
