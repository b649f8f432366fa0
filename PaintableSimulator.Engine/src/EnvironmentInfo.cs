/*
 * Serializable holder of the wall size, written through the internal field and read-only to other
 * assemblies.
 */
using System;
using System.Drawing;

namespace PaintableSimulator.Engine
{
    [Serializable]
    public class EnvironmentInfo
    {
        internal Size wallSize;
        public Size WallSize
        {
            get { return wallSize; }
        }
        public EnvironmentInfo()
        {

        }
    }
}
