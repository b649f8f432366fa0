namespace PaintableSimulator.Programs
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using PaintableSimulator.Engine;
    using PaintableSimulator.Engine.PaintableComputers;
    using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;
    using System.Text;

    /// <summary>
    /// Ostvaruje gradijentni fragment, koji se opisuje najmanjim udaljenostima i brojem skokova od svih dosadasnjih instanci neogranicene proporcije.
    /// </summary>
    [Serializable]
    [FriendlyName("Prime Numbers Calculator")]
    [DefaultHomepageColorizer(typeof(PrimeNumbersColorizer))]
    public sealed class PrimeNumbers : ProcessFragmentBase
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
        private int stabilityCounter = 10;

        /// <summary>
        /// Pocetak dijela zadataka
        /// </summary>
        private int pocetakId = 0;

        /// <summary>
        /// Broji potreban broj stabilnih koraka
        /// </summary>
        private int counter = 0;

        /// <summary>
        /// govori da li je gradijent u stabilnom polju
        /// </summary>
        private bool poljeStabilno = false;

        /// <summary>
        /// Sprema sve zadatke
        /// </summary>
        public List<ListaZadataka> listaZadataka = new List<ListaZadataka>();

        /// <summary>
        /// Cisti podatke ukoliko postoje
        /// </summary>
        private bool kontrolnaVarijabla = true;

        /// <summary>
        /// Lici da li je prosljedio zadatke
        /// </summary>
        private bool zadatakProsljeden = false;

        /// <summary>
        /// Lici da li je zadatak obraden
        /// </summary>
        private bool zadatakObraden = false;

        /// <summary>
        /// Lici da li je instanca prikupila sve podatke
        /// </summary>
        private bool podatciPrikupljeni = false;

        /// <summary>
        /// Od koj broja treba nastaviti racunati prost broj
        /// </summary>
        private int pocetakIzracuna = 0;

        /// <summary>
        /// Pocetak zadatka
        /// </summary>
        private int zadatakPocetak;

        /// <summary>
        /// Kraj zadatka
        /// </summary>
        private int ZadatakKraj;

        /// <summary>
        /// Pocetak obradbe
        /// </summary>
        private int pocetakZaObradu;

        /// <summary>
        /// Kraj obradbe
        /// </summary>
        private int krajZaObradu;

        /// <summary>
        /// Broji stabilnost osobine
        /// </summary>
        private int counterForStability = 0;
        


        #region [Public Methods]
        #region [Properties]

        /// <summary>
        /// Identifikator odgovarajuceg procesnog fragmenta.
        /// </summary>
        public override uint ProcessFragmentId
        {
            // Both PrimeNumbers and Image return the same fragment id, so their posts share one
            // key on a homepage and each colorizer casts whatever it finds under that key.
            get { return GradientFragmentID; }
        }

        #endregion

        /// <summary>
        /// Pokusava da instalira programski kod.
        /// </summary>
        public override void Install()
        {


        }

        /// <summary>
        /// Deinstalira programski kod.
        /// </summary>
        /// <param name="remainingTimeslots">
        /// Kolicina preostalog procesorskog vremena.</param>
        public override void Uninstall(byte remainingTimeslots)
        {

        }

        /// <summary>
        /// Obavjestava instancu o uspjesnom transferu, te pruza transferirani sadrzaj.
        /// </summary>
        /// <param name="copy">Kopija transferiranog sadrzaja.</param>
        public override void TransferGranted(ref ProcessFragmentBase copy)
        {
            // The copy arrives already cloned; only fields set here differ from the sender, so a
            // copy that skips the try block keeps isOrigin and the sender's task bounds.
            PrimeNumbers temp = (PrimeNumbers)copy;

            temp.kontrolnaVarijabla = false;

            temp.interval = interval;
            temp.maxPrimeNumber = maxPrimeNumber;
            // Clearing this makes the copy treat its own ZadatakKraj as the end of its range
            // instead of resetting it to maxPrimeNumber.
            temp.taskInitializator = false;

            try
            {
                // Each granted transfer takes the next queued range in order, so transfers must be
                // granted in the same order QueueTransfer was called for pocetakId to match the
                // right neighbour.
                temp.zadatakPocetak = listaZadataka[pocetakId].PocetakIntervala;
                temp.ZadatakKraj = listaZadataka[pocetakId].KarjIntervala;
                pocetakId++;
                temp.stabilityCounter = stabilityCounter;

                temp.isOrigin = false;



            }
            catch (Exception)
            {
                // An index past the end of listaZadataka lands here, leaving the copy with default
                // task bounds and the sender painted green.
                ObojiFragment(Color.Green);
                return;
            }


        }

        public override void TransferRefused()
        {
            ObojiFragment(Color.Olive);
        }

        /// <summary>
        /// Azurira stanje u skladu sa dojavljenim preostalim procesorskim kapacitetom.
        /// </summary>
        /// <param name="remainingTimeslots">Broj preostalih vremenskih odsecaka.</param>
        public override void Update(byte remainingTimeslots)
        {
            // Once results are collected and sorted the fragment stops doing any work on later
            // updates.
            if(podatciPrikupljeni)
            {
                return;
            }

            if (!zadatakObraden)
            {
                if(!zadatakProsljeden)
                {
                    try
                    {
                        // A failure while splitting leaves zadatakProsljeden false, so the split
                        // is attempted again on the next update.
                        ProsljiediZadatak();
                    }
                    catch (Exception)
                    {
                        ObojiFragment(Color.Green);
                    }

                    
                }
                else
                {
                    // Processing runs exactly once, in the update after the task was posted, then
                    // the fragment moves on to collecting.
                    ObradiZadatak();
                    zadatakObraden = true;
                    return;
                }
            }
            else
            {
                PrikupiPodatke();
                return;


            }

        }

        public void ProsljiediZadatak()
        {


            PrimeNumberPost post = new PrimeNumberPost();
            post.ZadatakPocetak = zadatakPocetak;
            post.ZadatakKraj = ZadatakKraj;
            post.ZadatakPrimljen = true;
            // The local slice always starts at the current task start; the rest of the range is
            // handed to neighbours.
            pocetakZaObradu = zadatakPocetak;

            if(taskInitializator)
            {
                // The initiator's range always ends just after MaxPrimeNumber, which is tested
                // too, overriding any end it was given.
                ZadatakKraj = maxPrimeNumber + 1;
            }

            // A range no wider than interval is kept whole and never split, e.g. 990 to 1000 with
            // interval 10.
            if (ZadatakKraj - zadatakPocetak <= interval )
            {
                krajZaObradu = ZadatakKraj;

                post.pocetakZaObradu = pocetakZaObradu;
                post.krajZaObradu = krajZaObradu;

                Api.PostEntry(0, post);
                ObojiFragment(Color.Yellow);
                zadatakProsljeden = true;
                return;
            }
            else
            {

                pocetakZaObradu = zadatakPocetak;
                // Otherwise this machine keeps the first interval numbers, e.g. 0 to 10, and
                // zadatakPocetak moves past them before the remainder is split.
                krajZaObradu = zadatakPocetak + interval;

                post.pocetakZaObradu = pocetakZaObradu;
                post.krajZaObradu = krajZaObradu;
                zadatakPocetak += interval;



                Api.PostEntry(0, post);
            }



            // With no neighbours yet the split waits for a later update, from the same start, so
            // no slice is skipped.
            int brojIO = Api.GetIOSpaceCount();
            if(brojIO == 0)
            {
                zadatakPocetak = pocetakZaObradu;
                return;
            }

            List<int> moguciTransferi = new List<int>();

            for(int i = 0;i<brojIO;i++)
            {
                // Only links that are not already transferring and whose neighbour has no post in
                // slot 0 are candidates.
                if(!Api.IsQueuedForTransfer(i) && Api.GetIOPost(i,0) == null)
                {
                    moguciTransferi.Add(i);
                }
            }

            // At most three neighbours receive work; extra candidates are dropped at random.
            while(moguciTransferi.Count>3)
            {
                moguciTransferi.RemoveAt(RandomNumberGenerator.GetRandomNumberRange(0,moguciTransferi.Count-1));
            }

            if (moguciTransferi.Count == 0)
            {
                // With no free neighbour, the local slice widens to cover the whole remaining
                // range.
                krajZaObradu = ZadatakKraj;



                post.pocetakZaObradu = pocetakZaObradu;
                post.krajZaObradu = krajZaObradu;

                Api.PostEntry(0, post);

                ObojiFragment(Color.Yellow);
                zadatakProsljeden = true;
                return;

            }

            // The remainder is split evenly and the share rounded up by one so integer division
            // leaves nothing uncovered, e.g. 990 over 3 gives 331 each.
            int raspodjela = (ZadatakKraj - zadatakPocetak) / moguciTransferi.Count;
            raspodjela++;
            for(int i = 0; i < moguciTransferi.Count; i++)
            {
                if(!Api.IsQueuedForTransfer(moguciTransferi[i]) && Api.GetIOPost(moguciTransferi[i],0) == null)
                {
                    listaZadataka.Add(new ListaZadataka(0,zadatakPocetak, zadatakPocetak+raspodjela));
                    zadatakPocetak += raspodjela;
                    try
                    {
                        Api.QueueTransfer(moguciTransferi[i]);
                    }
                    catch (Exception)
                    {
                        ObojiFragment(Color.Pink);
                    }
                    

                    // Stops once the handed out ranges reach past the task end, so the last share
                    // may overshoot ZadatakKraj.
                    if(zadatakPocetak>ZadatakKraj)
                    {
                        break;
                    }
                }
                

                
            }

            if(taskInitializator)
            {
                pocetakZaObradu = 0;
                ObojiFragment(Color.Red);
            }
            else
            {
                ObojiFragment(Color.Yellow);
            }
            zadatakProsljeden = true;

        }

        public void ObradiZadatak()
        {
            // Results are appended to this machine's own slot 0 post, which PrikupiPodatke later
            // merges with neighbours.
            PrimeNumberPost post = (PrimeNumberPost)Api.GetPost(0);

            // The slice is half open: krajZaObradu itself is not tested.
            for(int i = pocetakZaObradu;i<krajZaObradu;i++)
            {
                // 0 and 1 are never reported as prime; trial division runs over every j below i-1.
                bool jeProst = i >= 2;
                for(int j = 2; j < i-1;j++)
                {
                    if(i%j==0)
                    {
                        jeProst = false;
                        break;
                    }
                }

                if(jeProst)
                {
                    post.rezultati.Add(i);
                }
            }

            Api.PostEntry(0, post);

        }

        public void PrikupiPodatke()
        {
            PrimeNumberPost post = (PrimeNumberPost)Api.GetPost(0);

            // Collection ends after stabilityCounter consecutive updates in which no new result
            // arrived.
            if (counterForStability >= stabilityCounter)
            {
                if(taskInitializator)
                {
                    ObojiFragment(Color.Tomato);
                }
                else
                {
                    ObojiFragment(Color.Green);
                }
                podatciPrikupljeni = true;
                post.rezultati.Sort();
                return;
            }

            int brojIO = Api.GetIOSpaceCount();

            int duzina = post.rezultati.Count;

            for(int i = 0;i<brojIO;i++)
            {
                // Links still busy transferring are skipped, so their results are picked up on a
                // later pass.
                if(!Api.IsQueuedForTransfer(i))
                {
                    PrimeNumberPost temp = (PrimeNumberPost)Api.GetIOPost(i, 0);

                    if(temp!=null)
                    {
                        foreach(var j in temp.rezultati)
                        {
                            // Contains keeps the merged list free of duplicates, at a linear cost
                            // per value.
                            if(!post.rezultati.Contains(j))
                            {
                                post.rezultati.Add(j);
                            }
                        }
                    }
                }
            }

            Api.PostEntry(0, post);

            // Any growth resets the stability count, so collection lasts until the neighbourhood
            // stops changing.
            if(duzina != post.rezultati.Count)
            {
                counterForStability = 0;
            }
            else
            {
                counterForStability++;
            }
        }

        #endregion

        #region [Private Methods]

        /// <summary>
        /// Postavlja zadanu boju svim objavama fragmenta na procesoru.
        /// </summary>
        public void ObojiFragment(Color boja)
        {
            // Colour is stored on every post of this fragment so the colorizer can show the state
            // without other fields.
            for (int i = 0; i < Api.GetPostCount(ProcessFragmentId); i++)
            {
                var fragment = (PrimeNumberPost)Api.GetPost(ProcessFragmentId, i);

                

                if (fragment != null )
                {
                    fragment.bojaFragmenta = boja;
                    Api.PostEntry(i, fragment);
                }


            }
        }



        #endregion

        #region Prime numbers properties

        /// <summary>
        /// Maksimalan prost broj koji se zeli izracunati
        /// </summary>
        [Browsable(true)]
        [Category("Task")]
        public int MaxPrimeNumber
        {
            get { return maxPrimeNumber; }
            set { maxPrimeNumber = value; }
        }

        /// <summary>
        /// Maksimalan prost broj koji se zeli izracunati
        /// </summary>
        public int maxPrimeNumber = 1000;

        /// <summary>
        /// Koje velicine cemo intevale prihvatati
        /// </summary>
        [Browsable(true)]
        [Category("Task")]
        public int Interval
        {
            get { return interval; }
            set { interval = value; }
        }

        /// <summary>
        /// Broj stabilnih koraka prije zavrsetka prikupljanja podataka
        /// </summary>
        public int StabilityCounter
        {
            get { return stabilityCounter; }
            set { stabilityCounter = value; }
        }

        /// <summary>
        /// Govori da li je instanca task iniciator
        /// </summary>
        public bool taskInitializator = true;
        /// <summary>
        /// Default slice width; each machine tests at most this many numbers locally when it can
        /// split further.
        /// </summary>
        public int interval = 10;

        #endregion
    }

    

    /// <summary>
    /// Varijable koje cemo koristiti za racunanje prostih brojeva
    /// </summary>
    [Serializable]
    public class PrimeNumberPost
    {
        /// <summary>
        /// Govori nam da li je ovom fragmentu prosljedjen neki zadatak
        /// </summary>
        public bool ZadatakPrimljen;

        /// <summary>
        /// Govori nam sa kojeg broja pocinje ovaj interval
        /// </summary>
        public int ZadatakPocetak;

        /// <summary>
        /// Govori nam sa kojeg broja zavrsava ovaj interval
        /// </summary>
        public int ZadatakKraj;

        /// <summary>
        /// govori sa kojega se broja pocinje racunati prosti brojevi u ovom intervalu
        /// </summary>
        public int pocetakZaObradu;

        /// <summary>
        /// govori sa kojega se broja zavrsava racunati prosti brojevi u ovom intervalu
        /// </summary>
        public int krajZaObradu;

        /// <summary>
        /// Spremamao rezultate
        /// </summary>
        public List<int> rezultati;

        /// <summary>
        /// Govori kakve boje je ovaj fragment pri zavrsetku
        /// </summary>
        public Color bojaFragmenta = Color.Black;

        /// <summary>
        /// rezultati is never null, so ToString and the merge loops can read it directly.
        /// </summary>
        public PrimeNumberPost()
        {
            rezultati = new List<int>();
        }

        public override string ToString()
        {
            // With results the text is the comma separated list; otherwise it shows the task and
            // slice bounds.
            if(rezultati.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach(var i in rezultati)
                {
                    sb.Append(i);
                    sb.Append(',');
                }
                return sb.ToString();
            }
            return string.Format("P:{0} K:{1}- PO:{2} KO:{3})", ZadatakPocetak,ZadatakKraj,pocetakZaObradu,krajZaObradu);
        }
    }

    [Serializable]
    public class ListaZadataka
    {
        public int ID;
        public int PocetakIntervala;
        public int KarjIntervala;

        public ListaZadataka(int id, int pocetakIntervala, int krajIntervala)
        {
            ID = id;
            PocetakIntervala = pocetakIntervala;
            KarjIntervala = krajIntervala;
        }
    }

    public class IdIInterval
    {
        public IdIInterval()
        {
        }

    }
}
