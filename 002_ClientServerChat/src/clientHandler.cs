/*
 * Serves one accepted connection on its own thread and drives the chat and the card game for that
 * client. handle first checks the handshake and registers the name in Server.clients, rejecting
 * names that are already taken. It then reads one command at a time until Disconnect arrives,
 * acting on state shared by all handlers: clients, spieler, Stapel, Spielerhand and gewonnene.
 * Output for this client collects in two places: protocol strings in commands, filled by sendcom,
 * and chat texts in messages, filled by recieveMessage when any handler broadcasts. Both are
 * written only when the client sends RequestNews, with commands first. A broken connection runs
 * verbindungVerloren, which unregisters the client in the same way as Disconnect.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Collections;

namespace Client_Server_Chat {
    public class clientHandler {
        /// <summary>
        /// Server.handle wires broadcast and broadcastspieler to the Server methods of the same
        /// names.
        /// </summary>
        public delegate void sendMessage(object message);

        /// <summary>
        /// Wired to Server.gamerunning, which is true while spieler has entries.
        /// </summary>
        public delegate bool gameruni();

        public delegate SortedList<string, Karten> updatekartenlist(SortedList<string, Karten> karten);

        public TcpClient client;
        /// <summary>
        /// Pending chat texts for this client, joined with character 20. They are written as one
        /// string on RequestNews and then reset to empty.
        /// </summary>
        private string messages;
        public sendMessage broadcast;
        public sendMessage broadcastspieler;
        public gameruni gamerunning;
        public string cName;
        /// <summary>
        /// Protocol strings for this client only. On RequestNews they are written one per Write,
        /// ahead of messages.
        /// </summary>
        Queue<string> commands = new Queue<string>();

        /// <summary>
        /// Queues all items under one lock, so sequences such as Gameaktkarten with its four fields
        /// stay together.
        /// </summary>
        public void sendcom(string[] message) {
            Server.messageM.WaitOne();
            for (int i = 0; i < message.Length; i++) commands.Enqueue(message[i]);
            Server.messageM.ReleaseMutex();
        }

        public void sendcom(string message) {
            Server.messageM.WaitOne();
            commands.Enqueue(message);
            Server.messageM.ReleaseMutex();
        }

        /// <summary>
        /// Entfernt Trennzeichen und Kommandokennungen des Protokolls aus Chattext
        /// </summary>
        /// <param name="text">string: Text</param>
        /// <returns>string: Text ohne Steuerzeichen</returns>
        private static string ohneSteuerzeichen(string text) {
            // Null is returned unchanged. Removing character 20 keeps a text from being split on
            // the client, and removing character 127, the first character of every protocol token,
            // keeps chat text from passing as a token.
            if (text == null) return text;
            return text.Replace(Convert.ToChar(20).ToString(), "").Replace(Convert.ToChar(127).ToString(), "");
        }

        /// <summary>
        /// Kommunikation mit TcpClient client
        /// </summary>
        /// <param name="client">TcpClient: Verbindung des Clients für I/O</param>
        public clientHandler(TcpClient client) {
            this.client = client;
            this.messages = "";
        }

        /// <summary>
        /// Anhängen einer Nachricht an die ausstehenden Nachrichten dieses Clients
        /// </summary>
        /// <param name="message">string: Nachricht</param>
        public void recieveMessage(string message) {
            // Nothing is collected for a connection that is already closed.
            if (!client.Connected) return;
            Server.messageM.WaitOne();
            // The separator goes only between entries; for example, "a" then "b" becomes "a",
            // character 20, "b", which is how the client splits it.
            if (messages != "") messages += Convert.ToChar(20);
            messages += message;
            Server.messageM.ReleaseMutex();
        }

        /// <summary>
        /// Thread handelt eingehende Nachrichten und initialisiert den Chatpartner
        /// </summary>
        public void handle() {
            try {
                NetworkStream stream = client.GetStream();
                BinaryReader reader = new BinaryReader(stream);
                BinaryWriter writer = new BinaryWriter(stream);

                // The first string must be RequestConnect; anything else gets authFail and the
                // connection is closed.
                string message = reader.ReadString();
                if (message == ClientChatMessages.RequestConnect) {
                    writer.Write(ServerChatMessages.AcknowledgeOK);
                    string recievedline = reader.ReadString();
                    // The name check and the registration happen under one lock, so two
                    // connections cannot both register the same name. The thread that owns the
                    // Mutex may take it again, so the nested WaitOne inside broadcast does not
                    // block.
                    Server.messageM.WaitOne();
                    if (!Server.clients.ContainsKey(recievedline)) {
                        cName = recievedline;
                        Server.clients.Add(cName, new Server.playerstruct(client, this, cName));
                        writer.Write(ServerChatMessages.authOK);
                        broadcast((ohneSteuerzeichen(recievedline) + " ist beigetreten" + Convert.ToChar(13) + Convert.ToChar(10)));
                        Server.messageM.ReleaseMutex();
                    }
                    else {
                        // For a taken name, the mutex is released before the reply is written, and
                        // this thread ends without reading any further.
                        Server.messageM.ReleaseMutex();
                        writer.Write(ServerChatMessages.authFail);
                        client.Close();
                        return;
                    }

                    do {
                        message = reader.ReadString();
                        switch (message) {
                        case ClientChatMessages.RequestConnect:
                            break;

                        // The first handler to ask after a confirmed game, while Stapel is still
                        // null, builds the deck and deals; the client that asked becomes the first
                        // player.
                        case ClientChatMessages.Gamerequestplayers:
                            Server.messageM.WaitOne();
                            if (Server.Stapel == null) {
                                Server.Stapel = new Karten(true);
                                Server.Spielerhand = new SortedList<string, Karten>();

                                Server.Stapel.aktspielername = cName;

                                for (int i = 0; i < Server.spieler.Count; i++) {
                                    // Each player gets an empty hand and five drawn cards. A card
                                    // with wert -1 means the pile is empty: the game ends as a
                                    // draw and both lists are cleared. The break leaves only the
                                    // inner loop, but with spieler now empty the outer loop stops
                                    // as well.
                                    Server.Spielerhand.Add(Server.spieler.Keys[i], new Karten(false));

                                    //Verteilung der Karten
                                    for (int j = 0; j < 5; j++) {
                                        Karten.Karte sk = Server.Stapel.ziehen();
                                        if (sk.wert == -1) {
                                            broadcastspieler(new string[] { ServerChatMessages.Gameend, "-1" });
                                            Server.gewonnene = 0;

                                            Server.Spielerhand.Clear();
                                            Server.spieler.Clear();
                                            break;
                                        }
                                        else
                                            Server.Spielerhand[Server.spieler.Keys[i]].austeilen(sk);
                                    }
                                }
                            }
                            // The seat order is the key order of the SortedList, so it is sorted
                            // by name; for example, "Anna" and "Ben" are sent joined by character
                            // 2.
                            string[] sitzfolge = new string[Server.spieler.Count];
                            Server.spieler.Keys.CopyTo(sitzfolge, 0);
                            sendcom(new string[] { ServerChatMessages.Gameinfosend, String.Join(Convert.ToChar(2).ToString(), sitzfolge) });
                            Server.messageM.ReleaseMutex();

                            // The hand is sent only when this client has one and every player has
                            // been dealt.
                            if (Server.Spielerhand.ContainsKey(cName) && Server.Spielerhand.Count == Server.spieler.Count) {
                                string kartenanzahl = "";
                                // Every count is prefixed with character 2, and Substring(1) drops
                                // the first prefix; for example, counts 5 and 5 become "5",
                                // character 2, "5", listed in the same name order as the seats.
                                for (int i = 0; i < Server.Spielerhand.Count; i++) kartenanzahl += Convert.ToChar(2).ToString() + Server.Spielerhand.Values[i].Anzahl;
                                sendcom(new string[] { ServerChatMessages.Gameaktkarten, Server.Spielerhand[cName].getallkarts(), kartenanzahl.Substring(1), Server.Stapel.aktkart.ToString(), Server.Stapel.aktspielername });
                            }

                            break;

                        case ClientChatMessages.Gameabort:
                            // A client that is not in spieler only gets a text; Stapel is not
                            // touched.
                            if (!Server.spieler.ContainsKey(cName)) {
                                sendcom("Nicht am Spiel beteiligt!\r\n");
                                break;
                            }
                            // If the current player quits, the turn goes to whoever now sits at
                            // the same index, wrapping to 0. For example, with A, B and C where B
                            // quits at index 1, C moves up. If C quits at index 2, the index is
                            // reset to 0 and A gets the turn.
                            if (Server.Stapel.aktspielername == cName) {
                                int myindex = Server.spieler.Keys.IndexOf(cName);
                                Server.spieler.Remove(cName);
                                if (myindex >= Server.spieler.Count) myindex = 0;
                                if (Server.spieler.Count > 0) Server.Stapel.aktspielername = Server.spieler.Keys[myindex];
                            }
                            else {
                                Server.spieler.Remove(cName);
                            }
                            Server.Spielerhand.Remove(cName);
                            // The player who quits gets rank "0", meaning last place.
                            sendcom(new string[] { ServerChatMessages.Gameend, "0" });

                            Server.messageM.WaitOne();
                            broadcastspieler(ServerChatMessages.newcardavail);
                            Server.messageM.ReleaseMutex();

                            // When a single hand remains, its owner gets the next place; for
                            // example, after one earlier winner gewonnene becomes 2. The game
                            // state is then cleared.
                            if (Server.Spielerhand.Count == 1) {
                                Server.messageM.WaitOne();
                                Server.gewonnene++;
                                broadcastspieler(new string[] { ServerChatMessages.Gameend, Convert.ToString(Server.gewonnene) });
                                Server.messageM.ReleaseMutex();
                                Server.gewonnene = 0;
                                Server.Spielerhand.Clear();
                                Server.spieler.Clear();
                            }
                            break;

                        case ClientChatMessages.Gamedrawcard:
                            // A draw out of turn is refused, and Playerdran is sent along with the
                            // refusal.
                            if (cName != Server.Stapel.aktspielername) {
                                sendcom(new string[] { ServerChatMessages.Gamekartdenied, "Du bist nicht dran!\r\n", ServerChatMessages.Playerdran });
                            }
                            else {
                                // The next seat is worked out before drawing and wraps from the
                                // last index to 0.
                                int akts = Server.spieler.IndexOfKey(cName);
                                if (akts == Server.spieler.Count - 1) akts = 0; else akts++;
                                // A pending draw-two, armed by a card with wert 0, makes this
                                // player take two cards and is cleared afterwards.
                                if (Server.Stapel.zweiziehen) {
                                    Karten.Karte nk = Server.Stapel.ziehen();
                                    Karten.Karte nk2 = Server.Stapel.ziehen();
                                    // If either card drawn has wert -1, the pile is empty and the
                                    // game ends as a draw for every player.
                                    if (nk.wert == -1 || nk2.wert == -1) {
                                        Server.messageM.WaitOne();
                                        broadcastspieler(new string[] { ServerChatMessages.Gameend, "-1" });
                                        Server.messageM.ReleaseMutex();
                                        Server.gewonnene = 0;
                                        Server.Spielerhand.Clear();
                                        Server.spieler.Clear();
                                        break;
                                    }
                                    // With ||, if the first austeilen returns false the second is
                                    // not attempted; both cards then go back via ablegen and the
                                    // draw is refused.
                                    if (!Server.Spielerhand[cName].austeilen(nk) || !Server.Spielerhand[cName].austeilen(nk2)) {
                                        Server.Stapel.ablegen(nk); Server.Stapel.ablegen(nk2);
                                        sendcom(new string[] { ServerChatMessages.Gamekartdenied, "Karte doppelt!\r\n", ServerChatMessages.Playerdran });
                                    }
                                    Server.Stapel.zweiziehen = false;
                                }
                                else {
                                    Karten.Karte nk = Server.Stapel.ziehen();
                                    if (nk.wert == -1) {
                                        Server.messageM.WaitOne();
                                        broadcastspieler(new string[] { ServerChatMessages.Gameend, "-1" });
                                        Server.messageM.ReleaseMutex();
                                        Server.gewonnene = 0;
                                        Server.Spielerhand.Clear();
                                        Server.spieler.Clear();
                                        break;
                                    }
                                    if (!Server.Spielerhand[cName].austeilen(nk)) {
                                        Server.Stapel.ablegen(nk);
                                        sendcom(new string[] { ServerChatMessages.Gamekartdenied, "Karte doppelt!\r\n", ServerChatMessages.Playerdran });
                                    }
                                }
                                // The turn moves on and every player is told to fetch fresh state,
                                // whether or not the drawn cards were accepted.
                                Server.Stapel.aktspielername = Server.spieler.Keys[akts];
                                broadcastspieler(ServerChatMessages.newcardavail);
                            }
                            break;

                        // Queued commands are written one string at a time, followed by either
                        // nonews or the whole messages string. The client reads one string per
                        // polling pass.
                        case ClientChatMessages.RequestNews:

                            string o = "";
                            if (commands.Count > 0) {
                                Server.messageM.WaitOne();
                                int j = commands.Count;
                                while (j > 0) {
                                    o = commands.Dequeue();
                                    writer.Write(o);
                                    j--;
                                }
                                Server.messageM.ReleaseMutex();
                            }
                            if (messages == "") {
                                writer.Write(ServerChatMessages.nonews);
                                break;
                            }
                            Server.messageM.WaitOne();
                            writer.Write(messages);
                            messages = "";
                            Server.messageM.ReleaseMutex();
                            break;

                        case ClientChatMessages.Gamelaycard:
                            //Client legt Karte auf den Stapel
                            message = reader.ReadString();
                            if (cName != Server.Stapel.aktspielername) {
                                sendcom(new string[] { ServerChatMessages.Gamekartdenied, "Du bist nicht dran!\r\n" });

                                break;
                            }

                            // The index read from the stream selects a card in the hand; a card
                            // with wert -1 means there is no card at that index.
                            Karten.Karte gk = Server.Spielerhand[cName].ElementAt(Convert.ToInt16(message));
                            if (gk.wert == -1) {
                                sendcom(new string[] { ServerChatMessages.Gamekartdenied, "Spielfehler: Karte nicht vorhanden!\r\n", ServerChatMessages.Playerdran });

                                break;
                            }

                            // While a draw-two is pending, only a card with wert 0 or lower is
                            // accepted.
                            if (Server.Stapel.zweiziehen && gk.wert > 0) {
                                sendcom(new string[] { ServerChatMessages.Gamekartdenied, "7 legen oder 2 karten ziehen!\r\n", ServerChatMessages.Playerdran });
                                break;
                            }
                            if (!Server.Stapel.aktkart.match(gk)) {
                                sendcom(new string[] { ServerChatMessages.Gamekartdenied, "Karte passt nicht!\r\n", ServerChatMessages.Playerdran });
                                break;
                            }

                            // The card is taken from the hand first. If the pile refuses it, the
                            // card goes back into the hand and the move is refused.
                            if (!Server.Spielerhand[cName].legen(gk)) {
                                sendcom(new string[] { ServerChatMessages.Gamekartdenied, "Spielfehler: Karte nicht vorhanden!\r\n", ServerChatMessages.Playerdran });
                                break;
                            }
                            else {
                                if (!Server.Stapel.ablegen(gk)) {
                                    Server.Spielerhand[cName].austeilen(gk);
                                    sendcom(new string[] { ServerChatMessages.Gamekartdenied, "Spielfehler: Karte doppelt!\r\n", ServerChatMessages.Playerdran });
                                    break;
                                }
                            }
                            // Playing a card with wert 0 arms a draw-two for the next player.
                            if (gk.wert == 0) Server.Stapel.zweiziehen = true;
                            // A player with an empty hand is removed, and ak drops by one so that
                            // the next advance lands on the player who moved into that seat. For
                            // example, with A, B and C where B wins from index 1, ak goes 1, then
                            // 0, then 1, which is C.
                            int ak = Server.spieler.IndexOfKey(cName);
                            if (Server.Spielerhand[cName].Anzahl == 0) {
                                Server.Spielerhand.Remove(cName);
                                Server.spieler.Remove(cName);
                                // Der Nächste sitzt jetzt auf dem Platz des Gewinners
                                ak--;
                                Server.gewonnene++; sendcom(new string[] { ServerChatMessages.Gameend, Convert.ToString(Server.gewonnene) });
                                // If one player remains, that player gets rank "0" and the game
                                // state is cleared, which also skips the turn update below.
                                if (Server.Spielerhand.Count == 1) {
                                    Server.messageM.WaitOne();
                                    broadcastspieler(new string[] { ServerChatMessages.Gameend, "0" });
                                    Server.messageM.ReleaseMutex();
                                    Server.Spielerhand.Clear();
                                    Server.spieler.Clear();
                                }
                            }
                            // The turn advances with wrap-around, and a card with wert 1 skips one
                            // more seat; for example, with three players ak goes from 0 to 1 to 2.
                            if (Server.spieler.Count > 0) {
                                if (ak == Server.spieler.Count - 1) ak = 0; else ak++;
                                if (gk.wert == 1) {
                                    if (ak == Server.spieler.Count - 1) ak = 0; else ak++;
                                }
                                Server.Stapel.aktspielername = Server.spieler.Keys[ak];
                            }
                            Server.messageM.WaitOne();
                            broadcastspieler(ServerChatMessages.newcardavail);
                            Server.messageM.ReleaseMutex();

                            break;

                        // Only players get an answer. Seat order and full game state are sent as
                        // one batch.
                        case ClientChatMessages.requestcards:
                            string kartenanzahl2 = "";

                            if (Server.spieler.ContainsKey(cName)) {
                                for (int i = 0; i < Server.Spielerhand.Count; i++) kartenanzahl2 += Convert.ToChar(2).ToString() + Server.Spielerhand.Values[i].Anzahl;
                                string[] sitzfolge2 = new string[Server.spieler.Count];
                                Server.spieler.Keys.CopyTo(sitzfolge2, 0);
                                sendcom(new string[] { ServerChatMessages.Gameinfosend, String.Join(Convert.ToChar(2).ToString(), sitzfolge2), ServerChatMessages.Gameaktkarten, Server.Spielerhand[cName].getallkarts(), kartenanzahl2.Substring(1), Server.Stapel.aktkart.ToString(), Server.Stapel.aktspielername });
                            }
                            break;

                        case ClientChatMessages.RequestGame:
                            //Kommunikationsstream "Client ==> Server"
                            if (gamerunning()) {
                                sendcom(new string[] { "Server: Spiel läuft bereits!\r\n", ServerChatMessages.DenyGame });
                                break;
                            }
                            // An invitation goes to every client only when 2 to 5 clients are
                            // registered; otherwise only the asking client gets a denial.
                            Server.spieler.Clear();
                            if (Server.clients.Count > 1 && Server.clients.Count < 6)
                                broadcast(ServerChatMessages.RequestGame);
                            else {
                                if (Server.clients.Count == 1)
                                    sendcom(new string[] { "Server: keine Mitspieler (min 1)!\r\n", ServerChatMessages.DenyGame });
                                else
                                    sendcom(new string[] { "Server: zu viele Mitspieler (max 4)!\r\n", ServerChatMessages.DenyGame });
                                break;
                            }
                            break;

                        // The confirming client joins spieler. Once every registered client has
                        // confirmed, Stapel and Spielerhand are reset to null so the next
                        // Gamerequestplayers deals a new game, and ConfirmGame goes to all
                        // clients.
                        case ClientChatMessages.confirmGame:
                            Server.messageM.WaitOne();
                            broadcast(ohneSteuerzeichen(cName) + " möchte spielen.\r\n");
                            Server.spieler.Add(cName, new Server.playerstruct(client, this, cName));
                            Server.messageM.ReleaseMutex();

                            if (Server.spieler.Count == Server.clients.Count) {
                                Server.Stapel = null;
                                Server.Spielerhand = null;
                                Server.messageM.WaitOne();
                                broadcast(ServerChatMessages.ConfirmGame);
                                Server.messageM.ReleaseMutex();
                            }
                            break;

                        // A single refusal cancels the invitation for every client and resets all
                        // game state.
                        case ClientChatMessages.denyGame:
                            //Client sendet Absage
                            Server.messageM.WaitOne();
                            broadcast(ohneSteuerzeichen(cName) + " hat das Spielen abgelehnt\r\n");

                            broadcast(ServerChatMessages.DenyGame);
                            Server.messageM.ReleaseMutex();

                            Server.spieler.Clear();
                            Server.Stapel = null;
                            Server.Spielerhand = null;
                            Server.gewonnene = 0;
                            break;

                        // The client is removed from clients. Server.broadcast skips an empty
                        // string but still updates the status line with the new count. The loop
                        // condition ends the thread after this case.
                        case ClientChatMessages.Disconnect:
                            //Schließe Verbindung
                            client.Close();
                            Server.messageM.WaitOne();
                            broadcast(ohneSteuerzeichen(cName) + " hat den Chat verlassen" + Convert.ToChar(13) + Convert.ToChar(10));
                            Server.clients.Remove(cName);
                            broadcast("");
                            Server.messageM.ReleaseMutex();
                            break;

                        // The chat text follows as its own string and is broadcast after the
                        // control characters are stripped.
                        case ClientChatMessages.RequestSend:
                            //Client möchte Nachricht versenden
                            message = reader.ReadString();

                            Server.messageM.WaitOne();
                            broadcast(ohneSteuerzeichen(message));
                            Server.messageM.ReleaseMutex();
                            break;
                        }
                    }
                    while (message != ClientChatMessages.Disconnect);
                }
                else {
                    writer.Write(ServerChatMessages.authFail);
                    client.Close();
                }
            }
            catch (IOException e) { verbindungVerloren(); }
            catch (SocketException e) { verbindungVerloren(); }
        }

        /// <summary>
        /// Verbindung ohne Disconnect abgebrochen: Client wie bei Disconnect abmelden
        /// </summary>
        private void verbindungVerloren() {
            // Brach ein Schreiben unter der Mutex ab, hält dieser Thread sie noch: freigeben, sonst bleibt sie verlassen zurück
            try { while (true) Server.messageM.ReleaseMutex(); }
            catch (ApplicationException) { }
            // The connection is closed before the mutex is taken, so recieveMessage skips this
            // client during the broadcasts below.
            client.Close();
            Server.messageM.WaitOne();
            // The client is unregistered only if the entry under this name belongs to this
            // handler, so another connection's registration under the same name is never removed.
            if (cName != null && Server.clients.ContainsKey(cName) && Server.clients[cName].handler == this) {
                broadcast(ohneSteuerzeichen(cName) + " hat den Chat verlassen" + Convert.ToChar(13) + Convert.ToChar(10));
                Server.clients.Remove(cName);
                broadcast("");
            }
            Server.messageM.ReleaseMutex();
        }
    }
}
