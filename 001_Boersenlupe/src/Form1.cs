/*
 * Shows the data of a ShareEvaluation on three tabs and keeps it current. The update thread calls
 * neueDaten, which runs aktualisieren on the UI thread. aktualisieren updates the evaluation,
 * rebinds the grid, rebuilds the index list and refreshes the month tab, restoring earlier
 * selections where it can. The selection handlers then fill the detail lists from auswertung,
 * which must be assigned before any of this runs.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Boersenlupe
{
    public partial class Form1 : Form
    {
        public ShareEvaluation auswertung;

        /// <summary>
        /// The combo box position 0 to 11 is passed as the month number to getmonthsShares and
        /// getMeanShare, and also picks the label text.
        /// </summary>
        private static readonly string[] Monate = { "Januar", "Februar", "März", "April", "Mai", "Juni", "Juli", "August", "September", "Oktober", "November", "Dezember" };

        public Form1()
        {
            InitializeComponent();
            cbMonat.Items.AddRange(Monate);
        }

        /// <summary>
        /// Listener der Auswertung, wird vom Aktualisierungs-Thread aufgerufen
        /// </summary>
        public void neueDaten()
        {
            // Invoke blocks the calling thread until aktualisieren has finished on the UI thread.
            Invoke(new MethodInvoker(aktualisieren));
        }

        /// <summary>
        /// Baut die Tabelle neu auf und zeigt die neuen Werte an (im UI-Thread)
        /// </summary>
        private void aktualisieren()
        {
            // The selection is saved before the data source is replaced, because rebinding resets
            // the current row.
            string gewaehlt = dgvAktien.CurrentRow == null ? null : dgvAktien.CurrentRow.Cells["name"].Value.ToString();
            int index = lbIndizes.SelectedIndex;

            auswertung.update();
            dgvAktien.DataSource = auswertung.dt;
            foreach (DataGridViewRow row in dgvAktien.Rows)
            {
                // Rows are matched by name, not position, so a share moved from row 2 to row 5
                // stays selected; setting CurrentCell raises SelectionChanged, which refreshes the
                // 30-day list.
                if (row.Cells["name"].Value.ToString() == gewaehlt) dgvAktien.CurrentCell = row.Cells[0];
            }

            lbIndizes.Items.Clear();
            for (int i = 0; i < auswertung.indiceCount; i++)
            {
                Index ind = auswertung.getIndice(i);
                lbIndizes.Items.Add(ind.name + ": " + zahl(ind.points) + " Punkte (ungewichtet " + zahl(ind.unweightedPoints) + ")");
            }
            // If nothing was selected, the saved value is -1, which passes this check and leaves
            // the list unselected.
            if (index < lbIndizes.Items.Count) lbIndizes.SelectedIndex = index;

            // The month tab is refreshed by calling its handler directly; the handler returns
            // early while no month is chosen.
            cbMonat_SelectedIndexChanged(null, null);
            lblStatus.Text = "Letzte Aktualisierung: " + DateTime.Now.ToString("HH:mm:ss") + ", " + auswertung.shareCount + " Aktien";
        }

        private static string zahl(double wert)
        {
            // Formats with two decimals and the current culture's separator, so 1234.5 becomes
            // 1234,50 under a German culture.
            return wert.ToString("0.00", CultureInfo.CurrentCulture);
        }

        private static void zeigeVerlauf(ListBox liste, double[] werte)
        {
            liste.Items.Clear();
            // Array element 0 is shown as day 1.
            for (int i = 0; i < werte.Length; i++) liste.Items.Add("Tag " + (i + 1) + ": " + zahl(werte[i]));
        }

        private void dgvAktien_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvAktien.CurrentRow == null) return;
            // The share is looked up by the text in the grid's name column.
            Share shar = auswertung.getShareByName(dgvAktien.CurrentRow.Cells["name"].Value.ToString());
            if (shar == null) return;
            lblVerlauf.Text = "Verlauf 30 Tage: " + shar.name;
            zeigeVerlauf(lbVerlauf, shar.past30);
        }

        private void lbIndizes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the list in aktualisieren drops the selection to -1, which raises this
            // handler.
            if (lbIndizes.SelectedIndex < 0) return;
            zeigeVerlauf(lbIndexVerlauf, auswertung.getIndice(lbIndizes.SelectedIndex).past);
            lbIndexAktien.Items.Clear();
            // The list position serves as the index number, which works because aktualisieren adds
            // indices in getIndice order.
            foreach (Share shar in auswertung.getSharesByIIndex(lbIndizes.SelectedIndex))
            {
                lbIndexAktien.Items.Add(shar.name + ": " + zahl(shar.price) + " (Gewicht " + zahl(shar.indexweighting) + ")");
            }
        }

        private void cbMonat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // dt is null until the first update, so choosing a month earlier does nothing.
            if (cbMonat.SelectedIndex < 0 || auswertung.dt == null) return;
            int gewaehlt = lbMonatswerte.SelectedIndex;
            lbMonatswerte.Items.Clear();
            foreach (MonthShare ms in auswertung.getmonthsShares(cbMonat.SelectedIndex))
            {
                lbMonatswerte.Items.Add(ms.name + ": " + zahl(ms.werte[0]));
            }
            lblMittelwert.Text = "Mittelwert " + Monate[cbMonat.SelectedIndex] + ": " + zahl(auswertung.getMeanShare(cbMonat.SelectedIndex));
            if (gewaehlt < lbMonatswerte.Items.Count) lbMonatswerte.SelectedIndex = gewaehlt;
        }

        private void lbMonatswerte_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbMonatswerte.SelectedIndex < 0) return;
            // The same list position indexes the month list and is passed to getMeanMonth, so both
            // must keep the same share order.
            lblJahresmittel.Text = "Jahresmittel " + auswertung.getmonthsShares(cbMonat.SelectedIndex)[lbMonatswerte.SelectedIndex].name + ": " + zahl(auswertung.getMeanMonth(lbMonatswerte.SelectedIndex));
        }
    }
}
