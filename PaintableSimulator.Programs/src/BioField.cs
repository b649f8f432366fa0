using System;
using System.Drawing;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

namespace PaintableSimulator.Programs
{
    [Serializable]
    [FriendlyName("BioField")]
    [FriendlyDescription("Forms a Bio Field")]
    [Engine.PaintableComputers.DefaultHomepageColorizer(typeof(BioFieldColorizer))]
    public sealed class BioField : ProcessFragmentBase
    {
        private bool prvoUcitavanje = true;

        private int counter;

        /// <summary>
        /// Vraca ID procesa koji mora biti jednak za sve procese koji predstavljaju istu stranicu.
        /// </summary>
        public override uint ProcessFragmentId
        {
            // BioFieldColorizer looks for this same number, so changing one means changing the
            // other.
            get { return 515323198u; }
        }

        /// <summary>
        /// Ova osobina govori koliko suseda je veliko.
        /// </summary>
        private int neighbourCount = 10;

        /// <summary>
        /// Ova osobina govori koliko suseda je veliko.
        /// </summary>
        public int NeighbourCount
        {
            get
            {
                return neighbourCount;
            }
            set
            {
                neighbourCount = value;
            }
        }

        public override void Install()
        {
            int noOfInterfaces = Api.GetIOSpaceCount();

            // Fewer interfaces than neighbourCount marks the node as an edge from the start.
            if (noOfInterfaces < neighbourCount)
            {
                Api.PostEntry(0, "Rub");
                Api.PostEntry(4, Color.Red);
            }
            else
            {
                Api.PostEntry(0, "NeRub");
                Api.PostEntry(4, Color.White);
            }
        }
        /// <summary>
        ///  Kada sam pri unistenju sebe salje cemu moje unistenje.
        /// </summary>
        /// <param name="remainingTimeslots"></param>
        public override void Uninstall(Byte remainingTimeslots)
        {
            Api.PostEntry(0, "Uninstaled");
            Api.PostEntry(4, Color.Blue);
        }
        /// <summary>
        ///  U slucaju da je moj naslednik presao u novi nod.
        /// </summary>
        /// <param name="copy">Epemerni parcelu koja je globalna referenca droida koji predstavlja novi nod.</param>
        public override void TransferGranted(ref ProcessFragmentBase copy)
        {
        }
        /// <summary>
        /// U slucaju da je moj naslednik odbijen prilikom transfera.
        /// </summary>
        public override void TransferRefused()
        {

        }
        public override void Update(Byte remainingTimeslots)
        {
            // The full check runs only once every 201 calls, and the calls in between just advance
            // the counter.
            if (counter < 200)
            {
                counter ++;
                return;
            }
            counter = 0;
            // While a transfer is pending, the posted state and the queue stay unchanged.
            if (Api.IsQueuedForTransfer())
                return;
            int noOfInterfaces = Api.GetIOSpaceCount();

            if (noOfInterfaces < neighbourCount)
            {
                int count = 0;
                for (int i = 0; i < noOfInterfaces; i++)
                    if (Api.GetIOPost(i,0) == null || (String)Api.GetIOPost(i, 0) == "Rub" || (String)Api.GetIOPost(i, 0) == "Uninstaled")
                        count++;
                // Integer division: with 10 neighbours, 2 missing ones make an edge. Below 5, the
                // threshold is 0, so any node short of neighbours is red.
                if (count >= (neighbourCount / 5))
                {
                    Api.PostEntry(0, "Rub");
                    Api.PostEntry(4, Color.Red);
                }
                else
                {
                    Api.PostEntry(0, "NeRub");
                    Api.PostEntry(4, Color.White);
                }
            }
            else
            {
                Api.PostEntry(0, "NeRub");
                Api.PostEntry(4, Color.White);
            }
            // Each run queues a copy to every interface, which spreads the process through the
            // swarm.
            for (int i = 0; i < noOfInterfaces; i++)
                Api.QueueTransfer(i);
        }
    }
}
