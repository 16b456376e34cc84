/*
 * Creates the server, the main form and the client, then connects them through events so that the
 * form drives both: the form's start, stop, send and card-game actions call into the client or
 * server, while the client and server report state, messages, player lists and card lists back to
 * the form's display methods. All wiring is done before Application.Run hands control to the form.
 */
using System;
using System.Windows.Forms;

namespace Client_Server_Chat
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // This must run before the form on the next lines is created, because the call throws
            // once a window exists.
            Application.SetCompatibleTextRenderingDefault(false);

            Server server = new Server();
            Form1 GUI = new Form1();

            GUI.startServer += new Form1.start(server.start);
            GUI.stopServer += new Form1.stop(server.stop);
            server.showstate += new Server.state(GUI.showState);

            Client client = new Client();

            GUI.send += new Form1.dSend(client.send);
            client.received += new Client.dReceive(GUI.showMessage);
            client.showstate += new Client.state(GUI.showState);
            client.confirm += new Client.conf(GUI.conf);
            client.confirmdisable += new Client.confdis(GUI.confdis);
            client.initview += new Client.initvi(GUI.initview);
            client.spielerliste += new Client.spielerlist(GUI.spielerliste);
            client.kartenliste += new Client.kartenlist(GUI.kartenliste);
            client.playerdran += new Client.confdis(GUI.playerdran);

            GUI.legekarte += new Form1.legekart(client.legekarte);
            GUI.aufgeben += new Form1.rgame(client.aufgeben);
            GUI.responsegame += new Form1.resgame(client.responsegame);
            GUI.startClient += new Form1.cstart(client.start);
            GUI.stopClient += new Form1.cstop(client.stop);
            GUI.requestgame += new Form1.rgame(client.requestgame);
            GUI.ziehekarte += new Form1.rgame(client.ziehekarte);

            // Run shows the form and blocks in its message loop until the window closes, so every
            // subscription must already be in place.
            Application.Run(GUI);
        }
    }
}
