namespace PaintableSimulator.Programs
{
    /// <summary>
    /// Reprezentuje objavu gradijentnog fragmenta na procesoru.
    /// </summary>
    [System.Serializable]
    public class ImagePost
    {
        /// <summary>
        /// Identifikator kojim se razdvajaju gradijentni fragmenti na procesoru.
        /// </summary>
        public uint GradientId;

        /// <summary>
        /// Broj koracka od inicijatora do procesora.
        /// </summary>
        public uint HopCount;

        /// <summary>
        /// Pravokutna udaljenost procesora od inicijatora.
        /// </summary>
        public double Distance;

        /// <summary>
        /// Maksimalna udaljenost od Prtala koji ima ID = 0 dok pocetni nema
        /// </summary>
        public double maxDistanceFrom0 = -1;

        /// <summary>
        /// Uvodi novu objavu gradijentnog fragmenta.
        /// </summary>
        /// <param name="gradientId">Identifikator objave.</param>
        /// <param name="hopCount">Broj skokova.</param>
        /// <param name="distance">Udaljenost.</param>
        public ImagePost(uint gradientId, uint hopCount, double distance)
        {
            this.GradientId = gradientId;
            this.HopCount = hopCount;
            this.Distance = distance;
        }

        /// <summary>
        /// Vraca tekstualnu reprezentaciju objave gradijntnog fragmenta.
        /// </summary>
        /// <returns>
        /// Tekstualnu reprezentaciju objave gradijntnog fragmenta.</returns>
        public override string ToString()
        {
            // Format is id-hops-distance:::maxDistanceFrom0, with -1 for an unset maximum.
            return string.Format("({0}-{1}-{2:0.000000}:::{3:0.000000})", GradientId, HopCount, Distance,maxDistanceFrom0);
        }
    }
}
