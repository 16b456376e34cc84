/*
 * A window that drives a chat server, a chat client and a MauMau card game only through public
 * delegate fields, which outside code assigns. Buttons call these hooks, and the public show and
 * list methods are the way back from network threads. Those methods route their UI work through
 * imGuiThread, so calls from server or client threads are queued onto the window thread. The
 * sitzfolge field marks a running game: spielerliste sets it and spielZuruecksetzen clears it.
 * While it is null, kartenliste drops updates and playerdran keeps the turn buttons off.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Client_Server_Chat {
    /// <summary>
    /// Hauptfenster: Server, Chat und MauMau
    /// </summary>
    public partial class Form1 : Form {
        /// <summary>
        /// Signatures of the hooks below; only start and cstart report success as a bool, the
        /// others return nothing.
        /// </summary>
        public delegate bool start();
        public delegate void stop();
        public delegate void dSend(string message);
        public delegate void legekart(int id);
        public delegate void rgame();
        public delegate void resgame(bool conf);
        public delegate bool cstart(string host, string name);
        public delegate void cstop();

        /// <summary>
        /// Hooks into the server, client and game logic; invoking one that was never assigned
        /// throws NullReferenceException, so each must be set before its button or the close event
        /// can fire.
        /// </summary>
        public start startServer;
        public stop stopServer;
        public dSend send;
        public legekart legekarte;
        public rgame aufgeben;
        public resgame responsegame;
        public cstart startClient;
        public cstop stopClient;
        public rgame requestgame;
        public rgame ziehekarte;

        /// <summary>
        /// Sitzfolge der Spieler, null wenn kein Spiel läuft
        /// </summary>
        private string[] sitzfolge;

        public Form1() {
            InitializeComponent();
            initview();
        }

        /// <summary>
        /// Server- und Client-Thread rufen die Anzeige auf, ausgeführt wird sie im Thread des Fensters
        /// </summary>
        private void imGuiThread(MethodInvoker methode) {
            // Once the window handle exists, BeginInvoke queues the work on the window thread and
            // returns at once; before that, as when initview runs from the constructor, the work
            // runs directly on the calling thread.
            if (IsHandleCreated && !IsDisposed) BeginInvoke(methode);
            else methode();
        }

        public void showState(string message) {
            imGuiThread(delegate { lblStatus.Text = message; });
        }

        public void showMessage(string message) {
            imGuiThread(delegate { tbChat.AppendText(message); });
        }

        public void conf(string message) {
            imGuiThread(delegate {
                // The message box blocks the window thread until it is answered; Yes is passed on
                // as true and any other answer as false.
                responsegame(MessageBox.Show(message, "MauMau", MessageBoxButtons.YesNo) == DialogResult.Yes);
            });
        }

        public void confdis() {
            imGuiThread(spielZuruecksetzen);
        }

        /// <summary>
        /// Fenster in den Zustand "nicht verbunden" zurücksetzen
        /// </summary>
        public void initview() {
            imGuiThread(delegate {
                tbHost.Enabled = tbName.Enabled = btnVerbinden.Enabled = true;
                btnTrennen.Enabled = btnSenden.Enabled = false;
                spielZuruecksetzen();
            });
        }

        public void spielerliste(string[] Spieler) {
            imGuiThread(delegate {
                // A null list means the game ended, so the view falls back to the no-game state.
                if (Spieler == null) {
                    spielZuruecksetzen();
                    return;
                }
                sitzfolge = Spieler;
                lbSpieler.Items.Clear();
                lbSpieler.Items.AddRange(Spieler);
                // While a game runs, no new one can be requested, only given up.
                btnSpielAnfragen.Enabled = false;
                btnAufgeben.Enabled = true;
            });
        }

        public void kartenliste(string[] karten, string[] fremdkartenanz, string aktkart, string aktplayer) {
            imGuiThread(delegate {
                // Card updates that arrive without a seat order are dropped.
                if (sitzfolge == null) return;
                lbKarten.Items.Clear();
                // Empty card strings are skipped, so list indexes count only real cards.
                foreach (string karte in karten) if (karte != "") lbKarten.Items.Add(karte);
                lbSpieler.Items.Clear();
                // The loop stops at the shorter array; for example, seats {X, Y}, counts {5, 4}
                // and current player Y give "   X: 5 Karten" and "> Y: 4 Karten".
                for (int i = 0; i < sitzfolge.Length && i < fremdkartenanz.Length; i++) {
                    lbSpieler.Items.Add((sitzfolge[i] == aktplayer ? "> " : "   ") + sitzfolge[i] + ": " + fremdkartenanz[i] + " Karten");
                }
                lblAktKarte.Text = "Aufgedeckt: " + aktkart;
                lblDran.Text = aktplayer == tbName.Text ? "Du bist dran!" : "Am Zug: " + aktplayer;
                // The turn buttons open only when the current player equals the name typed in
                // tbName.
                zugFreigeben(aktplayer == tbName.Text);
            });
        }

        public void playerdran() {
            imGuiThread(delegate { zugFreigeben(sitzfolge != null); });
        }

        private void zugFreigeben(bool dran) {
            btnLegen.Enabled = btnZiehen.Enabled = dran;
        }

        private void spielZuruecksetzen() {
            sitzfolge = null;
            lbKarten.Items.Clear();
            lbSpieler.Items.Clear();
            lblAktKarte.Text = "Aufgedeckt: -";
            lblDran.Text = "Kein Spiel";
            zugFreigeben(false);
            btnAufgeben.Enabled = false;
            // Requesting a game stays possible only while connected, which the state of btnTrennen
            // reflects.
            btnSpielAnfragen.Enabled = btnTrennen.Enabled;
        }

        private void btnServerStart_Click(object sender, EventArgs e) {
            // Button states change only when the server reports a successful start.
            if (startServer()) {
                btnServerStart.Enabled = false;
                btnServerStop.Enabled = true;
            }
        }

        private void btnServerStop_Click(object sender, EventArgs e) {
            stopServer();
            btnServerStart.Enabled = true;
            btnServerStop.Enabled = false;
            lblStatus.Text = "Status: Server gestoppt";
        }

        private void btnVerbinden_Click(object sender, EventArgs e) {
            // The text is read here on the window thread because the worker thread must not touch
            // controls.
            string host = tbHost.Text, name = tbName.Text;
            tbHost.Enabled = tbName.Enabled = btnVerbinden.Enabled = false;
            btnTrennen.Enabled = btnSenden.Enabled = btnSpielAnfragen.Enabled = true;
            // start läuft, bis die Verbindung endet
            Thread clientT = new Thread(delegate () {
                startClient(host, name);
                // Once startClient returns, the window goes back to the unconnected view; initview
                // marshals this onto the window thread.
                initview();
            });
            // A background thread does not keep the process alive after the window closes.
            clientT.IsBackground = true;
            clientT.Start();
        }

        private void btnTrennen_Click(object sender, EventArgs e) {
            stopClient();
        }

        private void btnSenden_Click(object sender, EventArgs e) {
            if (tbNachricht.Text == "") return;
            // Sent as the name, a colon and the text plus CRLF; for example, name X and text hi
            // become "X: hi\r\n".
            send(tbName.Text + ": " + tbNachricht.Text + "\r\n");
            tbNachricht.Text = "";
        }

        private void btnSpielAnfragen_Click(object sender, EventArgs e) {
            requestgame();
        }

        private void btnLegen_Click(object sender, EventArgs e) {
            // Nothing is sent while no card is selected.
            if (lbKarten.SelectedIndex < 0) return;
            // The turn buttons close before sending so that a second click cannot send a second
            // move; kartenliste or playerdran opens them again.
            zugFreigeben(false);
            legekarte(lbKarten.SelectedIndex);
        }

        private void btnZiehen_Click(object sender, EventArgs e) {
            zugFreigeben(false);
            ziehekarte();
        }

        private void btnAufgeben_Click(object sender, EventArgs e) {
            aufgeben();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e) {
            // Both hooks are called on close, whether or not anything is running.
            stopClient();
            stopServer();
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e) {
            // Die Threads des Servers warten sonst weiter auf Clients, die noch verbunden sind
            Environment.Exit(0);
        }
    }
}
