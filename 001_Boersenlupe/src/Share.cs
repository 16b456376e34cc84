/*
 * Plain share record; the form finds shares by name and lists past30 day by day.
 */
namespace Boersenlupe
{
    public class Share
    {
        public int id;
        public string name;
        public string sector;
        public double price;
        public double indexweighting;
        public string shareindex;
        public double[] past30; //values of the last 30 days
    }
}
