namespace Boersenlupe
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
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpAktien = new System.Windows.Forms.TabPage();
            this.dgvAktien = new System.Windows.Forms.DataGridView();
            this.lblVerlauf = new System.Windows.Forms.Label();
            this.lbVerlauf = new System.Windows.Forms.ListBox();
            this.tpIndizes = new System.Windows.Forms.TabPage();
            this.lbIndizes = new System.Windows.Forms.ListBox();
            this.lblIndexAktien = new System.Windows.Forms.Label();
            this.lbIndexAktien = new System.Windows.Forms.ListBox();
            this.lblIndexVerlauf = new System.Windows.Forms.Label();
            this.lbIndexVerlauf = new System.Windows.Forms.ListBox();
            this.tpMonate = new System.Windows.Forms.TabPage();
            this.cbMonat = new System.Windows.Forms.ComboBox();
            this.lbMonatswerte = new System.Windows.Forms.ListBox();
            this.lblMittelwert = new System.Windows.Forms.Label();
            this.lblJahresmittel = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.tpAktien.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAktien)).BeginInit();
            this.tpIndizes.SuspendLayout();
            this.tpMonate.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpAktien);
            this.tabControl.Controls.Add(this.tpIndizes);
            this.tabControl.Controls.Add(this.tpMonate);
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(860, 500);
            this.tabControl.TabIndex = 0;
            // 
            // tpAktien
            // 
            this.tpAktien.Controls.Add(this.dgvAktien);
            this.tpAktien.Controls.Add(this.lblVerlauf);
            this.tpAktien.Controls.Add(this.lbVerlauf);
            this.tpAktien.Name = "tpAktien";
            this.tpAktien.Text = "Aktien";
            // 
            // dgvAktien
            // 
            this.dgvAktien.AllowUserToAddRows = false;
            this.dgvAktien.AllowUserToDeleteRows = false;
            this.dgvAktien.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAktien.Location = new System.Drawing.Point(6, 6);
            this.dgvAktien.MultiSelect = false;
            this.dgvAktien.Name = "dgvAktien";
            this.dgvAktien.ReadOnly = true;
            this.dgvAktien.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAktien.Size = new System.Drawing.Size(620, 460);
            this.dgvAktien.TabIndex = 0;
            this.dgvAktien.SelectionChanged += new System.EventHandler(this.dgvAktien_SelectionChanged);
            // 
            // lblVerlauf
            // 
            this.lblVerlauf.Location = new System.Drawing.Point(634, 6);
            this.lblVerlauf.Name = "lblVerlauf";
            this.lblVerlauf.Size = new System.Drawing.Size(210, 20);
            this.lblVerlauf.Text = "Verlauf 30 Tage";
            // 
            // lbVerlauf
            // 
            this.lbVerlauf.Location = new System.Drawing.Point(634, 30);
            this.lbVerlauf.Name = "lbVerlauf";
            this.lbVerlauf.Size = new System.Drawing.Size(210, 436);
            this.lbVerlauf.TabIndex = 1;
            // 
            // tpIndizes
            // 
            this.tpIndizes.Controls.Add(this.lbIndizes);
            this.tpIndizes.Controls.Add(this.lblIndexAktien);
            this.tpIndizes.Controls.Add(this.lbIndexAktien);
            this.tpIndizes.Controls.Add(this.lblIndexVerlauf);
            this.tpIndizes.Controls.Add(this.lbIndexVerlauf);
            this.tpIndizes.Name = "tpIndizes";
            this.tpIndizes.Text = "Indizes";
            // 
            // lbIndizes
            // 
            this.lbIndizes.Location = new System.Drawing.Point(6, 6);
            this.lbIndizes.Name = "lbIndizes";
            this.lbIndizes.Size = new System.Drawing.Size(400, 160);
            this.lbIndizes.TabIndex = 0;
            this.lbIndizes.SelectedIndexChanged += new System.EventHandler(this.lbIndizes_SelectedIndexChanged);
            // 
            // lblIndexAktien
            // 
            this.lblIndexAktien.Location = new System.Drawing.Point(6, 180);
            this.lblIndexAktien.Name = "lblIndexAktien";
            this.lblIndexAktien.Size = new System.Drawing.Size(400, 20);
            this.lblIndexAktien.Text = "Aktien des Index";
            // 
            // lbIndexAktien
            // 
            this.lbIndexAktien.Location = new System.Drawing.Point(6, 204);
            this.lbIndexAktien.Name = "lbIndexAktien";
            this.lbIndexAktien.Size = new System.Drawing.Size(400, 260);
            this.lbIndexAktien.TabIndex = 1;
            // 
            // lblIndexVerlauf
            // 
            this.lblIndexVerlauf.Location = new System.Drawing.Point(420, 6);
            this.lblIndexVerlauf.Name = "lblIndexVerlauf";
            this.lblIndexVerlauf.Size = new System.Drawing.Size(300, 20);
            this.lblIndexVerlauf.Text = "Verlauf 30 Tage (gewichtet)";
            // 
            // lbIndexVerlauf
            // 
            this.lbIndexVerlauf.Location = new System.Drawing.Point(420, 30);
            this.lbIndexVerlauf.Name = "lbIndexVerlauf";
            this.lbIndexVerlauf.Size = new System.Drawing.Size(300, 434);
            this.lbIndexVerlauf.TabIndex = 2;
            // 
            // tpMonate
            // 
            this.tpMonate.Controls.Add(this.cbMonat);
            this.tpMonate.Controls.Add(this.lbMonatswerte);
            this.tpMonate.Controls.Add(this.lblMittelwert);
            this.tpMonate.Controls.Add(this.lblJahresmittel);
            this.tpMonate.Name = "tpMonate";
            this.tpMonate.Text = "Monatswerte";
            // 
            // cbMonat
            // 
            this.cbMonat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMonat.Location = new System.Drawing.Point(6, 6);
            this.cbMonat.Name = "cbMonat";
            this.cbMonat.Size = new System.Drawing.Size(200, 21);
            this.cbMonat.TabIndex = 0;
            this.cbMonat.SelectedIndexChanged += new System.EventHandler(this.cbMonat_SelectedIndexChanged);
            // 
            // lbMonatswerte
            // 
            this.lbMonatswerte.Location = new System.Drawing.Point(6, 36);
            this.lbMonatswerte.Name = "lbMonatswerte";
            this.lbMonatswerte.Size = new System.Drawing.Size(400, 420);
            this.lbMonatswerte.TabIndex = 1;
            this.lbMonatswerte.SelectedIndexChanged += new System.EventHandler(this.lbMonatswerte_SelectedIndexChanged);
            // 
            // lblMittelwert
            // 
            this.lblMittelwert.Location = new System.Drawing.Point(420, 36);
            this.lblMittelwert.Name = "lblMittelwert";
            this.lblMittelwert.Size = new System.Drawing.Size(400, 20);
            this.lblMittelwert.Text = "Mittelwert: Monat wählen";
            // 
            // lblJahresmittel
            // 
            this.lblJahresmittel.Location = new System.Drawing.Point(420, 66);
            this.lblJahresmittel.Name = "lblJahresmittel";
            this.lblJahresmittel.Size = new System.Drawing.Size(400, 20);
            this.lblJahresmittel.Text = "Jahresmittel: Aktie wählen";
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 520);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(860, 20);
            this.lblStatus.Text = "Lade Daten...";
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(884, 546);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.lblStatus);
            this.Name = "Form1";
            this.Text = "Börsenlupe";
            this.tabControl.ResumeLayout(false);
            this.tpAktien.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAktien)).EndInit();
            this.tpIndizes.ResumeLayout(false);
            this.tpMonate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpAktien;
        private System.Windows.Forms.DataGridView dgvAktien;
        private System.Windows.Forms.Label lblVerlauf;
        private System.Windows.Forms.ListBox lbVerlauf;
        private System.Windows.Forms.TabPage tpIndizes;
        private System.Windows.Forms.ListBox lbIndizes;
        private System.Windows.Forms.Label lblIndexAktien;
        private System.Windows.Forms.ListBox lbIndexAktien;
        private System.Windows.Forms.Label lblIndexVerlauf;
        private System.Windows.Forms.ListBox lbIndexVerlauf;
        private System.Windows.Forms.TabPage tpMonate;
        private System.Windows.Forms.ComboBox cbMonat;
        private System.Windows.Forms.ListBox lbMonatswerte;
        private System.Windows.Forms.Label lblMittelwert;
        private System.Windows.Forms.Label lblJahresmittel;
        private System.Windows.Forms.Label lblStatus;
    }
}
