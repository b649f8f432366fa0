/*
 * Runs a hop-by-hop messaging protocol across simulated computers, where one fragment class plays
 * three roles chosen by a property. An Initiator sends numbered messages to a named destination, a
 * Listener answers them, and Carriers spread to neighbours and relay the traffic. All state lives
 * in numbered posts under ProcessFragmentId, not in fields: slot 0 holds the role, slot 1 the
 * state string, slots 2 to 15 names, counters, routes and a colour, and slots 16 to 79 one message
 * per channel. Install seeds these posts, and each Update call advances one state step by reading
 * its own posts and its neighbours' posts under the same id. The private helpers parse the
 * 'KEY=value;' message text and the comma-separated id lists inside it. A request (ENLIGHT) grows
 * a ROAD of ids outward, the Listener's RESPENLIGHT reply walks back by shrinking a PATH, and then
 * MESG and RESPMESG pairs travel the found route until MessagesCount is reached.
 */
namespace PaintableSimulator.Programs
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    
    using System.Drawing;
    using PaintableSimulator.Engine;
    using PaintableSimulator.Engine.PaintableComputers;
    using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

    /// <summary>
    /// One class plays all three roles; the instance fields only feed Install, while Update works
    /// entirely from posts.
    /// </summary>
    [Serializable]
    [DefaultHomepageColorizer(typeof(ShadowfaxColorizer))]
    [FriendlyName("Shadowfax messenger")]
    [FriendlyDescription("He would not tolerate a bridle or saddle, and only carried Gandalf by choice...")]
    public sealed class Shadowfax : ProcessFragmentBase
    {
        /// <summary>
        /// Number of Update calls the Initiator waits in Enlightment or Waiting before it counts a
        /// retry; the tick counter lives in slot 6.
        /// </summary>
        private static int TimeoutSearch = 10000;
        /// <summary>
        /// Retries are counted in slot 7; the 51st timeout ends the Initiator, as Dead in
        /// Enlightment or by uninstalling in Waiting.
        /// </summary>
        private static int RetriesCount = 50;  // 50 times
        /// <summary>
        /// Brightness stops sending once the message number in slot 9 reaches this value, so with
        /// numbering from 1 the numbers 1 to 199 can be sent before Killing.
        /// </summary>
        private static int MessagesCount = 200;  // 200 messages will brutally cross the network
        /// <summary>
        /// Countdown a Carrier keeps in slot 6 while in the Gone state before it returns to Setup.
        /// </summary>
        private static int HoldTime = 100;
        /// <summary>
        /// Start value of the Listener's slot-6 countdown in BrandNew; it is decremented once per
        /// Update and the Listener uninstalls when it drops below zero, after 100001 calls without
        /// a request.
        /// </summary>
        private static int TimeoutWait = 100000;
        private static int NumberOfChannels = 64;   // don't change this
        /// <summary>
        /// Channel k lives in post slot ChannelOffset + k, so channels 0 to 63 occupy slots 16 to
        /// 79 and the control slots 0 to 15 stay below them.
        /// </summary>
        private static int ChannelOffset = 16; // don't change this

        /// <summary>
        /// Role chosen before Install; Install posts it into slot 0, and Update reads the role only
        /// from that post.
        /// </summary>
        private ShadowFaxPersonality personality;
        private string name = "Alice";
        private string destination = "Bob";
        /// <summary>
        /// Channel index, expected in 0 to 63; Install posts it to slot 5, and a Listener later
        /// overwrites slot 5 with the channel on which a request for its name arrived.
        /// </summary>
        private int channel = 0;

        public override uint ProcessFragmentId
        {
            // Key for every post this class reads or writes, both its own and its neighbours', so
            // all three roles on neighbouring computers read each other's slots.
            get { return 1420627706u; }
        }

        [Browsable(true)]
        [Category("Personality of Shadowfax")]
        public ShadowFaxPersonality Personality
        {
            get { return personality; }
            set { personality = value; }
        }

        /// <summary>
        /// Written to slot 2 at Install; a Listener matches requests against 'ENLIGHT=' plus this
        /// value, and an Initiator puts it in the FROM field.
        /// </summary>
        [Category("Name")]
        [Browsable(true)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Only the Initiator posts it (slot 4); it becomes the name after 'ENLIGHT=' that the
        /// Listener must match.
        /// </summary>
        [Category("Sending to")]
        [Browsable(true)]
        public string Destination
        {
            get { return destination; }
            set { destination = value; }
        }

        [Browsable(true)]
        [Category("Channel")]
        public int Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        /// <summary>
        /// Seeds the control slots and clears all channel slots for the role held in Personality;
        /// Update depends on these posts existing with the types it casts to, such as slot 5 as an
        /// int channel.
        /// </summary>
        public override void Install()
        {
            // dont't run Shadowfax from same computer
            int count = this.Api.GetPostCount(ProcessFragmentId);

            // A positive post count means posts under this id already exist on this computer; only
            // a Carrier backs off then, while Initiator and Listener go on and overwrite the
            // slots.
            if (count > 0 && this.Personality != ShadowFaxPersonality.Initiator && this.Personality != ShadowFaxPersonality.Listener)
            {
                this.Api.QueueUninstall();
                return;
            }

            if (this.Personality == ShadowFaxPersonality.Initiator)
            {
                this.Api.PostEntry(this.ProcessFragmentId, 0, "Shadowfax:Initiator;");
                this.Api.PostEntry(this.ProcessFragmentId, 0, "Shadowfax:Initiator;");

                // Slot 1 holds the state string that getInitiatorState matches by prefix; BrandNew
                // is the first step Update performs.
                this.Api.PostEntry(this.ProcessFragmentId, 1, "Initiator:BrandNew;");

                this.Api.PostEntry(this.ProcessFragmentId, 2, this.Name);
                
                this.Api.PostEntry(this.ProcessFragmentId, 3, this.Api.GetComputerId());
                
                this.Api.PostEntry(this.ProcessFragmentId, 4, this.Destination);
                // Slot 7 is the retry counter, posted as an int because Enlightment and Waiting
                // cast it with (int).
                this.Api.PostEntry(this.ProcessFragmentId, 7, (int)0);
                this.Api.PostEntry(this.ProcessFragmentId, 5, channel);
                
                // Slot 6 starts as a string and only becomes the int tick counter when BrandNew
                // posts 0 into it, so BrandNew must run before Enlightment reads it.
                this.Api.PostEntry(this.ProcessFragmentId, 6, "");
                this.Api.PostEntry(this.ProcessFragmentId, 8, "");
                // Message number starts at 0; Brightness increments it before each send, so the
                // first MESG carries 1.
                this.Api.PostEntry(this.ProcessFragmentId, 9, (int)0);
                this.Api.PostEntry(this.ProcessFragmentId, 10, "");
                this.Api.PostEntry(this.ProcessFragmentId, 11, "");

                // Slot 15 holds a Color that each state replaces as it progresses; Orange marks a
                // fresh Initiator.
                this.Api.PostEntry(this.ProcessFragmentId, 15, Color.Orange); 

                // Empties every channel slot so later prefix checks on own posts see '' rather
                // than stale messages.
                for (int i = 0; i < NumberOfChannels; i++)
                    this.Api.PostEntry(this.ProcessFragmentId, i + ChannelOffset, "");
            }
            else if (this.Personality == ShadowFaxPersonality.Listener)
            {
                this.Api.PostEntry(this.ProcessFragmentId, 0, "Shadowfax:Listener;");
                this.Api.PostEntry(this.ProcessFragmentId, 0, "Shadowfax:Listener;");

                // The Listener starts in BrandNew, scanning all channels for a request naming it.
                this.Api.PostEntry(this.ProcessFragmentId, 1, "Listener:BrandNew;");

                this.Api.PostEntry(this.ProcessFragmentId, 2, this.Name);
                
                this.Api.PostEntry(this.ProcessFragmentId, 3, this.Api.GetComputerId());
                
                // Slot 4 will receive the best ENLIGHT request seen during Enlightment; it starts
                // empty so GetShortestPath takes the first request as it is.
                this.Api.PostEntry(this.ProcessFragmentId, 4, "");
                
                this.Api.PostEntry(this.ProcessFragmentId, 5, channel);
                
                // Countdown until the Listener gives up; see TimeoutWait.
                this.Api.PostEntry(this.ProcessFragmentId, 6, TimeoutWait);
                this.Api.PostEntry(this.ProcessFragmentId, 7, "");
                this.Api.PostEntry(this.ProcessFragmentId, 8, "");
                this.Api.PostEntry(this.ProcessFragmentId, 9, "");
                this.Api.PostEntry(this.ProcessFragmentId, 10, "");
                this.Api.PostEntry(this.ProcessFragmentId, 11, "");

                this.Api.PostEntry(this.ProcessFragmentId, 15, Color.Brown); 

                for (int i = 0; i < NumberOfChannels; i++)
                    this.Api.PostEntry(this.ProcessFragmentId, i + ChannelOffset, "");
            }
            else
            {
                // Any slot-0 text other than the Initiator and Listener prefixes makes
                // getPersonality return Carrier.
                this.Api.PostEntry(this.ProcessFragmentId, 0, "Shadowfax:Carrier");
                this.Api.PostEntry(this.ProcessFragmentId, 0, "Shadowfax:Carrier");

                // Carrier state strings are matched by prefix in getCarrierState, so
                // 'Carrier:Setup;' reads as setup.
                this.Api.PostEntry(this.ProcessFragmentId, 1, "Carrier:Setup;");

                this.Api.PostEntry(this.ProcessFragmentId, 2, this.Name);
                
                this.Api.PostEntry(this.ProcessFragmentId, 3, this.Api.GetComputerId());

                this.Api.PostEntry(this.ProcessFragmentId, 5, channel);

                this.Api.PostEntry(this.ProcessFragmentId, 4, "");
                // For a Carrier this value is replaced by HoldTime as soon as Setup runs; slot 6
                // is otherwise only read in Gone.
                this.Api.PostEntry(this.ProcessFragmentId, 6, TimeoutWait);
                this.Api.PostEntry(this.ProcessFragmentId, 7, "");
                this.Api.PostEntry(this.ProcessFragmentId, 8, "");
                this.Api.PostEntry(this.ProcessFragmentId, 9, "");
                this.Api.PostEntry(this.ProcessFragmentId, 10, "");
                this.Api.PostEntry(this.ProcessFragmentId, 11, "");

                this.Api.PostEntry(this.ProcessFragmentId, 15, Color.Gray); 

                for (int i = 0; i < NumberOfChannels; i++)
                    this.Api.PostEntry(this.ProcessFragmentId, i + ChannelOffset, "");
            }
        }

        /// <summary>
        /// Does no cleanup of its own.
        /// </summary>
        public override void Uninstall(byte remainingTimeslots)
        {
           // noone will miss Shadowfax
        }

        /// <summary>
        /// Runs for the copy made when a transfer queued by QueueTransfer is granted: the copy's
        /// role is reset to Carrier and its name and destination are cleared, so a copy never
        /// inherits the Initiator or Listener role or their names.
        /// </summary>
        public override void TransferGranted(ref ProcessFragmentBase copy)
        {
            // copy is a newborn Shadowfax, which should be a Carrier!
            Shadowfax child = (Shadowfax)copy;

            child.Personality = ShadowFaxPersonality.Carrier;
            child.Name = "";
            child.Destination = "";
        }

        /// <summary>
        /// A refused transfer needs no action; the spreading states queue transfers again on later
        /// calls while the neighbour still fails their test.
        /// </summary>
        public override void TransferRefused()
        {
            // but sometimes we are Ok with it
        }

        /// <summary>
        /// Each call reads the role from slot 0 and the state from slot 1 and performs one step of
        /// that state machine, reading only posts, never the instance fields; a step moves on by
        /// writing a new state string into slot 1, which takes effect on the next call.
        /// </summary>
        public override void Update(byte remainingTimeslots)
        {
            ShadowFaxPersonality imHere = this.getPersonality();

            string wassup = (string)this.Api.GetPost(this.ProcessFragmentId, 0);

            if (imHere == ShadowFaxPersonality.Initiator)  // initiating Shadowfax
            {
                ShadowFaxInitiatorState state = this.getInitiatorState();

                if (state == ShadowFaxInitiatorState.brandNew)  // initiating new Shadowfax
                {
                    // With no neighbours there is nowhere to spread or send, so BrandNew simply
                    // runs again on the next call.
                    int count = this.Api.GetIOSpaceCount();

                    if (count == 0)
                        return;

                    // spread to neighbours that hold no carrier or listener yet
                    for (int dir = 0; dir < count; dir++)
                    {
                        string wh = (string)this.Api.GetIOPost(dir, this.ProcessFragmentId, 2);
                        if (wh == null ||
                            (!wh.StartsWith("Carrier") && !wh.StartsWith("Listener")))
                        {
                            this.Api.QueueTransfer(dir);                            
                        }                        
                    }                    
                    

                    // Builds the request; for example destination Bob, name Alice and computer 7
                    // give 'ENLIGHT=Bob;FROM=Alice;ROAD=7;'. ROAD comes last, so a Listener can
                    // take everything after 'ROAD=' up to the final ';' as the route.
                    string msg = "ENLIGHT=" +
                                    (string)this.Api.GetPost(this.ProcessFragmentId, 4) +
                                    ";FROM=" +
                                    (string)this.Api.GetPost(this.ProcessFragmentId, 2) +
                                    ";ROAD=" +
                                    this.Api.GetComputerId().ToString() +
                                    ";";

                    // The own channel slot is ChannelOffset plus the channel in slot 5, e.g.
                    // channel 3 gives slot 19; Carriers pick the request up from there.
                    int myChannelEnlight = ChannelOffset + (int)this.Api.GetPost(this.ProcessFragmentId, 5);
                    this.Api.PostEntry(this.ProcessFragmentId, myChannelEnlight, msg);
                    // Posting int 0 starts the Enlightment timeout and also replaces the '' posted
                    // at Install before Enlightment casts the slot to int.
                    this.Api.PostEntry(this.ProcessFragmentId, 6, 0);
                    this.Api.PostEntry(this.ProcessFragmentId, 1, "Initiator:Enlightment");
                    this.Api.PostEntry(this.ProcessFragmentId, 15, Color.Yellow); 

                    return;
                }
                else if (state == ShadowFaxInitiatorState.enlightment)  // waiting for Brightness
                {
                    int ticks = (int)this.Api.GetPost(this.ProcessFragmentId, 6);
                    ticks++;
                    this.Api.PostEntry(this.ProcessFragmentId, 6, ticks);

                    // More than TimeoutSearch calls without a RESPENLIGHT counts one retry and,
                    // below the limit, sends the request again from BrandNew, which also resets
                    // the tick counter.
                    if (ticks > TimeoutSearch)      // Waiting for Brightness
                    {
                        int retries = (int)this.Api.GetPost(this.ProcessFragmentId, 7);
                        retries++;
                        this.Api.PostEntry(this.ProcessFragmentId, 7, retries);
                        
                        // too many repeating without seeing any Brightness
                        if (retries > RetriesCount)
                        {
                            // Dead has no branch in this method, so the next call falls through to
                            // QueueUninstall at the end of the Initiator part.
                            this.Api.PostEntry(this.ProcessFragmentId, 1, "Initiator:Dead");
                            return;
                        }

                        // go back for more
                        this.Api.PostEntry(this.ProcessFragmentId, 1, "Initiator:BrandNew");
                    }
                    else
                    {
                        bool brightnessseen = false;
                        string pathroad = "";

                        // Checks every neighbour's post on this channel; if several carry a
                        // RESPENLIGHT, the last one in direction order supplies the route.
                        for (int dir = 0; dir < this.Api.GetIOSpaceCount(); dir++)
                        {
                            int myChannelEnlight = ChannelOffset + (int)this.Api.GetPost(this.ProcessFragmentId, 5);
                            string message = (string)this.Api.GetIOPost(dir, this.ProcessFragmentId, myChannelEnlight);

                            if (message != null && message.StartsWith("RESPENLIGHT"))
                            {
                                brightnessseen = true;

                                // The reply's ROAD runs from the Listener back to here, e.g.
                                // '9,5,3,7'; reversing gives '7,3,5,9', the route from this
                                // computer to the Listener, which is then kept in slot 8.
                                pathroad = this.ExtractRoad(message);
                                pathroad = this.ReversePath(pathroad);
                            }
                        }

                        if (brightnessseen)
                        {
                            // Counters are cleared so the Waiting timeout and the retry limit
                            // start fresh for the message exchange.
                            this.Api.PostEntry(this.ProcessFragmentId, 6, 0);
                            this.Api.PostEntry(this.ProcessFragmentId, 7, 0);
                            this.Api.PostEntry(this.ProcessFragmentId, 8, pathroad);
                            this.Api.PostEntry(this.ProcessFragmentId, 1, "Initiator:Brightness");
                            this.Api.PostEntry(this.ProcessFragmentId, 15, Color.Green); 
                        }
                        else
                        {
                            this.Api.PostEntry(this.ProcessFragmentId, 15, Color.YellowGreen); 
                        }
                    }

                    return;
                }
                else if (state == ShadowFaxInitiatorState.brightness)  // initiating Brightness
                {
                    // After an answer, Waiting has written the answered number back into slot 9,
                    // so this increment makes the next send that number plus one.
                    int nr = (int)this.Api.GetPost(this.ProcessFragmentId, 9);
                    nr++;
                    this.Api.PostEntry(this.ProcessFragmentId, 9, nr);

                    if (nr < MessagesCount)
                    {
                        this.Api.PostEntry(this.ProcessFragmentId, 1, "Initiator:Sending");
                        this.Api.PostEntry(this.ProcessFragmentId, 15, Color.Green); 
                    }
                    else
                    {
                        this.Api.PostEntry(this.ProcessFragmentId, 1, "Initiator:Killing");
                        this.Api.PostEntry(this.ProcessFragmentId, 15, Color.Pink); 
                    }
                    return;
                }
                else if (state == ShadowFaxInitiatorState.sending)  // initiating Sending
                {
                    string pathroad = (string)this.Api.GetPost(this.ProcessFragmentId, 8);
                    int nr = (int)this.Api.GetPost(this.ProcessFragmentId, 9);
                    // With route '7,3,5,9' on computer 7, ReversePath gives '9,5,3,7' and
                    // RemoveThisFromPath('9,5,3,7;') gives '9,5,3;', so message 1 reads
                    // 'MESG=1;ROAD=7,3,5,9;PATH=9,5,3;'. PATH lists the hops still to pass, the
                    // next one last, and each Carrier strips itself from its end.
                    string msg = "MESG=" + nr.ToString() + ";ROAD=" + pathroad + ";" + "PATH=" + this.RemoveThisFromPath(this.ReversePath(pathroad) + ";");
                    int myChannelMesg = ChannelOffset + (int)this.Api.GetPost(this.ProcessFragmentId, 5);
                    // The own channel slot keeps the sent MESG, which Waiting reads again to learn
                    // which number it expects back.
                    this.Api.PostEntry(this.ProcessFragmentId, myChannelMesg, msg);
                    this.Api.PostEntry(this.ProcessFragmentId, 1, "Initiator:Waiting");
                    this.Api.PostEntry(this.ProcessFragmentId, 15, Color.Lime); 

                    return;
                }
                else if (state == ShadowFaxInitiatorState.waiting)  // initiating Waiting
                {
                    int ticks = (int)this.Api.GetPost(this.ProcessFragmentId, 6);
                    ticks++;
                    this.Api.PostEntry(this.ProcessFragmentId, 6, ticks);

                    // After a timeout the initiator goes back to Brightness, which sends the
                    // message again under the next number.
                    if (ticks > TimeoutSearch)
                    {
                        state = ShadowFaxInitiatorState.brightness;

                        // Retries count consecutive timeouts; an answer resets the counter further
                        // down.
                        int retries = (int)this.Api.GetPost(this.ProcessFragmentId, 7);
                        retries++;
                        this.Api.PostEntry(this.ProcessFragmentId, 7, retries);
                        
                        // too many repeating without seeing any more Answer
                        if (retries > RetriesCount)
                        {
                            // Unlike in Enlightment, running out of retries here removes the
                            // Initiator at once.
                            this.Api.QueueUninstall();
                            return;
                        }

                        this.Api.PostEntry(this.ProcessFragmentId, 6, 0);
                        this.Api.PostEntry(this.ProcessFragmentId, 1, "Initiator:Brightness");
                    }
                    else
                    {
                        int myChannelMesg = ChannelOffset + (int)this.Api.GetPost(this.ProcessFragmentId, 5);
                        string wh = (string)this.Api.GetPost(this.ProcessFragmentId, myChannelMesg);

                        int myWait = 0;
                        // 'MESG=' is five characters, so Substring(5) starts at the number; e.g.
                        // 'MESG=12;ROAD=...' gives 12 as the expected answer number.
                        if (wh.StartsWith("MESG"))
                        {
                            int pos = wh.Substring(5).IndexOf(";");
                            myWait = System.Convert.ToInt32(wh.Substring(5).Substring(0, pos));
                        }

                        for (int dir = 0; dir < this.Api.GetIOSpaceCount(); dir++)
                        {
                            myChannelMesg = ChannelOffset + (int)this.Api.GetPost(this.ProcessFragmentId, 5);

                            string msg = (string)this.Api.GetIOPost(dir, this.ProcessFragmentId, myChannelMesg);
                            // 'RESPMESG=' is nine characters, so Substring(9) begins at the
                            // answered number.
                            if (msg != null && msg != "" && msg.StartsWith("RESPMESG"))
                            {
                                // finalize the count and repeat another sending
                                int count = 0;
                                int pos = msg.Substring(9).IndexOf(";");
                                count = System.Convert.ToInt32(msg.Substring(9).Substring(0, pos));

                                string path = this.ExtractPath(msg);
                                // An answer counts only if it repeats the number just sent and its
                                // PATH has shrunk down to this computer's id, meaning it was
                                // relayed all the way back here.
                                if (count == myWait && 
                                    this.getLastIDPathRoad(path) == this.Api.GetComputerId())
                                {
                                    // Brightness numbers the next message and stops after
                                    // MessagesCount; an answer also clears the retry count.
                                    this.Api.PostEntry(this.ProcessFragmentId, 9, count);
                                    this.Api.PostEntry(this.ProcessFragmentId, 15, Color.BlueViolet); 
                                    this.Api.PostEntry(this.ProcessFragmentId, 7, 0); 
                                    this.Api.PostEntry(this.ProcessFragmentId, 1, "Initiator:Brightness");
                                }
                            }
                        }
                    }
                    return;
                }
                else if (state == ShadowFaxInitiatorState.killing)  // initiating Killing
                {
                    // Shadowfax would never die, its legacy will survive

                    return;
                }

                // don't know in which state we are: die
                this.Api.QueueUninstall();

                return;
            }
            else if (imHere == ShadowFaxPersonality.Listener)  // listening Shadowfax
            {
                ShadowFaxListenerState state = this.getListenerState();

                if (state == ShadowFaxListenerState.brandNew)  // listenening new Shadowfax
                {
                    // Slot 6 counts down from TimeoutWait while no request has been found.
                    int countdown = (int)this.Api.GetPost(this.ProcessFragmentId, 6);
                    countdown--;
                    this.Api.PostEntry(this.ProcessFragmentId, 6, countdown);


                    if (countdown < 0)
                    {
                        this.Api.QueueUninstall();
                        return;
                    }
                    else
                    {
                        // listen to which one will recall
                        for (int ch = 0; ch < NumberOfChannels; ch++)
                        {
                            // Every channel of every neighbour is scanned; a request for this name
                            // on any channel makes that channel the Listener's own, and if several
                            // channels match, the last one scanned wins.
                            int chSigma = ch + ChannelOffset;

                            for (int sensors = this.Api.GetIOSpaceCount(), dir = 0; dir < sensors; dir++)
                            {
                                string msg = (string)this.Api.GetIOPost(dir, this.ProcessFragmentId, chSigma);

                                if (msg != null && msg != "")
                                {
                                    // only answer requests addressed to us
                                    string name = (string)this.Api.GetPost(this.ProcessFragmentId, 2);
                                    string cancelling = "ENLIGHT=" + name;

                                    if (msg.StartsWith(cancelling))
                                    {
                                        // one should recall - then answer
                                        this.Api.PostEntry(this.ProcessFragmentId, 5, chSigma - ChannelOffset);

                                        // Slot 14 opens a 30-call collection window in
                                        // Enlightment. The matching request itself is not stored
                                        // here; Enlightment picks it and later copies up from the
                                        // neighbours on the adopted channel, keeping the shortest
                                        // route.
                                        this.Api.PostEntry(this.ProcessFragmentId, 14, 30);
                                        this.Api.PostEntry(this.ProcessFragmentId, 1, "Listener:Enlightment");
                                    }
                                }
                            }
                        }
                    }

                    return;
                }
                else if (state == ShadowFaxListenerState.enlightment)  // listening to Enlightment
                {
                    // Counts 30 down to -1, so the reply goes out on the 31st Enlightment call,
                    // after which Waiting takes over.
                    int nr = (int)this.Api.GetPost(this.ProcessFragmentId, 14);
                    nr--;
                    this.Api.PostEntry(this.ProcessFragmentId, 14, nr);

                    int myChannelEnlight2 = ChannelOffset + (int)this.Api.GetPost(this.ProcessFragmentId, 5);

                    if (nr < 0)
                    {
                        // answering to brightness
                        string name = (string)this.Api.GetPost(this.ProcessFragmentId, 2);

                        // in this state our channel is defined, whatever it was previously
                        this.Api.PostEntry(this.ProcessFragmentId, 1, "Listener:Waiting");
                        // Slot 4 holds the best request, whose ROAD is its last field; e.g.
                        // '...;ROAD=7,3,5;' gives res '7,3,5;' and, after dropping the final ';',
                        // '7,3,5'.
                        string x = (string)this.Api.GetPost(this.ProcessFragmentId, 4);
                        int pos = x.IndexOf("ROAD=");
                        string res = x.Substring(pos + 5);
                        string cutoff = res.Substring(0, res.Length - 1);
                        string path = cutoff;

                        // reversing pathroad
                        cutoff = cutoff + "," + this.Api.GetComputerId().ToString();
                        cutoff = this.ReversePath(cutoff);

                        string msg = "RESPENLIGHT=" +
                            name +
                            ";ROAD=" +
                            cutoff + 
                            ";" +
                            "PATH=" + path + ";";
                        // The reply replaces the request in this Listener's own channel slot,
                        // where Carriers pick it up.
                        myChannelEnlight2 = ChannelOffset + (int)this.Api.GetPost(this.ProcessFragmentId, 5);
                        this.Api.PostEntry(this.ProcessFragmentId, myChannelEnlight2, msg);

                    }
                    else
                    {
                        // updating path, retaining shortest path 
                        for (int sensors = this.Api.GetIOSpaceCount(), dir = 0; dir < sensors; dir++)
                        {
                            string str = (string)this.Api.GetIOPost(dir, this.ProcessFragmentId, myChannelEnlight2);

                            if (str != null && str != "")
                            {
                                // only requests addressed to us
                                string name = (string)this.Api.GetPost(this.ProcessFragmentId, 2);
                                string cancelling = "ENLIGHT=" + name;

                                if (str.StartsWith(cancelling))
                                {
                                    int pos = str.IndexOf("FROM=");
                                    string message2 = (string)this.Api.GetPost(this.ProcessFragmentId, 4);
                                    // GetShortestPath returns a whole message only when slot 4 is
                                    // empty, otherwise just the shorter ROAD, so the Contains test
                                    // decides whether the new request is kept. E.g. held ROAD
                                    // '7,3,5' (3 ids) against new '7,4' (2) returns '7,4', and
                                    // slot 4 takes the new request; on equal counts the new one's
                                    // road is returned, so a tie replaces it too.
                                    string msg = this.GetShortestPath(message2, str);

                                    if (str.Contains(msg))
                                        this.Api.PostEntry(this.ProcessFragmentId, 4, str);
                                }
                            }
                        }
                    }
                    return;
                }
                else if (state == ShadowFaxListenerState.brightness)  // listening to Brightness
                {
                    // No step in this class sets Listener:Brightness, so this branch only idles.
                    return;
                }
                else if (state == ShadowFaxListenerState.waiting)  // listening to Waiting
                {
                    int myChannelMesg = ChannelOffset + (int)this.Api.GetPost(this.ProcessFragmentId, 5);
                    // The own channel slot holds the last RESPMESG sent, or the RESPENLIGHT before
                    // any, which does not start with 'RESPMESG'; so at first any number above 0 is
                    // accepted.
                    string pwait = (string)this.Api.GetPost(this.ProcessFragmentId, myChannelMesg);

                    int myWait = 0;
                    if (pwait.StartsWith("RESPMESG"))
                    {
                        int pos = pwait.Substring(9).IndexOf(";");
                        myWait = System.Convert.ToInt32(pwait.Substring(9).Substring(0, pos));
                    }

                    for (int dir = 0; dir < this.Api.GetIOSpaceCount(); dir++)
                    {
                        myChannelMesg = ChannelOffset + (int)this.Api.GetPost(this.ProcessFragmentId, 5);

                        string msg = (string)this.Api.GetIOPost(dir, this.ProcessFragmentId, myChannelMesg);
                        if (msg != null && msg != "" && msg.StartsWith("MESG"))
                        {
                            uint count = 0;
                            int pos = msg.Substring(5).IndexOf(";");
                            count = System.Convert.ToUInt32(msg.Substring(5).Substring(0, pos));

                            // send a response
                            string path = this.ExtractPath(msg);
                            // Only numbers above the last answered one get a reply, so copies of
                            // an old MESG still visible on neighbours are not answered again; the
                            // PATH must also have been cut down to this Listener's id.
                            if (count > myWait && 
                                this.getLastIDPathRoad(path) == this.Api.GetComputerId())
                            {
                                string road = this.ExtractRoad(msg);

                                // For a MESG with ROAD '7,3,5,9' on Listener 9 this gives
                                // 'RESPMESG=1;ROAD=9,5,3,7;PATH=7,3,5;': RemoveThisFromPath drops
                                // ',9', and PATH lists the Carriers back to the Initiator, the
                                // next one last.
                                string respmsg = "RESPMESG=" + count.ToString() + ";" + "ROAD=" +
                                    this.ReversePath(road) + ";" +
                                    "PATH=" +
                                    this.RemoveThisFromPath(road + ";");

                                this.Api.PostEntry(this.ProcessFragmentId, 15, Color.BlueViolet); 
                                // For a Listener, slot 7 holds a colour name string rather than
                                // the Initiator's int retry counter.
                                this.Api.PostEntry(this.ProcessFragmentId, 7, "BlueViolet"); 
                                myChannelMesg = ChannelOffset + (int)this.Api.GetPost(this.ProcessFragmentId, 5);
                                this.Api.PostEntry(this.ProcessFragmentId, myChannelMesg, respmsg);
                            }
                        }
                    }
                    return;
                }
                else if (state == ShadowFaxListenerState.answering)  // listening to Answering
                {
                    // No step in this class sets Listener:Answering either; the branch only idles.
                    return;
                }

                // Unmatched states, including dieing, leave the Listener idle rather than
                // uninstalling it.
                return;
            }
            else   // Carrier  Shadowfax
            {
                ShadowFaxCarrierState state = this.getCarrierState();

                if (state == ShadowFaxCarrierState.setup)   // carrier in state setup
                {
                    // Queues a transfer to each neighbour whose slot 0 does not start with
                    // 'Shadowfax', so spreading stops at computers already holding one of the
                    // three roles.
                    for (int dir = 0; dir < this.Api.GetIOSpaceCount(); dir++)
                    {
                        string wh = (string)this.Api.GetIOPost(dir, this.ProcessFragmentId, 0);
                        if (wh == null || 
                            !wh.StartsWith("Shadowfax"))
                        {
                            this.Api.QueueTransfer(dir);
                        }
                    }

                    // Hold time is seeded for the Gone state, and the channels are wiped so
                    // relaying starts from empty slots.
                    this.Api.PostEntry(this.ProcessFragmentId, 6, HoldTime);
                    this.Api.PostEntry(this.ProcessFragmentId, 1, "Carrier:PatchThrough");
                    for (int ch = 0; ch < NumberOfChannels; ch++)
                    {
                        int chSigma = ch + ChannelOffset;
                        this.Api.PostEntry(this.ProcessFragmentId, chSigma, "");
                    }
                    this.Api.PostEntry(this.ProcessFragmentId, 7, "lightpink");
                    this.Api.PostEntry(this.ProcessFragmentId, 15, Color.LightPink); 

                    return;
                }
                else if (state == ShadowFaxCarrierState.patchThrough)   // carriet in state patchthrough
                {
                    // request transfer of others Shadowfax in the network to the new ones
                    
                    for (int dir = 0; dir < this.Api.GetIOSpaceCount(); dir++)
                    {
                        string wh = (string)this.Api.GetIOPost(dir, this.ProcessFragmentId, 0);
                        if (wh == null || 
                            !wh.StartsWith("Shadowfax"))
                        {
                            this.Api.QueueTransfer(dir);
                        }
                    }

                    // Once a reply or message relay has set the colour in this call, request
                    // relays on later channels leave it alone instead of resetting it to Gray.
                    bool doSetSignalLight = false;

                    for (int ch = 0; ch < NumberOfChannels; ch++)
                    {
                         int chSigma = ch + ChannelOffset;
                        // The channel's own post decides which relay blocks run: '' or ENLIGHT
                        // takes requests, ENLIGHT or RESPENLIGHT takes replies, and RESPENLIGHT,
                        // MESG or RESPMESG takes message traffic, so each channel moves through
                        // these stages in order.
                        string sigma = (string)this.Api.GetPost(this.ProcessFragmentId, chSigma);
                        // Everything in the try below is per channel: a parse failure such as a
                        // non-numeric id or a missing ';' lands in the empty catch and only skips
                        // the rest of this channel for this call.
                        if (sigma != null)
                        {
                            // patch enlightment messages - pass to everyone else
                            try
                            {
                                if (sigma == "" || sigma.StartsWith("ENLIGHT"))
                                {
                                    int minDir = -1;
                                    int myPath = -1;

                                    // we have our message
                                    if (sigma.StartsWith("ENLIGHT"))
                                    {
                                        string myRoad = this.ExtractRoad(sigma);
                                        myPath = this.PathRoadCount(myRoad) - 1;                // do not count me
                                    }

                                    // try to see if there is a better one
                                    for (int dir = 0; dir < this.Api.GetIOSpaceCount(); dir++)
                                    {
                                        string msg = (string)this.Api.GetIOPost(dir, this.ProcessFragmentId, chSigma);

                                        if (msg != null && msg != "" && msg.StartsWith("ENLIGHT"))
                                        {
                                            string road = this.ExtractRoad(msg);
                                            int count2 = this.PathRoadCount(road);

                                            // With nothing held (myPath -1) any request qualifies;
                                            // otherwise a neighbour's copy must have fewer ids
                                            // than the own road minus this Carrier. E.g. holding
                                            // '7,3' (myPath 1), neighbours '7' (1) and '7,3,5' (3)
                                            // both fail, so the request does not bounce back and
                                            // forth. When several qualify, the last direction
                                            // wins.
                                            if (myPath == -1 || myPath > count2)
                                                minDir = dir;
                                        }
                                    }

                                    // someone better exist, let's pass it
                                    if (minDir != -1)
                                    {
                                        string msg = (string)this.Api.GetIOPost(minDir, this.ProcessFragmentId, chSigma);
                                        string tmp = this.ExtractRoad(msg);
                                        // Appends this id to the road text, e.g. 'ROAD=7' becomes
                                        // 'ROAD=7,3' on computer 3; the Replace acts on that road
                                        // string inside the whole message.
                                        string tmp2 = tmp + ",";
                                        tmp2 += this.Api.GetComputerId().ToString();
                                        msg = msg.Replace(tmp, tmp2);

                                        this.Api.PostEntry(this.ProcessFragmentId, 7, "yellowgreen");

                                        if (doSetSignalLight == false) this.Api.PostEntry(this.ProcessFragmentId, 15, Color.Gray); 
                                        this.Api.PostEntry(this.ProcessFragmentId, chSigma, msg);
                                    }

                                }
                                if (sigma.StartsWith("ENLIGHT") || sigma.StartsWith("RESPENLIGHT"))    // patch brightness message - pass it to originator
                                {
                                    int minDir = -1;
                                    int myPath = -1;

                                    // we have our message
                                    if (sigma.StartsWith("RESPENLIGHT"))
                                    {
                                        string myRoad = this.ExtractRoad(sigma);
                                        myPath = this.PathRoadCount(myRoad) - 1;                // do not count me
                                    }

                                    // try to see if there is a better one
                                    for (int dir = 0; dir < this.Api.GetIOSpaceCount(); dir++)
                                    {
                                        string msg = (string)this.Api.GetIOPost(dir, this.ProcessFragmentId, chSigma);

                                        if (msg != null && msg != "" && msg.StartsWith("RESPENLIGHT"))
                                        {
                                            // E.g. on Carrier 5 a reply with 'PATH=7,3,5;'
                                            // qualifies, and the Replace below reposts it as
                                            // 'PATH=7,3;' for Carrier 3 to pick up.
                                            string path = this.ExtractPath(msg);
                                            int count2 = this.PathRoadCount(path);

                                            // it should apply only to our message
                                            if (myPath == -1 || myPath > count2)
                                            {
                                                if (this.getLastIDPathRoad(path) == this.Api.GetComputerId())
                                                    minDir = dir;
                                            }
                                        }
                                    }

                                    // someone better exist, let's pass it
                                    if (minDir != -1)
                                    {
                                        string msg = (string)this.Api.GetIOPost(minDir, this.ProcessFragmentId, chSigma);

                                        string tmp = "PATH=" + this.ExtractPath(msg) + ";";
                                        // Removes ",id" for this computer, the last element; an id
                                        // that is the only element has no comma before it and stays.
                                        string tmp2 = tmp.Replace("," + this.Api.GetComputerId().ToString() + ";", ";");
                                        msg = msg.Replace(tmp, tmp2);

                                        this.Api.PostEntry(this.ProcessFragmentId, 15, Color.BlueViolet); 
                                        doSetSignalLight = true;
                                        this.Api.PostEntry(this.ProcessFragmentId, 7, "violet");
                                        this.Api.PostEntry(this.ProcessFragmentId, chSigma, msg);
                                    }
                                }
                                if (sigma.StartsWith("RESPENLIGHT") || sigma.StartsWith("RESPMESG") || sigma.StartsWith("MESG"))    // patch message messages - pass it to rightful receiver
                                {
                                    // it's just simpler to relay everyone's post in same channel

                                    uint myWidth = 0;

                                    if (sigma.StartsWith("MESG"))
                                    {
                                        int pos = sigma.Substring(5).IndexOf(";");
                                        int count = System.Convert.ToInt32(sigma.Substring(5).Substring(0, pos));
                                        // Width orders the traffic of one exchange: RESPENLIGHT
                                        // counts 0, MESG n counts 4n+2 and RESPMESG n counts 4n+3,
                                        // so MESG 1 = 6 < RESPMESG 1 = 7 < MESG 2 = 10. A
                                        // neighbour's post is relayed only when it comes later in
                                        // this order than what this Carrier holds.
                                        myWidth = (uint)(4 * count + 2);
                                    }
                                    else if (sigma.StartsWith("RESPMESG"))
                                    {
                                        int pos = sigma.Substring(9).IndexOf(";");
                                        int count = System.Convert.ToInt32(sigma.Substring(9).Substring(0, pos));

                                        myWidth = (uint)(4 * count + 3);
                                    }

                                    for (int dir = 0; dir < this.Api.GetIOSpaceCount(); dir++)
                                    {
                                        string msg = (string)this.Api.GetIOPost(dir, this.ProcessFragmentId, chSigma);

                                        
                                        if (msg != null && msg != "")
                                        {
                                            if (msg.StartsWith("RESPMESG") || msg.StartsWith("MESG"))
                                            {
                                                uint width = 0;
                                                int counter = 0;
                                                
                                                if (msg.StartsWith("MESG"))
                                                {
                                                    int pos = msg.Substring(5).IndexOf(";");
                                                    int count = System.Convert.ToInt32(msg.Substring(5).Substring(0, pos));

                                                    counter = count;
                                                    width = (uint)(4 * count + 2);
                                                }
                                                else if (msg.StartsWith("RESPMESG"))
                                                {
                                                    int pos = msg.Substring(9).IndexOf(";");
                                                    int count = System.Convert.ToInt32(msg.Substring(9).Substring(0, pos));

                                                    counter = count;
                                                    width = (uint)(4 * count + 3);
                                                }

                                                // do the necessary modif on the pathroad (remove me in it)
                                                string path = this.ExtractPath(msg);

                                                int count2 = this.PathRoadCount(path);

                                                // Copies equal to or older than what this Carrier
                                                // holds are skipped, which stops the same message
                                                // bouncing between neighbours.
                                                if (width > myWidth)
                                                {
                                                    if (this.getLastIDPathRoad(path) == this.Api.GetComputerId())
                                                    {
                                                        string tmp = "PATH=" + this.ExtractPath(msg) + ";";
                                                        // Drops ',id' for this computer from the PATH text,
                                                        // e.g. 'PATH=9,5,3;' on Carrier 3 becomes
                                                        // 'PATH=9,5;'.
                                                        string tmp2 = tmp.Replace("," + this.Api.GetComputerId().ToString(), "");
                                                        msg = msg.Replace(tmp, tmp2);

                                                        // The message number is clamped and shifted into 128
                                                        // to 255 for one colour channel, e.g. number 5 gives
                                                        // 133 and number 300 gives 255; MESG tints red and
                                                        // RESPMESG green.
                                                        if (counter > 127)
                                                            counter = 127;
                                                        counter += 128;

                                                        if (msg.StartsWith("MESG"))
                                                        { 
                                                            this.Api.PostEntry(this.ProcessFragmentId, 15, Color.FromArgb(counter, 32, 32)); 
                                                            doSetSignalLight = true;
                                                        }
                                                        else
                                                        {
                                                            this.Api.PostEntry(this.ProcessFragmentId, 15, Color.FromArgb(32, counter, 32));
                                                            doSetSignalLight = true;
                                                        }
                                                        this.Api.PostEntry(this.ProcessFragmentId, 7, "mesg_color");
                                                        this.Api.PostEntry(this.ProcessFragmentId, chSigma, msg);
                                                    }
                                                }
                                            }
                                        }
                                        
                                    }

                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                    return;
                }
                else if (state == ShadowFaxCarrierState.gone)   // carriet in state gone
                {
                    // Gone keeps spreading like the other Carrier states while slot 6 counts down
                    // from HoldTime; once it is no longer above zero the Carrier returns to Setup,
                    // which wipes all channels.
                    for (int dir = 0; dir < this.Api.GetIOSpaceCount(); dir++)
                    {
                        string wh = (string)this.Api.GetIOPost(dir, this.ProcessFragmentId, 0);

                        if (wh == null || 
                            !wh.StartsWith("Shadowfax"))
                        {
                            this.Api.QueueTransfer(dir);
                        }                    
                    }

                    int count = (int)this.Api.GetPost(this.ProcessFragmentId, 6);
                    --count;
                    this.Api.PostEntry(this.ProcessFragmentId, 6, count);

                    if (count > 0)
                    {
                        // stay here till all can send
                        return;
                    }
                    
                    this.Api.PostEntry(this.ProcessFragmentId, 1, "Carrier:Setup");
                    this.Api.PostEntry(this.ProcessFragmentId, 15, Color.Gray); 

                    return;
                }

                return;
            }
        }

        /// <summary>
        /// Choose the shortest path
        /// </summary>
        /// <param name="message1"></param>
        /// <param name="message2"></param>
        /// <returns></returns>
        private string GetShortestPath(string message1, string message2)
        {
            // Return type depends on input: when one side is empty the other whole message comes
            // back, when both are empty ''; otherwise only the ROAD with fewer ids, the second one
            // on a tie. E.g. ROADs '7,3,5' and '7,4' count 3 and 2, so '7,4' is returned.
            if (message1 == "" && message2 != "")
                return message2;

            if (message1 != "" && message2 == "")
                return message1;

            if (message1 == "" && message2 == "")
                return "";

            // Requests carry their route as ROAD.
            string pathroad1 = this.ExtractRoad(message1);
            string pathroad2 = this.ExtractRoad(message2);

            int count1 = this.PathRoadCount(pathroad1);
            int count2 = this.PathRoadCount(pathroad2);

            if (count1 < count2)
                return pathroad1;

            return pathroad2;
        }

        /// <summary>
        /// Returns the id after the last comma, or a single id with an optional trailing ';'
        /// removed; e.g. '9,5,3' gives 3, '9;' gives 9 and '' gives uint.MaxValue. Callers pass
        /// PATH values without the ';'; non-numeric text makes Convert.ToUInt32 throw.
        /// </summary>
        private uint getLastIDPathRoad(string pathroad)
        {
            int pos = pathroad.LastIndexOf(",");
            if (pos >= 0)
                return Convert.ToUInt32(pathroad.Substring(pos + 1));
            else if (pathroad.Length > 0)
            {
                if (pathroad.EndsWith(";"))
                    return Convert.ToUInt32(pathroad.Substring(0, pathroad.Length - 1));
                else
                    return Convert.ToUInt32(pathroad);
            }

            return uint.MaxValue;
        }


        /// <summary>
        /// Returns the text between the first 'PATH=' and the next ';', or '' when there is no
        /// 'PATH='; the field must be ';'-terminated or Substring throws. E.g.
        /// 'MESG=1;ROAD=7,3;PATH=9,5;' gives '9,5'.
        /// </summary>
        private string ExtractPath(string message)
        {
            if (message.IndexOf("PATH=") < 0)
                return "";

            int pos = message.IndexOf("PATH=") + "PATH=".Length;

            message = message.Substring(pos);
            int end = message.IndexOf(";");
            message = message.Substring(0, end);

            return message;
        }

        /// <summary>
        /// Same parsing for the first 'ROAD=' field, e.g. 'ENLIGHT=Bob;FROM=Alice;ROAD=7,3;' gives
        /// '7,3'.
        /// </summary>
        private string ExtractRoad(string message)
        {
            if (message.IndexOf("ROAD=") < 0)
                return "";

            int pos = message.IndexOf("ROAD=") + "ROAD=".Length;

            message = message.Substring(pos);
            int end = message.IndexOf(";");
            message = message.Substring(0, end);

            return message;
        }

        /// <summary>
        /// Splits on commas, ends the last id at ';' or at the end of the text, stops at a leading
        /// ';', and joins the ids in reverse order with commas; e.g. '7,3,5;' gives '5,3,7' and ''
        /// gives ''. A trailing ';' is never kept.
        /// </summary>
        private string ReversePath(string path)
        {
            List<string> tokens = new List<string>();
            string ret;

            while (path.Length > 0)
            {
                if (path[0] == ';')
                    break;

                int pos = path.IndexOf(',');
                if (pos < 0)          // if last, may be at ; 
                    pos = path.IndexOf(';');

                if (pos < 0)
                    pos = path.Length;  

                string ball = path.Substring(0, pos);

                tokens.Add(ball);

                if (pos + 1 >= path.Length)
                    path = "";
                else
                    path = path.Substring(pos + 1);
            }

            ret = "";
            for (int i = tokens.Count - 1; i >= 0; i--)
                    ret += tokens[i] + ",";

            if (ret == "")
                return "";

            ret = ret.Substring(0, ret.Length - 1);
            
            return ret;
        }

        /// <summary>
        /// Counts ids with the same splitting as ReversePath, e.g. '7,3,5' gives 3, '7;' gives 1
        /// and '' gives 0.
        /// </summary>
        private int PathRoadCount(string pathroad)
        {
            int count = 0;

            while (pathroad.Length > 0)
            {
                if (pathroad[0] == ';')
                    break;

                int pos = pathroad.IndexOf(',');
                if (pos < 0)          // if last, may be a ; before
                    pos = pathroad.IndexOf(';');

                if (pos < 0)
                    pos = pathroad.Length;
                count++;

                if (pos + 1 >= pathroad.Length)
                    pathroad = "";
                else
                    pathroad = pathroad.Substring(pos + 1);
            }

            return count;
        }

        /// <summary>
        /// Expects a ';'-terminated list ending with this computer's id: it strips 'id;' and turns
        /// the separator before it into ';', e.g. with id 7 '9,5,3,7;' gives '9,5,3;' and '7;'
        /// gives ''. A list that does not end that way also yields '', leaving the PATH field
        /// empty.
        /// </summary>
        private string RemoveThisFromPath(string path)
        {
            if (path.EndsWith(this.Api.GetComputerId().ToString() + ";"))
            {
                path = path.Substring(0, path.Length - (this.Api.GetComputerId().ToString() + ";").Length);

                if(path.Length > 0 && !path.EndsWith(";"))
                    path = path.Substring(0, path.Length - 1) + ';';

                return path;
            }
            else
                return "";
        }

        /// <summary>
        /// Any slot-0 text other than the Initiator and Listener prefixes, or any exception while
        /// reading it, yields Carrier, the same role that transferred copies are given.
        /// </summary>
        private ShadowFaxPersonality getPersonality()
        {
            try
            {
                string wassup = (string)this.Api.GetPost(this.ProcessFragmentId, 0);

                if (wassup.StartsWith("Shadowfax:Initiator"))   // initiating Shadowfax
                    return ShadowFaxPersonality.Initiator;
                else if (wassup.StartsWith("Shadowfax:Listener"))         // listening Shadowfax
                    return ShadowFaxPersonality.Listener;
                else return ShadowFaxPersonality.Carrier;
            }
            catch
            {
                // whtever
                return ShadowFaxPersonality.Carrier;
            }
        }

        /// <summary>
        /// Unknown text or an exception gives dead, which has no branch in Update, so the Initiator
        /// is uninstalled on that call.
        /// </summary>
        private ShadowFaxInitiatorState getInitiatorState()
        {
            try
            {
                string wassup = (string)this.Api.GetPost(this.ProcessFragmentId, 1);

                if (wassup.StartsWith("Initiator:BrandNew"))
                    return ShadowFaxInitiatorState.brandNew;
                else if (wassup.StartsWith("Initiator:Enlightment"))
                    return ShadowFaxInitiatorState.enlightment;
                else if (wassup.StartsWith("Initiator:Brightness"))
                    return ShadowFaxInitiatorState.brightness;
                else if (wassup.StartsWith("Initiator:Sending"))
                    return ShadowFaxInitiatorState.sending;
                else if (wassup.StartsWith("Initiator:Waiting"))
                    return ShadowFaxInitiatorState.waiting;
                else if (wassup.StartsWith("Initiator:Killing"))
                    return ShadowFaxInitiatorState.killing;
                else if (wassup.StartsWith("Initiator:Dead"))
                    return ShadowFaxInitiatorState.dead;
                else return ShadowFaxInitiatorState.dead;
            }
            catch
            {
                // whtever
                return ShadowFaxInitiatorState.dead;
            }
        }

        /// <summary>
        /// Unknown text or an exception gives dieing, which Update handles by returning without
        /// action.
        /// </summary>
        private ShadowFaxListenerState getListenerState()
        {
            try
            {
                string wassup = (string)this.Api.GetPost(this.ProcessFragmentId, 1);

                if (wassup.StartsWith("Listener:BrandNew"))
                    return ShadowFaxListenerState.brandNew;
                else if (wassup.StartsWith("Listener:Enlightment"))
                    return ShadowFaxListenerState.enlightment;
                else if (wassup.StartsWith("Listener:Brightness"))
                    return ShadowFaxListenerState.brightness;
                else if (wassup.StartsWith("Listener:Waiting"))
                    return ShadowFaxListenerState.waiting;
                else if (wassup.StartsWith("Listener:Answering"))
                    return ShadowFaxListenerState.answering;
                else if (wassup.StartsWith("Listener:Dieing"))
                    return ShadowFaxListenerState.dieing;
                else return ShadowFaxListenerState.dieing;
            }
            catch
            {
                // whtever
                return ShadowFaxListenerState.dieing;
            }
        }

        /// <summary>
        /// Unknown text or an exception gives setup, so a Carrier with an unreadable state restarts
        /// spreading and wipes its channels.
        /// </summary>
        private ShadowFaxCarrierState getCarrierState()
        {
            try
            {
                string wassup = (string)this.Api.GetPost(this.ProcessFragmentId, 1);

                if (wassup.StartsWith("Carrier:Setup"))
                    return ShadowFaxCarrierState.setup;
                else if (wassup.StartsWith("Carrier:PatchThrough"))
                    return ShadowFaxCarrierState.patchThrough;
                else if (wassup.StartsWith("Carrier:Gone"))
                    return ShadowFaxCarrierState.gone;
                else return ShadowFaxCarrierState.setup;
            }
            catch
            {
                // whtever
                return ShadowFaxCarrierState.setup;
            }
        }
    }
}
