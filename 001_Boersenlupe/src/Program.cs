using System;
using System.Threading;
using System.Windows.Forms;

namespace Boersenlupe
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ShareEvaluation evaluation = new ShareEvaluation();
            Form1 GUI = new Form1();
            GUI.auswertung = evaluation;

            // Das Fenster ist Listener der Auswertung: nach jedem Laden wird es benachrichtigt
            evaluation.listeners += new AbstractShareEvaluation.listener(GUI.neueDaten);

            // Der Aktualisierungs-Thread startet erst, wenn das Fenster angezeigt wird
            Thread updateT = new Thread(new ThreadStart(evaluation.updatePeriodically));
            updateT.IsBackground = true;
            GUI.Shown += delegate { updateT.Start(); };
            GUI.FormClosed += delegate { evaluation.stop(); evaluation.terminate(); };

            Application.Run(GUI);
        }
    }
}
