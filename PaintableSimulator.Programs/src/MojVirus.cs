using System;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

namespace PaintableSimulator.Programs
{
    [Serializable()]
    [FriendlyName("MojVirus")]
    [FriendlyDescription("Ovo je svježe napisani program")]
    [DefaultHomepageColorizer(typeof(BojanjeVirusa))]
    public sealed class MojVirus : ProcessFragmentBase
    {
        public const uint MojVirus_Tag = 0x00001369;

        public override UInt32 ProcessFragmentId
        {
            get
            {
                return MojVirus_Tag;
            }  // end get
        }  // end get


        #region ProcessFragmentBase Members

        /// <summary>
        /// Checks posts of any tag, not only its own, so it stays only on a node with an empty
        /// homepage.
        /// </summary>
        public override void Install()
        {
            // provjeravam je li u homepageu ima ičega
            if (Api.GetPostCount() > 0)
            {
                // ako je, instaliram se i brišem se
                Api.QueueUninstall();
            }  // end if
            else
            {
                // ako nije, postavljam svoj tag
                Api.PostEntry(0, "MojVirus");
            }  // end else
        }  // end Install()


        public override void Uninstall(byte remainingTimeslots)
        {
            // ne treba ništa raditi
        }  // end Uninstall()


        public override void TransferGranted(ref ProcessFragmentBase copy)
        {
            // ne treba ništa raditi
        }  // end TransferGranted()


        public override void TransferRefused()
        {
            // ne treba ništa raditi
        }  // end TransferRefused()


        public override void Update(byte remainingTimeslots)
        {

            // Re-reads the port count on every pass and queues a transfer to each port with no
            // posts at all, even when that port is already queued.
            for (int pos = 0; pos < Api.GetIOSpaceCount(); pos++)
            {
                // provjeravam je li IO port prazan
                if (Api.GetIOPostCount(pos) <= 0)
                {
                    // ako je, kopiram se na njega
                    Api.QueueTransfer(pos);
                }  // end if
            }  // end for
        }  // end Update()

        #endregion
    }  // end class MojVirus
}
