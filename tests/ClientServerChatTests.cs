/*
 * Tests for the MauMau card deck and for the chat server with real clients. KartenTests exercise
 * Karten and Karte directly. ServerTests start one Server per test and create Teilnehmer, each
 * running a Client on its own background thread with the UI callbacks replaced by recorders. The
 * checks poll the static state Server.clients, Server.Stapel and Server.Spielerhand, and the
 * received texts, through warte. Dispose stops every listed client, waits until Server.clients is
 * empty and then stops the server, so the next test starts with no registered names and a free
 * port.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Client_Server_Chat;
using Xunit;

namespace Tests
{
    public class KartenTests
    {
        [Fact]
        public void AusteilenGibtKeineKarteDoppelt()
        {
            // A full deck with one card turned up as aktkart; ziehen returns a card with wert -1
            // once the deck is empty.
            Karten stapel = new Karten(true);
            List<Karten.Karte> gezogen = new List<Karten.Karte> { stapel.aktkart };
            for (Karten.Karte k = stapel.ziehen(); k.wert != -1; k = stapel.ziehen()) gezogen.Add(k);
            // The top card plus all drawn cards make 32, and none is repeated.
            Assert.Equal(32, gezogen.Count);
            Assert.Equal(32, gezogen.Select(k => k.ToString()).Distinct().Count());
        }

        [Fact]
        public void Regeln()
        {
            Karten.Karte herz9 = new Karten.Karte(2, 0);
            Assert.True(herz9.match(new Karten.Karte(2, 3)));   // gleicher Wert
            Assert.True(herz9.match(new Karten.Karte(6, 0)));   // gleiche Farbe
            Assert.True(herz9.match(new Karten.Karte(4, 1)));   // Bube auf alles
            // A card with a different value and a different colour that is not a jack is rejected.
            Assert.False(herz9.match(new Karten.Karte(6, 1)));
            // Called on a jack, match rejects a card that shares neither its value nor its colour,
            // so the jack rule works in one direction only.
            Assert.False(new Karten.Karte(4, 1).match(new Karten.Karte(6, 0)));

            Karten stapel = new Karten(true);
            Karten.Karte auf = stapel.aktkart;
            // Laying the current top card again is refused.
            Assert.False(stapel.ablegen(auf));
            Karten.Karte neu = stapel.ziehen();
            // A card drawn from the same deck is accepted and becomes aktkart, and getallkarts
            // then lists only that card.
            Assert.True(stapel.ablegen(neu));
            Assert.True(stapel.aktkart == neu);
            Assert.Equal(neu.ToString(), stapel.getallkarts());

            Karten hand = new Karten(false);
            // Karten(false) starts empty, and austeilen puts the card at index 0.
            hand.austeilen(auf);
            Assert.True(hand.ElementAt(0) == auf);
            // Positions past either end return a card with wert -1 instead of throwing.
            Assert.Equal(-1, hand.ElementAt(1).wert);
            Assert.Equal(-1, hand.ElementAt(-1).wert);
        }
    }

    /// <summary>
    /// Server und Clients über Loopback auf Port 8000, wie Program.Main sie verbindet
    /// </summary>
    public class ServerTests : IDisposable
    {
        private readonly Server server = new Server();
        private readonly List<Teilnehmer> teilnehmer = new List<Teilnehmer>();

        public ServerTests()
        {
            // An empty handler gives the server something to call for status text without a
            // window.
            server.showstate += delegate { };
            Assert.True(server.start());
        }

        public void Dispose()
        {
            try
            {
                foreach (Teilnehmer t in teilnehmer) t.client.stop();
                // Server.clients is static, so the next test must wait until every client has been
                // removed.
                warte(() => Server.clients.Count == 0);
            }
            finally
            {
                // The finally block stops the server even when that wait fails.
                server.stop();
            }
        }

        private class Teilnehmer
        {
            public Client client = new Client();
            public ConcurrentQueue<string> texte = new ConcurrentQueue<string>();
            /// <summary>
            /// Written by the client thread in kartenliste and read by polling test code, hence
            /// volatile.
            /// </summary>
            public volatile string[] karten, anzahl;
            public volatile string aktkart, aktplayer;
            public volatile bool beendet;

            public Teilnehmer(string name, string host = "127.0.0.1")
            {
                client.received += new Client.dReceive(texte.Enqueue);
                client.showstate += delegate { };
                // Every game request is answered yes at once.
                client.confirm += delegate { client.responsegame(true); };
                client.confirmdisable += delegate { };
                client.initview += delegate { };
                client.spielerliste += delegate { };
                client.kartenliste += delegate (string[] k, string[] a, string akt, string p) { karten = k; anzahl = a; aktkart = akt; aktplayer = p; };
                client.playerdran += delegate { };
                // start blocks until the connection ends; beendet then tells the tests that the
                // client has stopped, as happens for a refused name.
                Thread clientT = new Thread(delegate () { client.start(host, name); beendet = true; });
                clientT.IsBackground = true;
                clientT.Start();
            }

            public bool hat(string text)
            {
                return texte.Contains(text);
            }
        }

        private static void warte(Func<bool> bedingung)
        {
            // Polls every 50 ms at most 300 times, about 15 seconds; the failure message lists the
            // names still registered.
            for (int i = 0; i < 300 && !bedingung(); i++) Thread.Sleep(50);
            Assert.True(bedingung(), string.Join(",", Server.clients.Keys));
        }

        private Teilnehmer verbinden(string name)
        {
            Teilnehmer t = new Teilnehmer(name);
            teilnehmer.Add(t);
            // The client counts as connected once the greeting text arrives.
            warte(() => t.hat("Verbindung hergestellt mit 127.0.0.1\r\n"));
            return t;
        }

        private Teilnehmer[] spielen(params string[] namen)
        {
            Teilnehmer[] spieler = namen.Select(verbinden).ToArray();
            // The first player requests a game and the others confirm automatically; each has
            // joined once it has received a card list.
            spieler[0].client.requestgame();
            foreach (Teilnehmer t in spieler) warte(() => t.karten != null);
            return spieler;
        }

        /// <summary>
        /// Wer dran ist, zieht, bis name dran ist
        /// </summary>
        private static void ziehenBis(Teilnehmer[] spieler, string name)
        {
            while (Server.Stapel.aktspielername != name)
            {
                string dran = Server.Stapel.aktspielername;
                // The player whose turn it is draws, then the loop waits until the turn moves so
                // that no second draw is sent.
                spieler.First(t => t.client.cName == dran).client.ziehekarte();
                warte(() => Server.Stapel.aktspielername != dran);
            }
        }

        [Fact]
        public void VerbindenUndVergebenerName()
        {
            Teilnehmer anna = verbinden("Anna");
            Teilnehmer bernd = verbinden("Bernd");
            Teilnehmer zweiteAnna = new Teilnehmer("Anna");
            warte(() => zweiteAnna.beendet);
            // A second client with a taken name is refused and its start returns, and the registry
            // keeps only the first two names.
            Assert.True(zweiteAnna.hat("Verbindung verweigert: Benutzername bereits registriert\r\n"));
            Assert.Equal(new[] { "Anna", "Bernd" }, Server.clients.Keys);

            // Ein Hostname statt einer IP
            Teilnehmer clara = new Teilnehmer("Clara", "localhost");
            teilnehmer.Add(clara);
            // The greeting echoes the host as it was given.
            warte(() => clara.hat("Verbindung hergestellt mit localhost\r\n"));

            // Bricht die Verbindung ohne Disconnect ab, erfahren es die anderen und der Name wird frei
            bernd.client.client.Client.Shutdown(SocketShutdown.Both);
            warte(() => anna.hat("Bernd hat den Chat verlassen\r\n"));
            // Removed so that Dispose does not stop this client again; the new client with the
            // same name is added by verbinden.
            teilnehmer.Remove(bernd);
            verbinden("Bernd");
        }

        [Fact]
        public void ServerStartetNachBesetztemPort()
        {
            Server zweiter = new Server();
            zweiter.showstate += delegate { };
            // The test's own server still holds the port, so this start fails.
            Assert.False(zweiter.start());
            server.stop();
            try
            {
                // With the first server stopped, the port is free again; finally releases it
                // before Dispose stops the first server once more.
                Assert.True(zweiter.start());
            }
            finally
            {
                zweiter.stop();
            }
        }

        [Fact]
        public void ChatErreichtAlle()
        {
            Teilnehmer anna = verbinden("Anna");
            Teilnehmer bernd = verbinden("Bernd");
            anna.client.send("Anna: Hallo\r\n");
            bernd.client.send("Bernd: Hallo\r\n");
            foreach (Teilnehmer t in teilnehmer)
            {
                // Every client, the sender included, receives both lines.
                warte(() => t.hat("Anna: Hallo\r\n") && t.hat("Bernd: Hallo\r\n"));
            }
        }

        [Fact]
        public void SpielZuZweitTeiltAusUndLehntFremdenZugAb()
        {
            Teilnehmer[] spieler = spielen("Anna", "Bernd");
            string dran = Server.Stapel.aktspielername;
            foreach (Teilnehmer t in spieler)
            {
                // Each hand has five cards and both counts read 5; the top card is in neither
                // hand, and the two hands share no card.
                Assert.Equal(5, t.karten.Length);
                Assert.Equal(new[] { "5", "5" }, t.anzahl);
                Assert.DoesNotContain(t.aktkart, t.karten);
                Assert.Equal(dran, t.aktplayer);
            }
            Assert.Empty(spieler[0].karten.Intersect(spieler[1].karten));

            Teilnehmer nichtDran = spieler.First(t => t.client.cName != dran);
            // A lay by the player who is not on turn is refused: the hand keeps 5 cards and the
            // turn does not move.
            nichtDran.client.legekarte(0);
            warte(() => nichtDran.hat("Du bist nicht dran!\r\n"));
            Assert.Equal(5, Server.Spielerhand[nichtDran.client.cName].Anzahl);
            Assert.Equal(dran, Server.Stapel.aktspielername);
        }

        [Fact]
        public void AufgebenGibtZugAnNaechstenSpieler()
        {
            Teilnehmer[] spieler = spielen("Anna", "Bernd", "Clara");
            // Anna sitzt auf dem ersten Platz
            ziehenBis(spieler, "Anna");
            // The first seat gives up, receives the last-place text, and the turn passes to the
            // second seat.
            spieler[0].client.aufgeben();
            warte(() => spieler[0].hat("Letzter...\r\n"));
            Assert.Equal("Bernd", Server.Stapel.aktspielername);
            warte(() => spieler[1].aktplayer == "Bernd");

            // The next seat's draw is accepted and moves the turn to the third seat.
            spieler[1].client.ziehekarte();
            warte(() => Server.Stapel.aktspielername == "Clara");
            Assert.False(spieler[1].hat("Du bist nicht dran!\r\n"));

            // Wer aufgegeben hat, bleibt im Chat, auch wenn er noch Karten anfordert
            spieler[0].client.send("Anna: Tschüss\r\n");
            warte(() => spieler[2].hat("Anna: Tschüss\r\n"));

            // Hat Clara den Chat verlassen, beendet Bernds Aufgeben das Spiel trotzdem
            spieler[2].client.stop();
            warte(() => !Server.clients.ContainsKey("Clara"));
            // With the third player gone, the remaining player's giving up still ends the game
            // with the last-place text.
            spieler[1].client.aufgeben();
            warte(() => spieler[1].hat("Letzter...\r\n"));
        }

        [Fact]
        public void GewinnenGibtZugAnNaechstenSpieler()
        {
            Teilnehmer[] spieler = spielen("Anna", "Bernd", "Clara");
            ziehenBis(spieler, "Bernd");
            // Bernd (mittlerer Platz) hält nur noch eine passende Karte, die keine 8 ist
            Karten.Karte letzte = Server.Stapel.ziehen();
            while (!Server.Stapel.aktkart.match(letzte) || letzte.wert == 1) letzte = Server.Stapel.ziehen();
            Karten hand = new Karten(false);
            hand.austeilen(letzte);
            Server.Spielerhand["Bernd"] = hand;

            // Laying index 0 empties that hand, wins first place and passes the turn to the third
            // seat.
            spieler[1].client.legekarte(0);
            warte(() => spieler[1].hat("Als 1. gewonnen!\r\n"));
            Assert.Equal("Clara", Server.Stapel.aktspielername);
        }
    }
}
