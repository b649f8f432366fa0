using System;
using System.ComponentModel;

using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

namespace PaintableSimulator.Programs
{
    [Serializable()]
    [DefaultHomepageColorizer(typeof(BreadcrumbColorizer))]
    public sealed class Breadcrumb : ProcessFragmentBase
    {
        public const uint Breadcrumb_Tag = 0xFFA4F148;

        /// <summary>
        /// Holds the hop count from the origin; a copy receives the sender's count plus one.
        /// </summary>
        private int crumbNumber = 0;
        
        public override UInt32 ProcessFragmentId
        {
            get
            {
                return Breadcrumb_Tag;
            }  // end get
        }  // end get

        [Browsable(true)]
        public int CrumbNumber
        {
            get
            {
                return this.crumbNumber;
            }  // end get

            set
            {
                this.crumbNumber = value;
            }  // end set
        }  // end property CrumbNumber


        #region ProcessFragmentBase Members

        /// <summary>
        /// Leaves an existing post untouched, so a second copy on the same node does not add a
        /// second entry.
        /// </summary>
        public override void Install()
        {
            // only install if there is no existing post
            if (Api.GetPostCount(ProcessFragmentId) == 0)
            {
                Api.PostEntry(ProcessFragmentId, CrumbNumber);
            }
        }  // end Install()


        public override void Uninstall(byte remainingTimeslots)
        {
            // do nothing          
        }  // end Uninstall()


        /// <summary>
        /// Runs on the sender, so the copy starts one hop further than this node: sender 3 gives
        /// copy 4.
        /// </summary>
        public override void TransferGranted(ref ProcessFragmentBase copy)
        {
            Breadcrumb bc = (Breadcrumb)copy;
            
            // increment the breadcrumb number
            bc.CrumbNumber = this.CrumbNumber + 1;
        }  // end TransferGranted()


        public override void TransferRefused()
        {
            // do nothing

            // no recovery routine implemented
        }  // end TransferRefused()


        /// <summary>
        /// Copies to every neighbour that lacks a breadcrumb first, and only once all neighbours
        /// hold one does it settle its own count from theirs.
        /// </summary>
        public override void Update(byte remainingTimeslots)
        {
            Boolean planConvergenceTransfer = false;


            // get the number of ports
            int ioItemCount = Api.GetIOSpaceCount();
  

            // no IO ports, cannot do anything
            if (ioItemCount <= 0)
            {
                return;
            }  // end if


            // go through ports and see if any is not configured
            int pos;
            // A port counts as unconfigured while it holds no post under this tag, and each such
            // port is queued once.
            for (pos = 0; pos < ioItemCount; pos++)
            {
                // if there is no post of this tag, then this port is not configured
                if (Api.GetIOPostCount(pos, ProcessFragmentId) == 0)
                {
                    // mark a flag that designates inability to do any planning for convergence
                    planConvergenceTransfer = true;

                    // no point in checking if the transfer is queued
                    // when there is an unconfigured port that may be configured at any time
                    if ( ! Api.IsQueuedForTransfer(pos))
                    {
                        Api.QueueTransfer(pos);
                    }  // end if
                }  // end if
            }  // end for


            // if flag is designated, no convergence plan or receipt will be done
            // only the previously designated transfers will take place
            if (planConvergenceTransfer)
            {
                return;
            }  // end if


            // find all breadcrumb numbers of the ports
            // find the lowest on
            int lowestCrumbNumber = int.MaxValue;
            // Starts at int.MaxValue, so if no neighbour returns data the check below always
            // uninstalls this copy.
            for (pos = 0; pos < ioItemCount; pos++)
            {
                // get the data
                // zero is the hardcoded position of the crumbNumber post
                // since each IO port can only have one instance of this program
                object obj = Api.GetIOPost(pos, ProcessFragmentId, 0);


                // if there is a data and if it is smaller than the existing, store it
                if (obj != null)
                {
                    // Assumes the post at position 0 holds an int, as Install and this method
                    // write it.
                    int readCrumbNumber = (int)obj;

                    if (lowestCrumbNumber > readCrumbNumber)
                    {
                        lowestCrumbNumber = readCrumbNumber;
                    }  // end if
                }  // end if
            }  // end for


            // if the lowest crumbNumber of our neighbors is 
            // larger than the number that we have,
            // we are at a dead end
            if (lowestCrumbNumber > this.CrumbNumber)
            {
                // kill ourselves
                Api.QueueUninstall();

                return;
            }  // end if
            else
            {
                // set the crumbNumber to the next value
                // increment the lowest counter from the neighbours
                this.CrumbNumber = lowestCrumbNumber + 1;

                // update the data
                // zero is the hardcoded position of the crumbNumber post
                // since each IO port can only have one instance of this program
                Api.PostEntry(ProcessFragmentId, 0, this.CrumbNumber);
            }  // end else
        }  // end Update()

        #endregion
    }  // end class Breadcrumb
}
