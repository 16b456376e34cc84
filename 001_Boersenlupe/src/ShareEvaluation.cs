using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Data;

namespace Boersenlupe
{
    public class ShareEvaluation : AbstractShareEvaluation
    {
        private Evaluation evaluation;
        private List<MonthShare> allmonths;
        private bool sharesSet;
        private bool running; //to kill the thread
        private int interval; //updateInterval

        public int indiceCount;
        public int shareCount;

        public DataTable dt;

        private SharesDatabase db;

        List<List<Share>> ringbuffershar = new List<List<Share>>(); 
        //store last 4 states of evaluation.shares (especially for the price) for comparing

        public ShareEvaluation()
        {            
            evaluation = new Evaluation();
            sharesSet = false;
            running = true;
            interval = 10000; //10 Seconds update
            
            indiceCount = 0;
            shareCount = 0;
        }

        public Share getShareByName(string name)//returns the Share with the given name, returns null if not
        {
            for (int a = 0; a < evaluation.shares.Count; a++)
            {
                if (evaluation.shares[a].name == name)
                {
                    return evaluation.shares[a];
                }
            }
            return null;
        }

        public Share getShareByID(int ID)//returns the Share with the given ID, returns null if not
        {
            for (int a = 0; a < evaluation.shares.Count; a++)
            {
                if (evaluation.shares[a].id == ID)
                {
                    return evaluation.shares[a];
                }
            }
            return null;
        }

        public Index getIndice(int i)
        {
            // Negative values of i are not checked and make the list access throw.
            if (evaluation.indices.Count <= i) return null;
            return evaluation.indices[i];
        }

        public Share getShareByIndex(int index)
        {
            if (evaluation.shares.Count <= index) return null;
            return evaluation.shares[index];
        }

        public List<Share> getSharesByIIndex(int index)
        {
            // Throws if the index does not exist, because getIndice then returns null.
            string name = getIndice(index).name;
            List<Share> etf = new List<Share>();
            foreach (Share s in evaluation.shares)
            {
                if (s.shareindex == name) etf.Add(s);
            }
            return etf;
        }

        /// <summary>
        /// returns the nth monthly share of every share
        /// </summary>
        /// <param name="monthid">the nth month</param>
        /// <returns>list of monthly shares, null if monthid not valid</returns>
        public List<MonthShare> getmonthsShares(int monthid)
        {
            // Months are 0 to 11. Each result row holds one value and gets a running number as its
            // id.
            if (monthid < 0 || monthid > 11) return null;
            if (allmonths == null) getallmonths();
            List<MonthShare> monthlyshares = new List<MonthShare>();
            for (int i = 0; i < (allmonths.Count); i++)
            {
                monthlyshares.Add(new MonthShare(allmonths[i].name, new float[] { allmonths[i].werte[monthid] }, monthlyshares.Count));
            }
            return monthlyshares;
        }

        /// <summary>
        /// calculates the mean of nth monthly shares
        /// </summary>
        /// <param name="monthid">the nth month (0 = January, 1 = February, ... ,11 = December)</param>
        /// <returns>the calculated mean, -1 if monthid not valid</returns>
        public float getMeanShare(int monthid)
        {
            if (monthid < 0 || monthid > 11) return -1f;
            if (allmonths == null) getallmonths();
            float mean = 0f;
            for (int i = 0; i < allmonths.Count; i++)
            {
                mean += allmonths[i].werte[monthid];
            }
            // If there are no monthly rows, the division is 0/0, and the result is NaN in float
            // arithmetic.
            return mean / allmonths.Count;
        }

        /// <summary>
        /// calculates the mean of all monthly shares of a given share
        /// </summary>
        /// <param name="shareid">the indice of the share (see allmonths)</param>
        /// <returns>the calculated mean, -1 if shareid not valid</returns>
        public float getMeanMonth(int shareid)
        {
            if (allmonths == null) getallmonths();
            if (shareid < 0 || shareid > allmonths.Count - 1) return -1f;
            float mean = 0f;
            for (int i = 0; i < 12; i++)
            {
                mean += allmonths[shareid].werte[i];
            }
            // Always divides by 12, so every werte array must have at least 12 entries.
            return mean / 12;
        }

        /// <summary>
        /// Needs db to be set, which happens only in evaluate(). Calling a month method first
        /// fails. If the database cannot be opened, the months of the last load stay.
        /// </summary>
        private void getallmonths()
        {
            if (!db.open()) return;
            allmonths = db.getMonthlyShares();
            db.close();
        }

        /// <summary>
        /// evaluates all shares
        /// </summary>
        public bool evaluate()
        {
            try
            {
                db = new SharesDatabase();
                if (db.open())
                {
                    List<Share> shares = db.getAllShares();
                    db.close();
                    if (shares == null) return false;
                    evaluation.shares = shares; sharesSet = true;
                }
                else return false;
                // If the database fails to open or the query fails, the old shares and indices
                // stay. The loop still pushes them to the ring and broadcasts them.
                if (sharesSet) computeIndices();
                return true;
            }
            catch (Exception e) 
            { 
                MessageOutput.show(e.Message);
                MessageOutput.writeError(e.ToString());
                return false;
            }
        }

        private double[] multiplus(double[] d1, double[] d2, double weight)
        {
            try
            {
            // A length mismatch returns a single zero value, so the summed history loses its
            // length.
            if (d1.Length != d2.Length) return new double[1];
            else
            {
                double[] dout = new double[d1.Length];
                for (int i = 0; i < d1.Length; i++)
                {
                    dout[i] = d1[i] + (d2[i] * weight);
                }
                return dout;
            }
            }
            catch (Exception e)
            {
                MessageOutput.show(e.Message);
                MessageOutput.writeError(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Computation of the Indices
        /// </summary>
        private void computeIndices()
        {
            try
            {
            List<string> indexnames = new List<string>();
            List<double[]> pastvalues = new List<double[]>();
            List<double> points = new List<double>();
            List<double> unweightedPoints = new List<double>();
            int at = 0;
            for (int i = 0; i < evaluation.shares.Count; i++)
            {
                // Indices come out in the order their first share appears in the share list.
                // getIndice(i) depends on this order.
                at = indexnames.IndexOf(evaluation.shares[i].shareindex);
                if (at != -1)
                {
                    // Example: prices 10 and 20 with weightings 2 and 1 give 10*2 + 20*1 = 40
                    // points and 30 unweighted points.
                    points[at] += evaluation.shares[i].price * evaluation.shares[i].indexweighting;
                    // Adds this share's past30 values, scaled by its weighting, to the index's
                    // running history. If the arrays differ in length, multiplus returns a
                    // one-element zero array, and that replaces the history.
                    pastvalues[at] = multiplus(pastvalues[at], evaluation.shares[i].past30, evaluation.shares[i].indexweighting);
                    unweightedPoints[at] += evaluation.shares[i].price;
                }
                else
                {
                    indexnames.Add(evaluation.shares[i].shareindex);
                    points.Add(evaluation.shares[i].price * evaluation.shares[i].indexweighting);
                    // The first share of an index starts the history with its weighted past30
                    // values, in a new array. For example, weights 0.5 and 0.5 with past values
                    // 100 and 200 give 50 + 100 = 150, like the points.
                    pastvalues.Add(multiplus(new double[evaluation.shares[i].past30.Length], evaluation.shares[i].past30, evaluation.shares[i].indexweighting));
                    unweightedPoints.Add(evaluation.shares[i].price);
                }
            }
            shareCount = evaluation.shares.Count;
            indiceCount = points.Count;
            evaluation.indices = new List<Index>();
            for (int i = 0; i < points.Count; i++)
            {
                Index ind = new Index();
                ind.name = indexnames[i];
                ind.points = points[i];
                ind.past = pastvalues[i];
                ind.unweightedPoints = unweightedPoints[i];
                evaluation.indices.Add(ind);
            }
            }
            catch (Exception e)
            {
                MessageOutput.show(e.Message);
                MessageOutput.writeError(e.ToString());
            }
        }

        /// <summary>
        /// updates the shares every 10 seconds (controls the thread)
        /// </summary>
        public void updatePeriodically()
        {
            // running is read without a lock or volatile. stop() therefore takes effect at the
            // earliest after the current sleep, which can last up to interval milliseconds.
            while (running == true)
            {
                evaluate();
                PushEvalToRing();
                broadcast();//all listeners should be informed about the updated data
                Thread.Sleep(interval);
            }
        }

        /// <summary>
        /// stops the thread (controls the thread)
        /// </summary>
        public void stop()
        {
            running = false;
        }

        public void terminate()
        {
            Application.Exit();
        }

        public void PushEvalToRing()
        {
            // The list is stored by reference. This works only because evaluate() assigns a new
            // list on every load and never edits the old one.
            ringbuffershar.Add(evaluation.shares); //We dont have to clone object because evaluation.shares is replaced in "evaluate()
            // A list longer than four is trimmed right after each add, so at most the last four
            // loads are kept. update() reads only the newest two.
            if (ringbuffershar.Count == 5) ringbuffershar.RemoveAt(0);
        }

        public void update()
        {
            DataTable displaytable = new DataTable();
            displaytable.Columns.Add("name",typeof(string));
            displaytable.Columns.Add("branche",typeof(string));
            displaytable.Columns.Add("kurs",typeof(double));
            displaytable.Columns.Add("Δkurs",typeof(double));
            displaytable.Columns.Add("indexgewicht", typeof(double));
            displaytable.Columns.Add("aktienindex",typeof(string));

            Share shar; double change = 0;

            if(db.open())
            {
                for(int i = 0; i < evaluation.shares.Count ; i++)
                {
                    shar = evaluation.shares[i];
                    // Each share is compared with the share of the same id in the previous load.
                    // A share that is new in this load, or when only one load exists, has change 0.
                    change = 0;
                    if(ringbuffershar.Count>1) foreach(Share alt in ringbuffershar[ringbuffershar.Count-2]) if(alt.id == shar.id) change = shar.price - alt.price;
                    // Only shares whose price moved are written back, by their id.
                    if(change != 0) db.writelastchange(shar.id);
                    displaytable.Rows.Add(shar.name,shar.sector,shar.price,Math.Round(change,2), shar.indexweighting, shar.shareindex);
                }
                dt = displaytable;
                db.close();
            }
            // Reloads the monthly data after every table rebuild, so the month methods stay in
            // step with the last update.
            getallmonths();
        }
    }
}
