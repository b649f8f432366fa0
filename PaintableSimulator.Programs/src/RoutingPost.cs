/*
 * Serializable routing data: Paket pairs a destination and a source string, and RoutingPost
 * carries gradient id, hop count and distance like GradientPost, plus an IPAddress string, dist1
 * to dist3, an optional Paket, the paketVecProsljeden flag and bojaFragmenta, starting black.
 */
using System;
using System.Drawing;

namespace PaintableSimulator.Programs
{
    [Serializable]
    public class Paket
    {
        public string destination;
        public string source;

        public override string ToString()
        {
            return destination + "   " + source;
        }
    }

    [Serializable]
    public class RoutingPost
    {
        public uint GradientId;
        public uint HopCount;
        public double Distance;
        public string IPAddress;

        public double dist1;
        public double dist2; // UDALJENOST2
        public double dist3; // UDALJENOST3
        public Paket paket = null;
        public bool paketVecProsljeden;
        public Color bojaFragmenta = Color.Black;
        
        public RoutingPost(uint gradientId, uint hopCount, double distance)
        {
            GradientId = gradientId;
            HopCount = hopCount;
            Distance = distance;
        }

        /// <summary>
        /// Prints id, hop count, distance to six decimals, IPAddress and paketVecProsljeden; the
        /// Paket, the three extra distances and the colour are left out.
        /// </summary>
        public override string ToString()
        {
            return String.Format("({0}-{1}-{2:0.000000}-IP:{3}---Pr:{4})", GradientId, HopCount, Distance, IPAddress,paketVecProsljeden);
        }
    }
}
