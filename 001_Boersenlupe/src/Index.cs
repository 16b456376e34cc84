namespace Boersenlupe
{
    public class Index
    {
        public string name;
        /// <summary>
        /// This is the weighted value. unweightedPoints is shown next to it for comparison.
        /// </summary>
        public double points;
        public double unweightedPoints;
        public double[] past; //weighted values of the last 30 days
    }
}
