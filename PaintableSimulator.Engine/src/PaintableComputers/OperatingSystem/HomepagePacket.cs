/*
 * Network packet carrying a Homepage; the base constructor fixes its type to PacketType.Homepage,
 * while the homepage, origin and destination can all be replaced after construction.
 */
using System;
using System.Diagnostics;

namespace PaintableSimulator.Engine.PaintableComputers.OperatingSystem
{
    [DebuggerStepThrough]
    public sealed class HomepagePacket : NetworkPacket
    {
        Homepage homepage;

        public Homepage Homepage
        {
            get { return homepage; }
            set { homepage = value; }
        }

        public HomepagePacket(Homepage homepage, uint originId, uint destinationId)
            : base(PacketType.Homepage, originId, destinationId)
        {
            this.homepage = homepage;
        }
    }
}
