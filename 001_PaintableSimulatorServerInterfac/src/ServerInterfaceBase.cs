using System;
using PaintableSimulator.Engine;

namespace PaintableSimulator.ServerInterface
{
    /// <summary>
    /// Deriving from MarshalByRefObject makes cross-domain callers use a proxy, not a copy.
    /// </summary>
    public abstract class ServerInterfaceBase : MarshalByRefObject
    {
        protected ServerInterfaceBase()
        {
        }
    }
}
