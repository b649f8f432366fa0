/*
 * Network packet carrying a ProcessFragmentBase; the base constructor fixes its type to
 * PacketType.ProcessFragment, and the fragment can be swapped through the setter without changing
 * the packet type or addresses.
 */
using System;
using System.Diagnostics;

namespace PaintableSimulator.Engine.PaintableComputers.OperatingSystem
{
    [DebuggerStepThrough]
    public sealed class ProcessFragmentPacket : NetworkPacket
    {
        ProcessFragmentBase processFragment;

        public ProcessFragmentBase ProcessFragment
        {
            get { return processFragment; }
            set { processFragment = value; }
        }

        public ProcessFragmentPacket(ProcessFragmentBase processFragment, uint originId, uint destinationId)
            : base(PacketType.ProcessFragment, originId, destinationId)
        {
            this.processFragment = processFragment;
        }
    }
}
