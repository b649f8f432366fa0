using System;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

// required for serialization
using PaintableSimulator.Engine.PaintableComputers;

namespace PaintableSimulator.Programs
{
    [Serializable()]
    [FriendlyName("Virus: Ebola Prototype")]
    [FriendlyDescription("This little thing is mightier than the ebola virus! Just you watch")]
    [DefaultHomepageColorizer(typeof(VirusColorizer))]
    public sealed class Virus : ProcessFragmentBase
    {
        public const uint Virus_Tag = 0x3EB7353E;

        public override UInt32 ProcessFragmentId
        {
            get
            {
                return Virus_Tag;
            }  // end get
        }  // end get


        #region ProcessFragmentBase Members

        /// <summary>
        /// Only the first copy on a node posts; any later copy removes itself, leaving one entry
        /// per node.
        /// </summary>
        public override void Install()
        {
            Int32 virusCount = Api.GetPostCount(ProcessFragmentId);

            if (virusCount == 0)
            {
                Api.PostEntry(ProcessFragmentId, "I have infected you!");
            }
            else
            {
                Api.QueueUninstall();
            }  // end else
        }  // end Install()


        public override void Uninstall(byte remainingTimeslots)
        {
            // do nothing          
        }  // end Uninstall()


        /// <summary>
        /// A copy starts with no state, so Install does all of its setup.
        /// </summary>
        public override void TransferGranted(ref ProcessFragmentBase copy)
        {
            // nothing needed here as the install function takes care of initializing
        }  // end TransferGranted()


        public override void TransferRefused()
        {
            // do nothing

            // no recovery routine implemented
            // when this function is called it is likely that the system has reached
            // the virus prefalence threshhold
        }  // end TransferRefused()


        /// <summary>
        /// While any transfer is queued, nothing new is queued, so at most one batch is pending at
        /// a time.
        /// </summary>
        public override void Update(byte remainingTimeslots)
        {
            // do nothing while a transfer is already queued
            if (Api.IsQueuedForTransfer())
            {
                return;
            }  // end if


            // infect everyone not already infected

            // get number of IO Ports
            int count = Api.GetIOSpaceCount();


            // Targets only neighbours holding no post under this tag, so already infected nodes
            // are skipped.
            for (int pos = 0; pos < count; pos++)
            {
                int postCount = Api.GetIOPostCount(pos, ProcessFragmentId);


                // if there are no virus posts, queue transfer
                if (postCount == 0)
                {
                    Api.QueueTransfer(pos);
                }  // end if
            }  // end for
        }  // end Update()

        #endregion
    }  // end class Virus
}
