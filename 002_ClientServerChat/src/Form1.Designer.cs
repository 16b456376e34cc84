namespace Client_Server_Chat
{
    partial class Form1
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbServer = new System.Windows.Forms.GroupBox();
            this.btnServerStart = new System.Windows.Forms.Button();
            this.btnServerStop = new System.Windows.Forms.Button();
            this.gbVerbindung = new System.Windows.Forms.GroupBox();
            this.lblHost = new System.Windows.Forms.Label();
            this.tbHost = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.btnVerbinden = new System.Windows.Forms.Button();
            this.btnTrennen = new System.Windows.Forms.Button();
            this.tbChat = new System.Windows.Forms.TextBox();
            this.tbNachricht = new System.Windows.Forms.TextBox();
            this.btnSenden = new System.Windows.Forms.Button();
            this.gbSpiel = new System.Windows.Forms.GroupBox();
            this.btnSpielAnfragen = new System.Windows.Forms.Button();
            this.btnAufgeben = new System.Windows.Forms.Button();
            this.lblDran = new System.Windows.Forms.Label();
            this.lblAktKarte = new System.Windows.Forms.Label();
            this.lblSpieler = new System.Windows.Forms.Label();
            this.lbSpieler = new System.Windows.Forms.ListBox();
            this.lblKarten = new System.Windows.Forms.Label();
            this.lbKarten = new System.Windows.Forms.ListBox();
            this.btnLegen = new System.Windows.Forms.Button();
            this.btnZiehen = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.gbServer.SuspendLayout();
            this.gbVerbindung.SuspendLayout();
            this.gbSpiel.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbServer
            // 
            this.gbServer.Controls.Add(this.btnServerStart);
            this.gbServer.Controls.Add(this.btnServerStop);
            this.gbServer.Location = new System.Drawing.Point(12, 12);
            this.gbServer.Name = "gbServer";
            this.gbServer.Size = new System.Drawing.Size(240, 55);
            this.gbServer.Text = "Server";
            // 
            // btnServerStart
            // 
            this.btnServerStart.Location = new System.Drawing.Point(10, 20);
            this.btnServerStart.Name = "btnServerStart";
            this.btnServerStart.Size = new System.Drawing.Size(105, 25);
            this.btnServerStart.TabIndex = 0;
            this.btnServerStart.Text = "Server starten";
            this.btnServerStart.UseVisualStyleBackColor = true;
            this.btnServerStart.Click += new System.EventHandler(this.btnServerStart_Click);
            // 
            // btnServerStop
            // 
            this.btnServerStop.Enabled = false;
            this.btnServerStop.Location = new System.Drawing.Point(125, 20);
            this.btnServerStop.Name = "btnServerStop";
            this.btnServerStop.Size = new System.Drawing.Size(105, 25);
            this.btnServerStop.TabIndex = 1;
            this.btnServerStop.Text = "Server stoppen";
            this.btnServerStop.UseVisualStyleBackColor = true;
            this.btnServerStop.Click += new System.EventHandler(this.btnServerStop_Click);
            // 
            // gbVerbindung
            // 
            this.gbVerbindung.Controls.Add(this.lblHost);
            this.gbVerbindung.Controls.Add(this.tbHost);
            this.gbVerbindung.Controls.Add(this.lblName);
            this.gbVerbindung.Controls.Add(this.tbName);
            this.gbVerbindung.Controls.Add(this.btnVerbinden);
            this.gbVerbindung.Controls.Add(this.btnTrennen);
            this.gbVerbindung.Location = new System.Drawing.Point(260, 12);
            this.gbVerbindung.Name = "gbVerbindung";
            this.gbVerbindung.Size = new System.Drawing.Size(488, 55);
            this.gbVerbindung.Text = "Verbindung";
            // 
            // lblHost
            // 
            this.lblHost.Location = new System.Drawing.Point(10, 24);
            this.lblHost.Name = "lblHost";
            this.lblHost.Size = new System.Drawing.Size(38, 20);
            this.lblHost.Text = "Host:";
            // 
            // tbHost
            // 
            this.tbHost.Location = new System.Drawing.Point(50, 20);
            this.tbHost.Name = "tbHost";
            this.tbHost.Size = new System.Drawing.Size(110, 20);
            this.tbHost.TabIndex = 2;
            this.tbHost.Text = "127.0.0.1";
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(170, 24);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(42, 20);
            this.lblName.Text = "Name:";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(215, 20);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(100, 20);
            this.tbName.TabIndex = 3;
            // 
            // btnVerbinden
            // 
            this.btnVerbinden.Location = new System.Drawing.Point(325, 18);
            this.btnVerbinden.Name = "btnVerbinden";
            this.btnVerbinden.Size = new System.Drawing.Size(75, 25);
            this.btnVerbinden.TabIndex = 4;
            this.btnVerbinden.Text = "Verbinden";
            this.btnVerbinden.UseVisualStyleBackColor = true;
            this.btnVerbinden.Click += new System.EventHandler(this.btnVerbinden_Click);
            // 
            // btnTrennen
            // 
            this.btnTrennen.Location = new System.Drawing.Point(405, 18);
            this.btnTrennen.Name = "btnTrennen";
            this.btnTrennen.Size = new System.Drawing.Size(75, 25);
            this.btnTrennen.TabIndex = 5;
            this.btnTrennen.Text = "Trennen";
            this.btnTrennen.UseVisualStyleBackColor = true;
            this.btnTrennen.Click += new System.EventHandler(this.btnTrennen_Click);
            // 
            // tbChat
            // 
            this.tbChat.Multiline = true;
            this.tbChat.ReadOnly = true;
            this.tbChat.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbChat.Location = new System.Drawing.Point(12, 75);
            this.tbChat.Name = "tbChat";
            this.tbChat.Size = new System.Drawing.Size(360, 360);
            this.tbChat.TabIndex = 6;
            // 
            // tbNachricht
            // 
            this.tbNachricht.Location = new System.Drawing.Point(12, 445);
            this.tbNachricht.Name = "tbNachricht";
            this.tbNachricht.Size = new System.Drawing.Size(280, 20);
            this.tbNachricht.TabIndex = 7;
            // 
            // btnSenden
            // 
            this.btnSenden.Location = new System.Drawing.Point(297, 443);
            this.btnSenden.Name = "btnSenden";
            this.btnSenden.Size = new System.Drawing.Size(75, 25);
            this.btnSenden.TabIndex = 8;
            this.btnSenden.Text = "Senden";
            this.btnSenden.UseVisualStyleBackColor = true;
            this.btnSenden.Click += new System.EventHandler(this.btnSenden_Click);
            // 
            // gbSpiel
            // 
            this.gbSpiel.Controls.Add(this.btnSpielAnfragen);
            this.gbSpiel.Controls.Add(this.btnAufgeben);
            this.gbSpiel.Controls.Add(this.lblDran);
            this.gbSpiel.Controls.Add(this.lblAktKarte);
            this.gbSpiel.Controls.Add(this.lblSpieler);
            this.gbSpiel.Controls.Add(this.lbSpieler);
            this.gbSpiel.Controls.Add(this.lblKarten);
            this.gbSpiel.Controls.Add(this.lbKarten);
            this.gbSpiel.Controls.Add(this.btnLegen);
            this.gbSpiel.Controls.Add(this.btnZiehen);
            this.gbSpiel.Location = new System.Drawing.Point(385, 75);
            this.gbSpiel.Name = "gbSpiel";
            this.gbSpiel.Size = new System.Drawing.Size(363, 395);
            this.gbSpiel.Text = "MauMau";
            // 
            // btnSpielAnfragen
            // 
            this.btnSpielAnfragen.Location = new System.Drawing.Point(10, 20);
            this.btnSpielAnfragen.Name = "btnSpielAnfragen";
            this.btnSpielAnfragen.Size = new System.Drawing.Size(120, 25);
            this.btnSpielAnfragen.TabIndex = 9;
            this.btnSpielAnfragen.Text = "Spiel anfragen";
            this.btnSpielAnfragen.UseVisualStyleBackColor = true;
            this.btnSpielAnfragen.Click += new System.EventHandler(this.btnSpielAnfragen_Click);
            // 
            // btnAufgeben
            // 
            this.btnAufgeben.Location = new System.Drawing.Point(140, 20);
            this.btnAufgeben.Name = "btnAufgeben";
            this.btnAufgeben.Size = new System.Drawing.Size(100, 25);
            this.btnAufgeben.TabIndex = 10;
            this.btnAufgeben.Text = "Aufgeben";
            this.btnAufgeben.UseVisualStyleBackColor = true;
            this.btnAufgeben.Click += new System.EventHandler(this.btnAufgeben_Click);
            // 
            // lblDran
            // 
            this.lblDran.Location = new System.Drawing.Point(10, 55);
            this.lblDran.Name = "lblDran";
            this.lblDran.Size = new System.Drawing.Size(340, 20);
            this.lblDran.Text = "Kein Spiel";
            // 
            // lblAktKarte
            // 
            this.lblAktKarte.Location = new System.Drawing.Point(10, 75);
            this.lblAktKarte.Name = "lblAktKarte";
            this.lblAktKarte.Size = new System.Drawing.Size(340, 20);
            this.lblAktKarte.Text = "Aufgedeckt: -";
            // 
            // lblSpieler
            // 
            this.lblSpieler.Location = new System.Drawing.Point(10, 100);
            this.lblSpieler.Name = "lblSpieler";
            this.lblSpieler.Size = new System.Drawing.Size(340, 18);
            this.lblSpieler.Text = "Spieler:";
            // 
            // lbSpieler
            // 
            this.lbSpieler.Location = new System.Drawing.Point(10, 118);
            this.lbSpieler.Name = "lbSpieler";
            this.lbSpieler.Size = new System.Drawing.Size(340, 80);
            this.lbSpieler.TabIndex = 11;
            // 
            // lblKarten
            // 
            this.lblKarten.Location = new System.Drawing.Point(10, 205);
            this.lblKarten.Name = "lblKarten";
            this.lblKarten.Size = new System.Drawing.Size(340, 18);
            this.lblKarten.Text = "Deine Karten:";
            // 
            // lbKarten
            // 
            this.lbKarten.Location = new System.Drawing.Point(10, 223);
            this.lbKarten.Name = "lbKarten";
            this.lbKarten.Size = new System.Drawing.Size(340, 120);
            this.lbKarten.TabIndex = 12;
            // 
            // btnLegen
            // 
            this.btnLegen.Location = new System.Drawing.Point(10, 350);
            this.btnLegen.Name = "btnLegen";
            this.btnLegen.Size = new System.Drawing.Size(120, 25);
            this.btnLegen.TabIndex = 13;
            this.btnLegen.Text = "Karte legen";
            this.btnLegen.UseVisualStyleBackColor = true;
            this.btnLegen.Click += new System.EventHandler(this.btnLegen_Click);
            // 
            // btnZiehen
            // 
            this.btnZiehen.Location = new System.Drawing.Point(140, 350);
            this.btnZiehen.Name = "btnZiehen";
            this.btnZiehen.Size = new System.Drawing.Size(120, 25);
            this.btnZiehen.TabIndex = 14;
            this.btnZiehen.Text = "Karte ziehen";
            this.btnZiehen.UseVisualStyleBackColor = true;
            this.btnZiehen.Click += new System.EventHandler(this.btnZiehen_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 480);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(736, 20);
            this.lblStatus.Text = "Status: nicht verbunden";
            // 
            // Form1
            // 
            this.AcceptButton = this.btnSenden;
            this.ClientSize = new System.Drawing.Size(760, 510);
            this.Controls.Add(this.gbServer);
            this.Controls.Add(this.gbVerbindung);
            this.Controls.Add(this.tbChat);
            this.Controls.Add(this.tbNachricht);
            this.Controls.Add(this.btnSenden);
            this.Controls.Add(this.gbSpiel);
            this.Controls.Add(this.lblStatus);
            this.Name = "Form1";
            this.Text = "Client-Server-Chat";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.gbServer.ResumeLayout(false);
            this.gbServer.PerformLayout();
            this.gbVerbindung.ResumeLayout(false);
            this.gbVerbindung.PerformLayout();
            this.gbSpiel.ResumeLayout(false);
            this.gbSpiel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbServer;
        private System.Windows.Forms.Button btnServerStart;
        private System.Windows.Forms.Button btnServerStop;
        private System.Windows.Forms.GroupBox gbVerbindung;
        private System.Windows.Forms.Label lblHost;
        private System.Windows.Forms.TextBox tbHost;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Button btnVerbinden;
        private System.Windows.Forms.Button btnTrennen;
        private System.Windows.Forms.TextBox tbChat;
        private System.Windows.Forms.TextBox tbNachricht;
        private System.Windows.Forms.Button btnSenden;
        private System.Windows.Forms.GroupBox gbSpiel;
        private System.Windows.Forms.Button btnSpielAnfragen;
        private System.Windows.Forms.Button btnAufgeben;
        private System.Windows.Forms.Label lblDran;
        private System.Windows.Forms.Label lblAktKarte;
        private System.Windows.Forms.Label lblSpieler;
        private System.Windows.Forms.ListBox lbSpieler;
        private System.Windows.Forms.Label lblKarten;
        private System.Windows.Forms.ListBox lbKarten;
        private System.Windows.Forms.Button btnLegen;
        private System.Windows.Forms.Button btnZiehen;
        private System.Windows.Forms.Label lblStatus;
    }
}
