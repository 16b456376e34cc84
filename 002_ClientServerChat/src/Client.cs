/*
 * Connects to a chat server on port 8000, announces the client name, and then polls the server
 * until the session ends. start runs on the caller's thread and blocks for the whole session. Each
 * pass of its loop does four things in order: it reads one string from the server, splits it at
 * character 20, dispatches each piece to the UI delegates, and then writes out what other threads
 * have queued. Other threads queue work through send and sendcom, which fill the messages and
 * commands queues under messageM, and the loop empties both under the same mutex. The delegates
 * must be assigned before start is called, because the loop invokes them directly.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using System.Collections.Generic;

namespace Client_Server_Chat {
    /// <summary>
    /// Diese Klasse stellt den Client dar
    /// </summary>
    public class Client {
        /// <summary>
        /// Dies ist das delegate für client die kommandos von Server empfagen
        /// </summary>
        /// <param name="message">string: Nachricht</param>
        public delegate void dReceive(string message);

        /// <summary>
        /// Dies ist das delegate für die Statusanzeige
        /// </summary>
        /// <param name="message"></param>
        public delegate void state(string message);

        /// <summary>
        /// Dies ist das delegate für die ServerConnection
        /// </summary>
        public delegate void initvi();

        /// <summary>
        /// Receives the question text when the server asks whether to start a game.
        /// </summary>
        public delegate void conf(string message);

        /// <summary>
        /// Receives the seat order already split at character 2; start passes null to it when a
        /// game has ended.
        /// </summary>
        public delegate void spielerlist(string[] Spieler);

        /// <summary>
        /// Receives, in this order, the own cards, the other players' card counts, the card on the
        /// pile, and the current player's name with any trailing CR/LF trimmed.
        /// </summary>
        public delegate void kartenlist(string[] karten, string[] fremdkartenanz, string aktkart, string aktplayer);

        /// <summary>
        /// Takes no arguments; it backs both confirmdisable (the game was refused) and playerdran
        /// (a reminder to take a turn).
        /// </summary>
        public delegate void confdis();

        /// <summary>
        /// Gets every text to display: chat text from the server, pieces that are not recognised,
        /// and game results.
        /// </summary>
        public dReceive received;

        /// <summary>
        /// Das delegate ist eine referenz zur Methode, die aufgerufen wird wenn der Server initialisiert werden soll
        /// </summary>
        public initvi initview;

        /// <summary>
        /// Das delegate ist eine referenz zur Methode, die aufgerufen wird wenn der Status geändert werden soll
        /// </summary>
        public state showstate;

        public conf confirm;

        public spielerlist spielerliste;

        public kartenlist kartenliste;

        public confdis confirmdisable;

        public confdis playerdran;

        /// <summary>
        /// Dies ist die Boolean Variable, die steuert, ob der client ausführbar ist
        /// </summary>
        private bool running;

        /// <summary>
        /// Diese Mutex wird verwendet um zu steuern, dass nur von einem Client eine Nachricht versandt wird
        /// </summary>
        private Mutex messageM = new Mutex();

        /// <summary>
        /// Dies ist eine Queue für Nachrichten
        /// </summary>
        Queue<string> messages = new Queue<string>();

        /// <summary>
        /// Holds protocol strings that the loop writes exactly as queued, without the RequestSend
        /// prefix that chat messages get; it shares messageM with messages.
        /// </summary>
        private Queue<string> commands = new Queue<string>();

        /// <summary>
        /// Dies ist der client selbst, bzw. hier wird er angelegt
        /// </summary>
        public TcpClient client;

        /// <summary>
        /// Variable für Client Name
        /// </summary>
        public string cName;

        /// <summary>
        /// Dies ist der client
        /// </summary>
        public Client() {
            // A fresh TcpClient is made here only so that start can close it; start always
            // replaces it before connecting.
            running = true;
            client = new TcpClient();
            cName = "";
        }

        /// <summary>
        /// Anhängen einer neuen Nachricht in der Queue
        /// </summary>
        /// <param name="message">string: Nachricht</param>
        public void send(string message) {
            // Each queued chat text is written later by the loop after a RequestSend, so the
            // server reads it as chat.
            messageM.WaitOne();
            messages.Enqueue(message);
            messageM.ReleaseMutex();
        }

        /// <summary>
        /// Queues all parts under one lock, so a multi-part command such as Gamelaycard plus its
        /// index is never split by other enqueues.
        /// </summary>
        public void sendcom(string[] message) {
            messageM.WaitOne();
            for (int i = 0; i < message.Length; i++) commands.Enqueue(message[i]);
            messageM.ReleaseMutex();
        }

        public void sendcom(string message) {
            messageM.WaitOne();
            commands.Enqueue(message);
            messageM.ReleaseMutex();
        }

        /// <summary>
        /// The server answers a Gameabort with Gameend "0", which the loop shows as "Letzter...".
        /// </summary>
        public void aufgeben() {
            sendcom(ClientChatMessages.Gameabort);
        }

        /// <summary>
        /// Herstellen der Verbindung vom Client zum Server
        /// </summary>
        /// <param name="local">string: Host des Servers</param>
        /// <param name="name">string: Clientname</param>
        /// <returns>bool: erfolgreiches Starten des Clients</returns>
        public bool start(string local, string name) {
            // A new TcpClient is created on every start because a closed one cannot connect again.
            try {
                running = true;
                cName = name;
                client.Close();
                client = new TcpClient();
                client.Connect(local, 8000);
            }
            catch (SocketException e) {
                // Only a failed connect returns false; every other way out of start returns true.
                showstate("Status: Verbindung fehlgeschlagen");
                running = false;
                return false;
            }
            try {
                NetworkStream stream = client.GetStream();
                BinaryReader reader = new BinaryReader(stream);
                BinaryWriter writer = new BinaryWriter(stream);

                // Authentifizierung beim Server --> Sende Clientname an Server usw.

                writer.Write(ClientChatMessages.RequestConnect);
                // The server must answer the handshake with AcknowledgeOK; any other reply goes to
                // the rejection branch.
                string message = reader.ReadString();
                if (message == ServerChatMessages.AcknowledgeOK) {
                    showstate("Verbindung als Client aufgebaut");
                    // After the name is sent, the server replies with authOK or authFail, and the
                    // loop handles that reply like any other piece.
                    writer.Write(cName);
                    // Each pass reads a single string, so several strings that the server wrote in
                    // one reply are consumed over several passes. The 100 ms sleep sets the
                    // polling rate.
                    while (running) {
                        System.Threading.Thread.Sleep(100);
                        message = reader.ReadString();

                        // The server joins pending texts with character 20; for example, a join
                        // notice followed by authOK yields two pieces, which are handled in order.
                        string[] coms = message.Split(Convert.ToChar(20));
                        for (int i = 0; i < coms.Length; i++) {
                            switch (coms[i]) {
                            case ClientChatMessages.RequestConnect:
                                break;

                            case ServerChatMessages.RequestGame:
                                confirm("Eine Partie MauMau starten?");
                                break;

                            // The request for the players and the hand is only queued here and is
                            // sent in the flush step of this same pass.
                            case ServerChatMessages.ConfirmGame:
                                received("Spielen!\r\n");

                                sendcom(ClientChatMessages.Gamerequestplayers);

                                break;

                            case ServerChatMessages.Playerdran:
                                playerdran();
                                break;

                            // The reason for the refusal follows as its own string, so it is read
                            // straight from the stream.
                            case ServerChatMessages.Gamekartdenied:
                                received(reader.ReadString());
                                break;

                            // The next string holds the player names separated by character 2.
                            case ServerChatMessages.Gameinfosend:
                                string infos = reader.ReadString();
                                string[] sitzfolge = infos.Split(Convert.ToChar(2));
                                spielerliste(sitzfolge);
                                break;

                            case ServerChatMessages.newcardavail:
                                sendcom(ClientChatMessages.requestcards);
                                break;

                            // The four strings that follow must be read in the same order as the
                            // server's Gameaktkarten array.
                            case ServerChatMessages.Gameaktkarten:
                                message = reader.ReadString();
                                string[] kartenstr = message.Split(Convert.ToChar(2)); //eigene Karten
                                string anzahlstr = reader.ReadString();
                                string[] ianzahl = anzahlstr.Split(Convert.ToChar(2)); //fremde Kartenanzahl
                                string aktkart = reader.ReadString(); //aktuelle Karte
                                string aktplayer = reader.ReadString().TrimEnd('\r', '\n'); //aktueller Player
                                kartenliste(kartenstr, ianzahl, aktkart, aktplayer);

                                break;

                            case ServerChatMessages.Gameend:
                                message = reader.ReadString();
                                // The rank string "0" means last place, "-1" means the pile ran
                                // out, and any other value is the finishing place; for example,
                                // "2" is shown as "Als 2. gewonnen!".
                                if (Convert.ToInt16(message) == 0)
                                    received("Letzter...\r\n");
                                else if (Convert.ToInt16(message) == -1)
                                    received("Kartenstapel zu Ende! Unentschieden!\r\n");
                                else received("Als " + Convert.ToInt16(message) + ". gewonnen!\r\n");

                                // Passing null clears the player list in the view.
                                spielerliste(null);
                                break;

                            case ServerChatMessages.DenyGame:
                                confirmdisable();
                                break;

                            case ServerChatMessages.authOK:
                                received("Verbindung hergestellt mit " + local + Convert.ToChar(13) + Convert.ToChar(10));
                                break;

                            case ServerChatMessages.nonews:
                                break;

                            // Returns at once, so nothing more is written to the server, including
                            // the RequestNews of this pass.
                            case ServerChatMessages.closeNow:
                                showstate("Server beendet");
                                received("Server beendet, schließe Verbindung" + Convert.ToChar(13) + Convert.ToChar(10));
                                running = false;
                                initview();
                                return true;

                            case ServerChatMessages.authFail:
                                received("Verbindung verweigert: Benutzername bereits registriert" + Convert.ToChar(13) + Convert.ToChar(10));
                                running = false;
                                initview();
                                return true;

                            // Any piece without a known token is shown as chat text.
                            default:
                                received(coms[i]);
                                break;
                            }
                        }

                        // Verarbeitung der vom Server ausgehenden Nachrichten beendet

                        string o = "";
                        // Each chat text is preceded by RequestSend. The loop count is taken from
                        // Count before dequeuing starts, so the queue is emptied exactly.
                        if (messages.Count > 0) {
                            messageM.WaitOne();
                            for (int i = messages.Count; i > 0; i--) {
                                o = messages.Dequeue();
                                writer.Write(ClientChatMessages.RequestSend);
                                writer.Write(o);
                            }
                            messageM.ReleaseMutex();
                        }
                        // Commands are written in the order they were queued and without a prefix.
                        if (commands.Count > 0) {
                            messageM.WaitOne();
                            for (int i = commands.Count; i > 0; i--) {
                                o = commands.Dequeue();
                                writer.Write(o);
                            }
                            messageM.ReleaseMutex();
                        }

                        // Asks the server for the next batch. After stop has cleared running,
                        // nothing more is requested and the loop ends after this pass.
                        if (running) writer.Write(ClientChatMessages.RequestNews);
                    }
                }
                else {
                    // The handshake reply was not AcknowledgeOK.
                    showstate("Serververbindung abgelehnt!");
                    System.Threading.Thread.Sleep(1000);
                    initview();
                    return true;
                }
            }
            catch (SocketException e) {
                // A socket error during the session shows a message, waits one second, resets the
                // view, and still returns true.
                showstate("Serververbindung wurde geschlossen!");
                System.Threading.Thread.Sleep(1000);
                initview();
                return true;
            }
            catch (IOException e) {
                // An IOException, which a BinaryReader throws when the stream fails or ends, is
                // handled in the same way.
                showstate("Server unerwartet beendet!");
                System.Threading.Thread.Sleep(1000);
                initview();
                return true;
            }
            // Reached when stop cleared running and the loop finished its current pass.
            return true;
        }

        /// <summary>
        /// Stoppen vom Verbindungsaufbau & Herunterfahren des Clients
        /// </summary>
        public void stop() {
            // Holding messageM keeps the Disconnect write from interleaving with the loop's queue
            // flush. Nothing happens if the client is not running or not connected.
            messageM.WaitOne();
            if (!running || !client.Connected) {
                messageM.ReleaseMutex();
                return;
            }
            NetworkStream stream = client.GetStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(ClientChatMessages.Disconnect);
            messageM.ReleaseMutex();
            received("Verbindung getrennt\r\n");
            // Clearing running ends the loop of start after its current pass.
            running = false;
        }

        public void requestgame() {
            sendcom(ClientChatMessages.RequestGame);
        }

        public void responsegame(bool conf) {
            if (conf) sendcom(ClientChatMessages.confirmGame);
            else sendcom(ClientChatMessages.denyGame);
        }

        /// <summary>
        /// The id is sent as a decimal string after Gamelaycard; the server uses it as an index
        /// into the player's hand.
        /// </summary>
        public void legekarte(int id) {
            string[] coms = new string[2] { ClientChatMessages.Gamelaycard, Convert.ToString(id) };
            sendcom(coms);
        }

        public void ziehekarte() {
            sendcom(ClientChatMessages.Gamedrawcard);
        }
    }
}
