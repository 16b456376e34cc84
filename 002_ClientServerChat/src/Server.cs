using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using System.Collections;

namespace Client_Server_Chat {
    /// <summary>
    /// Diese Klasse stellt den Server dar
    /// </summary>
    public class Server {
        public delegate void state(string message);

        /// <summary>
        /// Dies ist der listener, der alle eingehenden Verbindungen annimmt
        /// </summary>
        private TcpListener listener;

        /// <summary>
        /// Die TcpVerbindung, wird angelegt, wenn der listener eine Verbindung annimmt
        /// </summary>
        private TcpClient client;

        /// <summary>
        /// Ist running false, wird der server zerstört
        /// </summary>
        private bool running;

        /// <summary>
        /// IP Adresse auf der der Server verfügbar gemacht werden soll
        /// </summary>
        private string local;

        /// <summary>
        /// Das delegate ist eine referenz zur Methode, die aufgerufen wird wenn der Status geändert werden soll
        /// </summary>
        public state showstate;

        public struct playerstruct {
            public TcpClient client;
            public clientHandler handler;
            public string name;

            public playerstruct(TcpClient client, clientHandler handler, string name) {
                this.client = client;
                this.handler = handler;
                this.name = name;
            }

        }

        public static Karten Stapel;

        public static SortedList<string, Karten> Spielerhand;

        public static Mutex messageM = new Mutex();

        public static int gewonnene = 0;

        /// <summary>
        /// Dies ist eine Liste, der registrierten Clients, der Anzeigename wird im String der Liste angegeben
        /// Der Typ string ist der Anzeigename für den Client, für die die Nachricht bestimmt ist
        /// </summary>
        public static SortedList<string, playerstruct> clients = new SortedList<string, playerstruct>();

        /// <summary>
        /// Dies ist eine Liste, der Spieler, der Anzeigename wird im String der Liste angegeben
        /// Der Typ string ist der Anzeigename für den Client, für die die Nachricht bestimmt ist
        /// </summary>
        public static SortedList<string, playerstruct> spieler = new SortedList<string, playerstruct>();

        public Server() {
            running = false;
            local = "127.0.0.1";
        }

        public bool gamerunning() {
            if (spieler != null && spieler.Count > 0) return true;
            return false;
        }

        public void broadcastspieler(object message) {
            if (message.GetType() == typeof(string)) {
                for (int i = spieler.Count - 1; i >= 0; i--) {
                    spieler.Values[i].handler.recieveMessage((string)message);
                }
            }
            else if (message.GetType() == typeof(string[])) {
                for (int i = spieler.Count - 1; i >= 0; i--) {
                    // Wer den Chat verlassen hat, sitzt noch im Spiel, seine Verbindung ist aber geschlossen
                    if (!spieler.Values[i].client.Connected) continue;
                    BinaryWriter writer = new BinaryWriter(spieler.Values[i].client.GetStream());
                    for (int j = 0; j < ((string[])message).Length; j++) {
                        writer.Write(((string[])message)[j]);
                    }
                }
            }
        }

        /// <summary>
        /// Eine Nachricht an alle registrierten Clients senden, wird vom clientHandler aufgerufen
        /// </summary>
        /// <param name="message">string: Nachricht</param>
        public void broadcast(object message) {
            
            if (message.GetType() != typeof(string)) return;
            if ((string)message == "") {

            }
            else {
                for (int i = clients.Count - 1; i >= 0; i--) {
                    clients.Values[i].handler.recieveMessage((string)message);
                }
            }
            showstate("Du bist Server: " + clients.Count + " Clienten verbunden!");
        }

        /// <summary>
        /// Stoppen des Servers
        /// </summary>
        public void stop() {
            if (!running) return;
            broadcast(ServerChatMessages.closeNow);
            running = false;
            TcpClient cl = new TcpClient();
            try {
                cl.Connect(IPAddress.Parse("127.0.0.1"), 8000);
            }
            catch (Exception e) {
                showstate(e.Message);
            }
            cl.Close();
            listener.Stop();
        }

        /// <summary>
        /// Starten des Servers
        /// </summary>
        /// <returns>bool: erfolgreiches Starten des Servers</returns>
        public bool start() {
            return start("127.0.0.1");
        }

        /// <summary>
        /// Starten des Servers, inklusive Lauschen nach eingehenden Verbindungen auf Port 8000 des Hosts
        /// </summary>
        /// <returns>bool: false falls der Port besetzt ist oder der Server bereits läuft | true falls Listener-Thread gestartet werden konnte</returns>
        /// <param name="local">string: IPv4 des Servers</param>
        public bool start(string local) {
            if (!running) {
                running = true;
                this.local = local;
                listener = new TcpListener(IPAddress.Parse(local), 8000);
                spieler = new SortedList<string, playerstruct>();
                clients = new SortedList<string, playerstruct>();
                try {
                    listener.Start();
                }
                catch (SocketException e) {
                    running = false;
                    showstate("Status: Port besetzt!");
                    return false;
                }
                Thread handleT = new Thread(new ThreadStart(handle));
                handleT.Start();
                showstate("Status: Server gestartet:"); System.Threading.Thread.Sleep(1000);
                return true;

            }
            else return false;
        }

        /// <summary>
        /// Thread handelt eingehende Verbindungen
        /// </summary>
        public void handle() {
            try {
                while (running) {
                    client = listener.AcceptTcpClient();
                    clientHandler ch = new clientHandler(client);
                    ch.broadcast += new clientHandler.sendMessage(broadcast);
                    ch.broadcastspieler += new clientHandler.sendMessage(broadcastspieler);
                    ch.gamerunning += new clientHandler.gameruni(gamerunning);
                    Thread chT = new Thread(new ThreadStart(ch.handle));
                    chT.Start();
                }
            }
            catch (SocketException e) {
                showstate("Verbindung unerwartet unterbrochen");
            }
        }
    }
}
