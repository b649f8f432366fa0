/*
 * Sends numbered rounds of colour outward from one device. The installed instance is the pulse
 * source: every PulsAfter plus one updates it raises the round number and alternates white and
 * blue. Every update it queues copies to neighbours holding no posts for this fragment, and those
 * copies install as listeners. A listener records any newer round seen on a neighbour and shows it
 * as its own current round only once its countdown runs out without further news, so each change
 * moves out hop by hop. All state lives in posts keyed by fragment id and slot.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

namespace PaintableSimulator.Programs
{
    [Serializable]
    [FriendlyDescription("Pulsing around")]
    [DefaultHomepageColorizer(typeof(PulsatorColorizer))]
    [FriendlyName("Pulsator")]
    public sealed class Pulsator : ProcessFragmentBase
    {
        /// <summary>
        /// Fragment id under which all pulsator posts are filed and by which neighbours' posts are
        /// looked up.
        /// </summary>
        internal const uint PulsatorFingerprint = 515323198;

        /// <summary>
        /// Posts are addressed by these slots; slot 2 is never written, and the colorizer reads
        /// the current round colour.
        /// </summary>
        private const int ACTION_KEY = 0;
        private const int PULSING_FROM_ZERO_KEY = 1;
        private const int CURRENT_ROUND_ID_KEY = 3;
        internal const int CURRENT_ROUND_COLOR_KEY = 4;
        private const int DELAY_TO_WAIT_SAVE_KEY = 5;
        private const int DELAY_TO_WAIT_KEY = 6;
        private const int LAST_ROUND_ID_KEY = 7;
        private const int LAST_ROUND_COLOR_KEY = 8;

        public override uint ProcessFragmentId
        {
            get { return PulsatorFingerprint; }
        }

        /// <summary>
        /// Round length in updates, posted at install into the pulsing slot; the setter turns zero
        /// or negative values into 10.
        /// </summary>
        private int pulsAfter = 25;
        [Browsable(true)]
        [Category("Pulsing frequency")]
        public int PulsAfter
        {
            get { return pulsAfter; }
            set 
            {
                if (value > 0)
                {
                    pulsAfter = value;
                }
                else
                {
                    pulsAfter = 10;
                }
            }
        }

        private int maxHopCount = 200;
        /// <summary>
        /// Gets/sets the radius we want to pulse.
        /// </summary>
        [Browsable(true)]
        [Category("Maximal Radius in Hops")]
        public int MaxHopCount
        {
            get { return maxHopCount; }
            set
            {
                if (value > 1)
                {
                    maxHopCount = value;
                }
                else
                {
                    maxHopCount = 1;
                }
            }
        }

        /// <summary>
        /// Countdown start for listeners: with 5 a recorded round is shown on the sixth update
        /// without newer news. The setter keeps it at least 1.
        /// </summary>
        private int propegationDelay = 5;
        [Browsable(true)]
        [Category("Color propegation delay")]
        public int PropegationDelay
        {
            get { return propegationDelay; }
            set
            {
                if (value > 1)
                {
                    propegationDelay = value;
                }
                else
                {
                    propegationDelay = 1;
                }
            }
        }
        

        /// <summary>
        /// listener is false on the installed source and set on each transferred copy; updateCount
        /// counts updates since the last round, pulsCount is the source's round counter.
        /// </summary>
        private bool listener;
        private int updateCount;
        private int pulsCount;

        /// <summary>
        /// This method will be called back by OS upon
        /// initial installation.
        /// 
        /// We firsly check whether there is the same portal installed,
        /// and if so we destroy ourself.
        /// </summary>
        public override void Install()
        {
            // Any existing pulsator post means the device already takes part in a pulse, so a
            // second fragment uninstalls itself.
            if (Api.GetPostCount(this.ProcessFragmentId) == 0)
            {
                this.updateCount = 0;
                if (!this.listener)
                {
                    // The source starts at round 0 in aqua and stores its round length; both delay
                    // slots start at the same value.
                    Api.PostEntry(this.ProcessFragmentId, Pulsator.ACTION_KEY, "Pulsator");
                    Api.PostEntry(this.ProcessFragmentId, Pulsator.PULSING_FROM_ZERO_KEY, this.pulsAfter);
                    Api.PostEntry(this.ProcessFragmentId, Pulsator.CURRENT_ROUND_ID_KEY, 0);
                    Api.PostEntry(this.ProcessFragmentId, Pulsator.CURRENT_ROUND_COLOR_KEY, Color.Aqua);                   

                    Api.PostEntry(this.ProcessFragmentId, Pulsator.LAST_ROUND_ID_KEY, 0);
                    Api.PostEntry(this.ProcessFragmentId, Pulsator.LAST_ROUND_COLOR_KEY, Color.Aqua);

                    Api.PostEntry(this.ProcessFragmentId, Pulsator.DELAY_TO_WAIT_SAVE_KEY, this.propegationDelay);
                    Api.PostEntry(this.ProcessFragmentId, Pulsator.DELAY_TO_WAIT_KEY, this.propegationDelay);
                }
                else
                {
                    // Listeners post round length 0 and show blanched almond until a round reaches
                    // them.
                    Api.PostEntry(this.ProcessFragmentId, Pulsator.ACTION_KEY, "PulsListener");
                    Api.PostEntry(this.ProcessFragmentId, Pulsator.PULSING_FROM_ZERO_KEY, 0);
                    Api.PostEntry(this.ProcessFragmentId, Pulsator.CURRENT_ROUND_ID_KEY, 0);
                    Api.PostEntry(this.ProcessFragmentId, Pulsator.CURRENT_ROUND_COLOR_KEY, Color.BlanchedAlmond);

                    Api.PostEntry(this.ProcessFragmentId, Pulsator.LAST_ROUND_ID_KEY, 0);
                    Api.PostEntry(this.ProcessFragmentId, Pulsator.LAST_ROUND_COLOR_KEY, Color.BlanchedAlmond);

                    Api.PostEntry(this.ProcessFragmentId, Pulsator.DELAY_TO_WAIT_SAVE_KEY, this.propegationDelay);
                    Api.PostEntry(this.ProcessFragmentId, Pulsator.DELAY_TO_WAIT_KEY, this.propegationDelay);
                }
                this.updateCount = 0;
            }
            else
            {
                Api.QueueUninstall();
            }
            
        }

        /// <summary>
        /// This method will be called back by OS upon uninstallation
        /// of this fragment.
        /// </summary>
        /// <param name="remainingTimeslots"></param>
        public override void Uninstall(byte remainingTimeslots)
        {
            // Nothing to do in this implementation.
        }

        /// <summary>
        /// The copy becomes a listener and gets the delay through the clamping setter; its
        /// maxHopCount is written directly as one more than this one's.
        /// </summary>
        public override void TransferGranted(ref ProcessFragmentBase copy)
        {
            // We've been granted transfer to other device,
            // prepare for uninstall.
            ((Pulsator)copy).listener = true;
            ((Pulsator)copy).PropegationDelay = this.propegationDelay;
            ((Pulsator)copy).maxHopCount = this.maxHopCount + 1;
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
            // Need to queue states to other sensors? First come, first queued
            int connectedIOSpaceCount = Api.GetIOSpaceCount();
            int count;
            // Each neighbour with no pulsator posts gets a transfer request on every update.
            for (int i = 0; i < connectedIOSpaceCount; i++)
            {
                count = Api.GetIOPostCount(i, this.ProcessFragmentId);

                if (count == 0)
                {
                    Api.QueueTransfer(i);
                }
            }

            // Already queued for transfer?
            if (Api.IsQueuedForTransfer())
            {
                return;
            }

            object t = Api.GetPost(this.ProcessFragmentId, Pulsator.ACTION_KEY);
            // Without an action slot there is no role to play, so the update ends.
            if (t == null)
            {
                return;
            }

            if ((string)t == "Pulsator")
            {
                // The local pulsCount first holds the posted round length; with 25 the round
                // advances when updateCount reaches 26, then the counter restarts at 0.
                updateCount = updateCount + 1;
                int pulsCount = (int)Api.GetPost(this.ProcessFragmentId, Pulsator.PULSING_FROM_ZERO_KEY);
                if (updateCount > pulsCount)
                {
                    this.updateCount = 0;
                    // The local is reused for the new round number; odd rounds are white and even
                    // rounds blue, so round 1 is white.
                    pulsCount = ++this.pulsCount;
                    Api.PostEntry(this.ProcessFragmentId, Pulsator.CURRENT_ROUND_ID_KEY, pulsCount);
                    Color current_round_color;
                    if (pulsCount % 2 == 0)
                    {
                        current_round_color = Color.Blue;
                    }
                    else
                    {
                        current_round_color = Color.White;
                    }
                    Api.PostEntry(this.ProcessFragmentId, Pulsator.CURRENT_ROUND_COLOR_KEY, current_round_color);
                }
            }
            else
            {
                // I am the listener
                t = Api.GetPost(this.ProcessFragmentId, Pulsator.LAST_ROUND_ID_KEY);
                // A missing slot counts as round 0, so any neighbour round above 0 is news.
                int last_round_id = 0;
                if (t != null)
                {
                    last_round_id = (Int32)(t);
                }

                t = Api.GetPost(this.ProcessFragmentId, Pulsator.CURRENT_ROUND_COLOR_KEY);
                Color current_round_color = Color.Black;
                if (t != null)
                {
                    current_round_color = (Color)(t);
                }

                int max_inc_round_id = -1;
                Color max_inc_round_color = Color.Black;

                connectedIOSpaceCount = Api.GetIOSpaceCount();
                // Scans each neighbour's current round; when several exceed the last recorded
                // round, the one scanned last wins, together with its colour.
                for (int i = 0; i < connectedIOSpaceCount; i++)
                {
                    t = Api.GetIOPost(i, this.ProcessFragmentId, Pulsator.CURRENT_ROUND_ID_KEY);
                    if (t != null)
                    {
                        if ((int)t > last_round_id)
                        {
                            max_inc_round_id = (int)t;
                            max_inc_round_color = (Color)Api.GetIOPost(i, this.ProcessFragmentId, Pulsator.CURRENT_ROUND_COLOR_KEY);
                        }
                    }
                }

                // A newer round becomes the last round and the countdown restarts from the saved
                // delay, so fresh news keeps postponing display.
                if (max_inc_round_id > last_round_id)
                {
                    t = Api.GetPost(Pulsator.DELAY_TO_WAIT_SAVE_KEY);
                    Api.PostEntry(this.ProcessFragmentId, Pulsator.LAST_ROUND_ID_KEY, max_inc_round_id);
                    Api.PostEntry(this.ProcessFragmentId, Pulsator.LAST_ROUND_COLOR_KEY, max_inc_round_color);
                    Api.PostEntry(this.ProcessFragmentId, Pulsator.DELAY_TO_WAIT_KEY, t);
                }
                else
                {
                    // No more message from upstream, we are ready to display results.
                    t = Api.GetPost(Pulsator.DELAY_TO_WAIT_KEY);
                    // The countdown is decremented after being read, so publishing happens when
                    // the value read is 0; it then keeps going negative and does not publish again
                    // until reset.
                    Api.PostEntry(this.ProcessFragmentId, Pulsator.DELAY_TO_WAIT_KEY, (int)t - 1);
                    if ((int)t == 0)
                    {
                        // Copying last into current is what neighbours read next, moving the round
                        // one hop further out.
                        Api.PostEntry(this.ProcessFragmentId, Pulsator.CURRENT_ROUND_ID_KEY, Api.GetPost(Pulsator.LAST_ROUND_ID_KEY));
                        Api.PostEntry(this.ProcessFragmentId, Pulsator.CURRENT_ROUND_COLOR_KEY, Api.GetPost(Pulsator.LAST_ROUND_COLOR_KEY));
                    }
                }
            }
        }
    }
}
