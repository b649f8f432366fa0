/*
 * Spreads copies of this fragment from an origin instance to neighbouring machines, each copy
 * tagged with the origin's GradientId. Each copy keeps a HopCount, and a Distance that is the mean
 * of its own and its neighbours' hop counts. Update runs stages in order: first the distance field
 * is refined until it stops changing for stabilityCounter updates. Then, on gradient-0 instances
 * only, the largest distance from portal 0 is flooded between neighbours until it too is stable.
 * Last, the distances to portals 0, 1 and 2 are turned into a bitmap position, and that pixel's
 * colour is posted at index 4, where the homepage colorizer reads it.
 */
namespace PaintableSimulator.Programs
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using PaintableSimulator.Engine;
    using PaintableSimulator.Engine.PaintableComputers;
    using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

    /// <summary>
    /// Ostvaruje gradijentni fragment, koji se opisuje najmanjim udaljenostima i brojem skokova od svih dosadasnjih instanci neogranicene proporcije.
    /// </summary>
    [Serializable]
    [FriendlyName("Image Presentation")]
    [DefaultHomepageColorizer(typeof(ImagePresentationColorizer))]
    public sealed class Image : ProcessFragmentBase
    {
        /// <summary>
        /// Gradijentni fragment.
        /// </summary>
        public const uint GradientFragmentID = 622918476;

        /// <summary>
        /// Identifikator.
        /// </summary>
        private uint gradientId;

        /// <summary>
        /// Broj skokova.
        /// </summary>
        private uint hopCount;

        /// <summary>
        /// Pravougaona udaljenost.
        /// </summary>
        private double distance;

        /// <summary>
        /// Govori da li je instanca inicijatorska.
        /// </summary>
        private bool isOrigin = true;

        /// <summary>
        /// Broj koraka stabilnog polja. 
        /// </summary>
        private int stabilityCounter = 15;

        /// <summary>
        /// Slika za prikaz panela portala
        /// </summary>
        private Bitmap slikaZaPrikaz;

        /// <summary>
        /// Zadnja pronadena minimalna udaljenost
        /// </summary>
        private double tempDistance = -1;

        /// <summary>
        /// counter s kojim brojimo stabilnu distancu
        /// </summary>
        private int counter = 0;

        /// <summary>
        /// govori da li je gradijent u stabilnom polju
        /// </summary>
        private bool poljeStabilno = false;

        /// <summary>
        /// maksimalna udaljenost od 000 portala
        /// </summary>
        private double maxDistance = -1;

        /// <summary>
        /// kombinacija distance i maxDistance
        /// </summary>
        private double tempMaxDistance = -1;

        /// <summary>
        /// govori da li je jedan od portala stabilan
        /// </summary>
        private bool maxDistanceStable = false;

        /// <summary>
        /// govori da nam je dosegnuta najveca udaljenost pocetnog perimetra
        /// </summary>
        private bool obraden = false;

        #region [Public Methods]

        #region [Properties]

        /// <summary>
        /// Identifikator odgovarajuceg procesnog fragmenta.
        /// </summary>
        public override uint ProcessFragmentId
        {
            // Every Image instance reports the same fragment id, so posts of all gradients share
            // one list per machine and are told apart only by GradientId.
            get { return GradientFragmentID; }
        }

        /// <summary>
        /// Identifikator trenutnog fragmenta.
        /// </summary>
        [Browsable(true)]
        [Category("Portal ID")]
        public uint GradientId
        {
            get { return gradientId; }
            set { gradientId = value; }
        }

        /// <summary>
        /// Tip trenutnog fragmenta
        /// </summary>
        [Browsable(true)]
        [Category("Portal ID")]
        public Tip TipLokatora
        {
            // Only 0 and 1 have their own case; any other id reads back as Treci, so an id of 7
            // shows as Treci, and setting Treci then stores 2.
            get {
                switch(gradientId)
                {
                    case 0:
                        return Tip.Prvi;
                    case 1:
                        return Tip.Drugi;
                    default:
                        return Tip.Treci;

                }
               
            }
            set
            {
                // With no default branch, an enum value cast from outside 0..2 leaves gradientId
                // unchanged.
                switch (value)
                {
                    case Tip.Prvi:
                        gradientId = 0;
                        return;
                       
                    case Tip.Drugi:
                        gradientId = 1;
                        return;

                    case Tip.Treci:
                        gradientId = 2;
                        return;
                }

            }
        }

        /// <summary>
        /// Slika za prikaz panela portala.
        /// </summary>
        public Bitmap SlikaZaPrikaz
        {
            get { return slikaZaPrikaz; }
            set { slikaZaPrikaz = value; }
        }

        /// <summary>
        /// Broj koji predstavlja ponavljanje trenutnog fragmenta od strane inicijatora.
        /// </summary>
        [Browsable(false)]
        public uint HopCount
        {
            get { return hopCount; }
            set { hopCount = value; }
        }

        /// <summary>
        /// Pravokutna udaljenost (minkowskog) trenutnog fragmenta od inicijatora.
        /// </summary>
        [Browsable(false)]
        public double Distance
        {
            get { return distance; }
            set { distance = value; }
        }

        /// <summary>
        /// Broj stabilnih perioda
        /// </summary>
        public int StabilityCounter
        {
            get { return stabilityCounter; }
            set { stabilityCounter = value; }
        }

        /// <summary>
        /// Govori da li je ovo prvi portal
        /// </summary>
        public enum Tip
        {
            /// <summary>
            /// Prvi portal koji provjerava pravac
            /// </summary>
            Prvi = 0,
            /// <summary>
            /// Drugi portal koji provjerava pravac
            /// </summary>
            Drugi = 1,
            /// <summary>
            /// Treci portal za cilj s koordinatama
            /// </summary>
            Treci = 2

        }

        #endregion

        /// <summary>
        /// Pokusava da instalira programski kod.
        /// </summary>
        public override void Install()
        {
            // A copy arriving on a machine that already holds a post for the same GradientId
            // queues its own removal, so repeated arrivals of one gradient do not add further
            // posts.
            int postCount = Api.GetPostCount(ProcessFragmentId);
            if(postCount != 0)
            {
                for (int i = 0; i < postCount; i++)
                {
                    var temp = (ImagePost)Api.GetPost(ProcessFragmentId, i);
                    if(temp.GradientId == GradientId)
                    {
                        Api.QueueUninstall();
                        return;
                    }
                }
            }
            

            // The new post starts with the hop count set by TransferGranted and a Distance of 0
            // for copies.
            ImagePost newPost = new ImagePost(GradientId, HopCount, Distance);

            Api.PostEntry(newPost);
        }

        /// <summary>
        /// Deinstalira programski kod.
        /// </summary>
        /// <param name="remainingTimeslots">
        /// Kolicina preostalog procesorskog vremena.</param>
        public override void Uninstall(byte remainingTimeslots)
        {
            for (int i = 0; i < Api.GetPostCount(); i++)
            {
                var post = (ImagePost)Api.GetPost(i);

                // Only posts of this instance's gradient are removed; posts of the other portals
                // on the same machine stay.
                if (post.GradientId == GradientId)
                    Api.RemoveEntry(i);
            }
        }

        /// <summary>
        /// Obavjestava instancu o uspjesnom transferu, te pruza transferirani sadrzaj.
        /// </summary>
        /// <param name="copy">Kopija transferiranog sadrzaja.</param>
        public override void TransferGranted(ref ProcessFragmentBase copy)
        {
            Image temp = (Image)copy;

            // Only gradient 0 passes the bitmap on, since ObradiFragmnet runs only on gradient-0
            // instances and reads it there.
            if(gradientId == 0)
            {
                temp.slikaZaPrikaz = slikaZaPrikaz;
            }
            
            

            temp.GradientId = GradientId;
            temp.Distance = 0;
            // Each transfer adds one hop: an origin at 0 gives neighbours 1, and they give 2.
            // GradientProccessing can later lower this when a shorter path shows up.
            temp.HopCount = HopCount + 1;

            // Copies are not origins, so they take part in distance minimisation; the origin keeps
            // its given values.
            temp.isOrigin = false;
        }

        public override void TransferRefused()
        {

        }

        /// <summary>
        /// Azurira stanje u skladu sa dojavljenim preostalim procesorskim kapacitetom.
        /// </summary>
        /// <param name="remainingTimeslots">Broj preostalih vremenskih odsecaka.</param>
        public override void Update(byte remainingTimeslots)
        {

            // Once obraden is set, later updates do nothing; non-zero gradients set it right after
            // the field is stable, gradient 0 after sampling the pixel.
            if (!obraden)
            {
                if (!poljeStabilno)
                {
                    GradientProccessing();
                    // tempDistance of -1 marks that no distance has been seen yet; the first pass
                    // only records the value and loads the counter.
                    if (tempDistance == -1)
                    {
                        tempDistance = distance;
                        counter = stabilityCounter;
                    }
                    else
                    {
                        if (tempDistance != distance)
                        {
                            tempDistance = distance;
                            counter = stabilityCounter;
                        }
                        else
                        {
                            // With stabilityCounter 15, the first pass loads 15 and each later
                            // unchanged pass takes one off, so 15 unchanged updates in a row bring
                            // it to 0. Any change reloads the full count.
                            counter--;
                        }
                    }
                    if (counter <= 0)
                    {
                        poljeStabilno = true;
                        // The counter is reloaded so the max-distance stage counts its own stable
                        // passes from scratch.
                        counter = stabilityCounter;
                        return;
                    }

                }
                else
                {
                    if (gradientId != 0)
                    {
                        obraden = true;
                        return;
                    }
                    if (!maxDistanceStable)
                    {
                        SetMaxDistanceFrom0();
                        if (gradientId == 0)
                        {
                            // tempMaxDistance starts at -1, so the first pass always reloads the
                            // counter; the stage ends after stabilityCounter passes in which
                            // maxDistance did not change.
                            if (tempMaxDistance != maxDistance)
                            {
                                counter = stabilityCounter;
                                tempMaxDistance = maxDistance;

                            }
                            else
                            {
                                counter--;
                            }
                        }

                        // maxDistance changes only when SetMaxDistanceFrom0 gets through to its
                        // final write, so passes that return early count as unchanged.
                        if (counter <= 0)
                        {
                            maxDistanceStable = true;
                            return;
                        }

                        
                    }
                    else
                    {
                        if(gradientId == 0)
                        {
                            ObradiFragmnet();
 
                        }
                    }
                    
                    


                }
            }
            
        }

        /// <summary>
        /// Postavlja maksimalnu udaljenost od Poratala sa ID 0
        /// </summary>
        public void SetMaxDistanceFrom0()
        {
            // Reads the first three posts on this machine and expects one per portal; their order
            // is not fixed, so each is checked for GradientId 0 below.
            ImagePost postPortal0 = (ImagePost)Api.GetPost(0);

            ImagePost post1 = (ImagePost)Api.GetPost(1);

            ImagePost post2 = (ImagePost)Api.GetPost(2);

            if (gradientId != 0)
                return;

            // Nothing is written until all three portals have posted here.
            if(postPortal0 == null || post1 == null || post2 == null)
            {
                return;
            }

            double distanceFrom0 = 0;
            // This local shadows the field; the field is set only when the result is written back
            // below.
            double maxDistance = 0;
            double pomocna = 0;

            if(postPortal0 .GradientId == 0)
            {
                maxDistance = postPortal0.maxDistanceFrom0;
                distanceFrom0 = postPortal0 .Distance;
            }

            if (post1.GradientId == 0)
            {
                maxDistance = post1.maxDistanceFrom0;
                distanceFrom0 = post1.Distance;
            }

            if (post2.GradientId == 0)
            {
                maxDistance = post2.maxDistanceFrom0;
                distanceFrom0 = post2.Distance;
            }




            // A machine takes its own distance from portal 0 if it exceeds its stored maximum; a
            // stored -1 always loses. For example, distance 3.2 against -1 gives 3.2.
            if (maxDistance < distanceFrom0)
            {
                maxDistance = distanceFrom0;
            }
            else
            {
                // Otherwise it takes the largest maximum among neighbours, so repeated updates
                // spread the biggest distance across the field. A stored 5 with a neighbour at 6
                // becomes 6.
                int spaceCount = Api.GetIOSpaceCount();

                for(int i = 0;i<spaceCount;i++)
                {
                    
                    ImagePost ioPost0 = (ImagePost)Api.GetIOPost(i, 0);

                    ImagePost ioPost1 = (ImagePost)Api.GetIOPost(i, 1);

                    ImagePost ioPost2 = (ImagePost)Api.GetIOPost(i, 2);

                    // If any neighbour lacks three posts, the whole pass stops without writing.
                    if(ioPost0 == null || ioPost1 == null || ioPost2 == null)
                    {
                        return;
                    }

                    if (ioPost0.GradientId == 0)
                    {
                        pomocna = ioPost0.maxDistanceFrom0;
                    }

                    if (ioPost1.GradientId == 0)
                    {
                        pomocna = ioPost1.maxDistanceFrom0;
                    }

                    if (ioPost2.GradientId == 0)
                    {
                        pomocna = ioPost2.maxDistanceFrom0;
                    }

                    // A neighbour value of -1 means that neighbour has not computed a maximum yet,
                    // so it is ignored.
                    if(pomocna != -1 && pomocna > maxDistance)
                    {
                        maxDistance = pomocna;
                    }

                }
            }

            // The result goes into this gradient's own post, replaced at the same index, and into
            // the field that Update compares.
            for(int i = 0; i < Api.GetPostCount(ProcessFragmentId);i++)
            {
                var post = (ImagePost)Api.GetPost(ProcessFragmentId,i);

                if(post != null && post.GradientId == GradientId)
                {
                    post.maxDistanceFrom0 = maxDistance;
                    this.maxDistance = maxDistance;
                    Api.PostEntry(i, post);
                    return;
                }
            }




        }

        /// <summary>
        /// Obradjuje fragment
        /// </summary>
        public void ObradiFragmnet()
        {
            //triangulacija
            ImagePost postPortal0 = (ImagePost)Api.GetPost(0);

            // The three posts give distances to portals 0, 1 and 2; a portal missing from them
            // leaves its distance at 0.
            ImagePost post1 = (ImagePost)Api.GetPost(1);

            ImagePost post2 = (ImagePost)Api.GetPost(2);

            if (postPortal0 == null || post1 == null || post2 == null)
            {
                return;
            }

            double distanceFrom0 = 0;
            double distanceFrom1 = 0;
            double distanceFrom2 = 0;


            if (postPortal0.GradientId == 0)
            {
                distanceFrom0 = postPortal0.Distance;
            }

            if (postPortal0.GradientId == 1)
            {
                distanceFrom1 = postPortal0.Distance;
            }

            if (postPortal0.GradientId == 2)
            {
                distanceFrom2 = postPortal0.Distance;
            }

            if (post1.GradientId == 0)
            {
                distanceFrom0 = post1.Distance;
            }

            if (post1.GradientId == 1)
            {
                distanceFrom1 = post1.Distance;
            }

            if (post1.GradientId == 2)
            {
                distanceFrom2 = post1.Distance;
            }

            if (post2.GradientId == 0)
            {
                distanceFrom0 = post2.Distance;
            }

            if (post2.GradientId == 1)
            {
                distanceFrom1 = post2.Distance;
            }

            if (post2.GradientId == 2)
            {
                distanceFrom2 = post2.Distance;
            }

            // maxDistance is treated as the diagonal of a square, so its side is diagonal divided
            // by √2; a maxDistance of 10 gives a side of about 7.07.
            double stranica = maxDistance/ Math.Sqrt(2);

            // Heron's formula for the triangle with sides d0, d1 and the square's side; 2/side
            // times its area is the height onto that side. With d0=3, d1=4 and side 5: s=6,
            // area=√(6·1·3·2)=6, height=2·6/5=2.4.
            double pPolaObicnog =  (distanceFrom0 + distanceFrom1 + stranica) / 2;
            double povrsinaObicnog =2/stranica* Math.Sqrt(pPolaObicnog*(pPolaObicnog-stranica)*(pPolaObicnog-distanceFrom0)*(pPolaObicnog-distanceFrom1));

            double OpolaObicnog = (distanceFrom0 + distanceFrom2 + stranica) / 2;
            // The same height, using portal 2 in place of portal 1, gives the horizontal
            // coordinate.
            double ovisina = 2 / stranica * Math.Sqrt(OpolaObicnog * (OpolaObicnog - stranica) * (OpolaObicnog - distanceFrom0) * (OpolaObicnog - distanceFrom2));

            // The height as a fraction of the side is scaled to the bitmap: 2.4/5 = 0.48, and on a
            // 200-pixel-high bitmap that gives 96.
            double vertikalno = (povrsinaObicnog / stranica) * slikaZaPrikaz.Height;
            double horizontalno = (ovisina / stranica) * slikaZaPrikaz.Width;
            // Distances that form no triangle give no number, and the point falls outside.
            int vertikalnaBrojka = vertikalno >= 0 && vertikalno < slikaZaPrikaz.Height ? Convert.ToInt32(vertikalno) : -1;
            // Convert.ToInt32 rounds to the nearest integer, so a value just under Width can round
            // up to Width. That is why the indices are checked again before GetPixel.
            int horizontalnaBrojka = horizontalno >= 0 && horizontalno < slikaZaPrikaz.Width ? Convert.ToInt32(horizontalno) : -1;

            Color bojaPiksela = Color.Blue;

            if (horizontalnaBrojka >=0 && horizontalnaBrojka <slikaZaPrikaz.Width && vertikalnaBrojka>=0 && vertikalnaBrojka< slikaZaPrikaz.Height)
            {
                bojaPiksela = slikaZaPrikaz.GetPixel(horizontalnaBrojka, vertikalnaBrojka);
                // The pixel colour is posted at index 4 of this machine's posts, the element the
                // colorizer returns.
                Api.PostEntry(4, bojaPiksela);
            }
            
            
            
            
            // Sampling is attempted once; a position outside the bitmap still ends processing and
            // posts nothing.
            obraden = true;




        }

        /// <summary>
        /// Sadrzi glavnu logiku fragmenta
        /// </summary>
        public void GradientProccessing()
        {
            int ioSpace = Api.GetIOSpaceCount();

            for (int i = 0; i < ioSpace; i++)
            {
                // Each update offers a copy to any neighbour that has no post of this gradient
                // yet, so the gradient keeps spreading as machines appear.
                if (Api.GetIOPostCount(i, ProcessFragmentId) == 0 && !Api.IsQueuedForTransfer(i))
                {
                    Api.QueueTransfer(i);
                }
                else
                {
                    bool proceed = true;
                    for (int j = 0; j < Api.GetIOPostCount(i, ProcessFragmentId); j++)
                    {
                        var io = (ImagePost)Api.GetIOPost(i, ProcessFragmentId, j);
                        if (io != null && io.GradientId == GradientId)
                        {
                            proceed = false;
                            break;
                        }
                    }
                    if (proceed)
                    {
                        Api.QueueTransfer(i);
                    }
                }
            }

            // While any transfer is pending, the distance is not recomputed.
            if (Api.IsQueuedForTransfer())
                return;

            //Do algorith of distance minimization
            if (isOrigin)
                return;

            //Stage I: Find uexamned computer with least HopCount.
            uint leastHop = HopCount;

            //Stage II: Gradient distance value
            uint gradientDistanceHop = 0;

            //Iterate though all postings
            for (int i = 0; i < ioSpace; i++)
            {
                for (int j = 0; j < Api.GetIOPostCount(i, ProcessFragmentId); j++)
                {
                    var temp = (ImagePost)Api.GetIOPost(i, ProcessFragmentId, j);
                    if (temp != null && temp.GradientId == GradientId)
                    {
                        // Hop counts of all neighbours' posts for this gradient are summed, and
                        // the smallest is tracked as well.
                        gradientDistanceHop += temp.HopCount;
                        if (temp.HopCount < leastHop)
                            leastHop = temp.HopCount;
                    }
                }
            }


            if (leastHop <= HopCount)
            {
                // A neighbour much closer pulls this machine to one hop beyond it: HopCount 5 with
                // a neighbour at 2 becomes 3. A neighbour at 4 leaves it at 5.
                if (HopCount > leastHop)
                    HopCount = leastHop + 1;

                gradientDistanceHop += HopCount;

                // The divisor counts every neighbour plus this machine, so neighbours without a
                // post count as 0. Hops 2, 3, 3, 4 and an own 3 give 15/5 = 3.0.
                Distance = ((double)gradientDistanceHop / (double)(ioSpace + 1));


                // The existing post of this gradient is replaced; if none is found, the new values
                // stay only in the fields.
                for (int i = 0; i < Api.GetPostCount(ProcessFragmentId); i++)
                {
                    var post = (ImagePost)Api.GetPost(ProcessFragmentId, i);
                    if (post != null && post.GradientId == GradientId)
                    {
                        ImagePost newPost = new ImagePost(GradientId, HopCount, Distance);
                        Api.PostEntry(i, newPost);
                        break;
                    }
                }
            }
            else
            {
                Api.QueueUninstall();
            }


        }

        #endregion

    }
}
