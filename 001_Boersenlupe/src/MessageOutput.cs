using System;
using System.IO;
using System.Windows.Forms;

namespace Boersenlupe
{
    static class MessageOutput
    {
        /// <summary>
        /// Zeigt dem Benutzer die Meldung in einer MessageBox
        /// </summary>
        public static void show(string message)
        {
            MessageBox.Show(message, "Börsenlupe");
        }

        /// <summary>
        /// Hängt den Fehlertext an die Fehlerprotokolldatei an
        /// </summary>
        public static void writeError(string error)
        {
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fehler.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + error + Environment.NewLine);
        }
    }
}
