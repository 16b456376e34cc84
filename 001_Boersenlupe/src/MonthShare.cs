/*
 * Bundles a name, an id and float values; the month list shows werte[0] for each entry.
 */
namespace Boersenlupe
{
    public class MonthShare
    {
        public string name;
        public float[] werte;
        public int id;

        public MonthShare(string name, float[] werte, int id)
        {
            this.name = name;
            this.werte = werte;
            this.id = id;
        }
    }
}
