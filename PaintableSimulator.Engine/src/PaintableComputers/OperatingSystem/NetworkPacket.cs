/*
 * Abstract base for addressed packets: each subclass supplies its PacketType through the protected
 * constructor, and that type has no setter, so it cannot change afterwards. Origin and destination
 * ids stay writable, so a packet can be readdressed without being rebuilt.
 */
using System;
using System.Diagnostics;

namespace PaintableSimulator.Engine.PaintableComputers.OperatingSystem
{
    [DebuggerStepThrough]
    public abstract class NetworkPacket
    {
        PacketType packetType;

        uint originId;
        uint destinationId;

        public PacketType PacketType
        {
            get { return packetType; }
        }
        public uint OriginId
        {
            get { return originId; }
            set { originId = value; }
        }
        public uint DestinationId
        {
            get { return destinationId; }
            set { destinationId = value; }
        }

        protected NetworkPacket(PacketType type, uint originId, uint destinationId)
        {
            this.packetType = type;
            this.originId = originId;
            this.destinationId = destinationId;
        }
    }
}
