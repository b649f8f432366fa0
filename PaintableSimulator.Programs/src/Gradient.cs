/*
 * Spreads a numbered gradient field across connected devices. Every update queues a transfer to
 * each neighbour that holds no post for this field's id, and TransferGranted gives each copy one
 * more hop and clears its origin flag. Copies that are not the origin read neighbours' hop counts,
 * lower their own count if a neighbour has fewer, and average the counts into a distance. They
 * then rewrite their own post with the result. Install adds this device's post unless the id is
 * already present, Uninstall removes it, and GradientColorizer shades devices from these posts.
 */
using System;
using System.ComponentModel;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

namespace PaintableSimulator.Programs
{
    [Serializable]
    [DefaultHomepageColorizer(typeof(GradientColorizer))]
    [FriendlyName("Gradient field")]
    public sealed class Gradient : ProcessFragmentBase
    {
        /// <summary>
        /// Key under which gradient posts are filed on a homepage; GradientColorizer matches
        /// homepage keys against it.
        /// </summary>
        public const uint GradientFragmentID = 622918476;

        /// <summary>
        /// Identification of this process fragment.
        /// </summary>
        public override uint ProcessFragmentId
        {
            get { return GradientFragmentID; }
        }

        /// <summary>
        /// Random.Next(50) yields 0 to 49 for a fresh instance; TransferGranted overwrites the
        /// copy's id, so every device reached by one field shares its id.
        /// </summary>
        private uint gradientId = (UInt32)(new Random()).Next(50);

        [Browsable(true)]
        [Category("Portal ID")]
        public uint GradientId
        {
            get { return gradientId; }
            set { gradientId = value; }
        }

        /// <summary>
        /// Stays true only on an instance not produced by a transfer; an origin never recomputes
        /// its hop count or distance in Update.
        /// </summary>
        private bool isOrigin = true;

        /// <summary>
        /// Hops from the origin: zero on the origin, one more per transfer, and lowered in Update
        /// when a neighbour reports fewer.
        /// </summary>
        private uint hopCount = 0;
        [Browsable(false)]
        public uint HopCount
        {
            get { return hopCount; }
            set { hopCount = value; }
        }

        private double distance = 0.0;
        [Browsable(false)]
        public double Distance
        {
            get { return distance; }
            set { distance = value; }
        }

        /// <summary>
        /// This method will be called back by OS upon
        /// initial installation.
        /// 
        /// We firsly check whether there is the same portal installed,
        /// and if so we destroy ourself.
        /// </summary>
        public override void Install()
        {
            // A post with the same id already here means this field already reaches the device, so
            // the newcomer removes itself instead of adding a second entry.
            if (Api.GetPostCount(ProcessFragmentId) != 0)
            {
                for (int i = 0; i < Api.GetPostCount(ProcessFragmentId); i++)
                {
                    GradientPost post = (GradientPost)Api.GetPost(ProcessFragmentId, i);
                    if (post.GradientId == this.GradientId)
                    {
                        Api.QueueUninstall();
                        return;
                    }
                }
            }
            GradientPost gradient = new GradientPost(GradientId, HopCount, Distance);
            Api.PostEntry(gradient);
        }

        /// <summary>
        /// This method will be called back by OS upon uninstallation
        /// of this fragment.
        /// </summary>
        /// <param name="remainingTimeslots"></param>
        public override void Uninstall(byte remainingTimeslots)
        {
            for (int i = 0; i < Api.GetPostCount(); i++)
            {
                GradientPost post = (GradientPost)Api.GetPost(i);
                if (post.GradientId == this.GradientId)
                {
                    Api.RemoveEntry(i);
                }
            }
        }

        public override void TransferGranted(ref ProcessFragmentBase copy)
        {
            // We've been granted transfer to other device,
            // prepare for uninstall.
            Gradient copyGradient = (Gradient)copy;
            // The copy keeps the field id, is one hop farther, and starts at distance zero until
            // its own Update computes one.
            copyGradient.GradientId = this.GradientId;
            copyGradient.Distance = 0.0;
            copyGradient.HopCount = this.HopCount + 1;
            copyGradient.isOrigin = false;
        }

        public override void TransferRefused()
        {
            // Couldn't be transfered, for some reason 
            // (virus scanner perhaps?)
        }

        /// <summary>
        /// This method is called back by OS every 1/8s.
        /// </summary>
        /// <param name="remainingTimeslots">How many timeslots this process
        /// can expect to run before being uninstalled.</param>
        public override void Update(byte remainingTimeslots)
        {
            int outCount = Api.GetIOSpaceCount();
            bool isPostable;
            // A neighbour with no gradient posts, or with posts but none carrying this id, gets a
            // transfer, so several fields can share a device.
            for (int i = 0; i < outCount; i++)
            {
                if (Api.GetIOPostCount(i, ProcessFragmentId) == 0
                    && !Api.IsQueuedForTransfer(i))
                {
                    Api.QueueTransfer(i);
                }
                else
                {
                    isPostable = true;
                    for (int j = 0; j < Api.GetIOPostCount(i, ProcessFragmentId); j++)
                    {
                        GradientPost post = (GradientPost)Api.GetIOPost(i, ProcessFragmentId, j);
                        if (post != null && post.GradientId == this.GradientId)
                        {
                            isPostable = false;
                            break;
                        }
                    }
                    
                    if (isPostable)
                    {
                        Api.QueueTransfer(i);
                    }
                }
            }

            // While any transfer is pending, hop counts are left alone and recomputed on a later
            // update.
            if (Api.IsQueuedForTransfer())
            {
                return;
            }
            if (isOrigin)
            {
                return;
            }
            // Starting the minimum at the own count means it can only go down; sumCount adds every
            // matching neighbour hop count.
            uint minCount = this.HopCount;
            uint sumCount = 0;
            for (int i = 0; i < outCount; i++)
            {
                for (int j = 0; j < Api.GetIOPostCount(i, ProcessFragmentId); j++)
                {
                    GradientPost post = (GradientPost)Api.GetIOPost(i, ProcessFragmentId, j);
                    if (post != null && post.GradientId == this.GradientId)
                    {
                        sumCount += post.HopCount;
                        if (post.HopCount < minCount)
                        {
                            minCount = post.HopCount;
                        }
                    }
                }
            }
            // Example: own HopCount 5 and two IO spaces showing 2 and 4 give minCount 2, HopCount
            // 3, sumCount 2 + 4 + 3 = 9 and Distance 9 / (2 + 1) = 3.0. The divisor counts every
            // IO space, matching or not.
            if (minCount <= this.HopCount)
            {
                if (this.HopCount > minCount)
                {
                    this.HopCount = minCount + 1;
                }
                sumCount += this.HopCount;
                Distance = ((double)sumCount) / ((double)outCount + 1.0);
                // Only the first post with this id is replaced at its index, keeping one entry per
                // field on the device.
                for (int i = 0; i < Api.GetPostCount(ProcessFragmentId); i++)
                {
                    GradientPost post = (GradientPost)Api.GetPost(ProcessFragmentId, i);
                    if (post != null && post.GradientId == this.GradientId)
                    {
                        GradientPost new_post = new GradientPost(GradientId, HopCount, Distance);
                        Api.PostEntry(i, new_post);
                        break;
                    }
                }
                return;
            }
            else
            {
                // we have to do uninstall
                Api.QueueUninstall();
            }
        }
    }
}
