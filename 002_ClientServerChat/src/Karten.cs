using System;
using System.Collections.Generic;
using System.Linq;

namespace Client_Server_Chat
{
    public class Karten
    {
        private Random Rnd = new Random();//für Zufallszahlen

        private static readonly string[] KWerte = { "7", "8", "9", "10", "Bube", "Dame", "König", "Ass" };
        private static readonly string[] KFarben = { "Herz", "Pik", "Karo", "Kreuz" };

        //Verfügbare Karten im Kartenstapel: Die noch niemand im Huard hat
        private List<Karte>
            verfuegbarkarts;

        //Karten die bereits im Huard einzelner spieler sind
        private List<Karte>
            belegtekarts;

        //Gibt an, ob ein Spieler zweimal hintereinander ziehen soll
        public bool zweiziehen;

        //Anzahl der Karten
        public int Anzahl;

        public Karte aktkart;
        public string aktspielername;

        public Karten(bool Stapel)//wenn stapel = false, dann wird kein Stapel angelegt, sonst Stapel anlegen
        {
            //Für mehr Zufall beim Kartenmischer Random bissel im Voraus zur Seed-Erzeugung "erschüttern"
            for (int i = 0; i < DateTime.Now.Millisecond; i++)
                Rnd.Next();

            //Karten Stapel vorbereiten
            verfuegbarkarts = new List<Karte>();
            belegtekarts = new List<Karte>();

            //Beginn die Anzahl der im Stapel verfügbaren Karten
            Anzahl = 0;

            // With false the deck starts empty and aktkart stays at its default value.
            if (Stapel)
            {
                //Neue Karten Kollektion in den Stapel einfügen
                for (int i = 0; i < 4; i++)//Farben durchlaufen
                    for (int j = 0; j < 8; j++)//Werte durchlaufen
                        verfuegbarkarts.Add(new Karte(j, i));

                //Stapel ist jetzt mit 32 geordneten Spielkarten gefüllt
                Anzahl = 32;

                //Eine Karte für eine neue Runde aufdecken
                aktkart = ziehen();
            }
        }

        public Karte
            ElementAt(int id)
        {
            // Out-of-range ids give the placeholder card (-1,-1) rather than throwing; ToString on
            // it would fail, so callers must check before printing.
            if (id < 0 || id > belegtekarts.Count-1) // Id überprüfen
                return new Karte(-1,-1);

            return belegtekarts[id];
        }

        public bool
            austeilen(Karte kart)//eine Karte für einen Spieler austeilen
        {
            // Equality is by value and suit, so a card with the same pair counts as a duplicate
            // and is refused.
            if (belegtekarts.Contains(kart))//Karte schon belegt ?

                return false;

            else
            {
                belegtekarts.Add(kart);
                Anzahl++;

                return true;
            }
        }

        public bool legen(Karte kart)//Eine bereits ausgeteilte Karte aus dem Spiel ausscheiden
        {
            if (!belegtekarts.Contains(kart))//Karte belegt?
                return false;

            else
            {
                belegtekarts.Remove(kart);
                Anzahl--;

                return true;
            }
        }

        //Datenaustausch erlaubt eben die Übergabe von lesebaren Strings, keine Objekte. Daher...
        public string
            getallkarts()
        {
            string kartenliste = "";
            if (belegtekarts.Count == 0)
                return "";

            //alle Karten in String mit char(2) als Trennzeichen umwandeln. Das komische 2 damit Leerzeichen im Kartenname klappt
            for (int i = 0; i < belegtekarts.Count; i++)
                kartenliste += Convert.ToChar(2) + belegtekarts[i].ToString();

            //Am Ende das führende Trennzeichen entfernen
            return kartenliste.Substring(1);
        }

        public Karte ziehen()//einfach Karte an Spieler selber ziehen
        {
            if (verfuegbarkarts.Count == 0)//Karten alle? Keiner im Stapel mehr vorhanden

                return new Karte(-1,-1);

            else//randomize
            {
                // Upper bound is exclusive, so the index always falls inside the list; an empty
                // list never gets here because of the check above.
                int zufallsindex = Rnd.Next(0, verfuegbarkarts.Count);//Rnd Zahl je nach Anzahl der verfügbaren Karten
                // The drawn card moves from the available list to the dealt list, so it can never
                // be drawn twice.
                belegtekarts.Add(verfuegbarkarts[zufallsindex]);
                verfuegbarkarts.RemoveAt(zufallsindex);

                Anzahl--;

                return belegtekarts.Last();//bei mir angekommen
            }
        }

        public bool ablegen(Karte kart)//die aufgedeckte Karte zurücklegen und kart neu aufdecken
        {
            if (belegtekarts.Count == 0) return false;

            //Falls der Anwender die Aufkarte versuchen sollte wieder zurückzulegen
            if (verfuegbarkarts.Contains(kart) || aktkart == kart) return false;

            // The face-up card goes back into the draw pile and kart becomes the new face-up card.
            verfuegbarkarts.Add(aktkart);
            belegtekarts.Remove(aktkart);

            aktkart = kart; Anzahl++;

            return true;
        }



        public struct Karte
        {
            public int wert, farbe;

            public Karte(int wert, int farbe)
            {
                this.wert = wert;
                this.farbe = farbe;
            }

            public Karte(string wert, string farbe)//eigene Karte grob nachstellen
            {
                // An unknown name gives -1 from Array.IndexOf, which makes ToString throw later.
                this.wert = Array.IndexOf(KWerte, wert);
                this.farbe = Array.IndexOf(KFarben, farbe);
            }

            public override string ToString()
            {
                return KFarben[farbe] + " " + KWerte[wert];
            }

            public bool match(int wert, int farbe)
            {
                // Value index 4 is the fifth entry of KWerte and matches any card, just like an
                // equal value or an equal suit.
                if (wert == this.wert || farbe == this.farbe || wert == 4)//Karten "Vergleich" für ausspielen
                    return true;

                return false;
            }

            public bool match(Karte kart)
            {

                if (kart.wert == wert || kart.farbe == farbe || kart.wert == 4)
                    return true;

                return false;
            }

            public Karte parse(string kart)
            {

                // Expects "wert.farbe" as two integers, e.g. "3.1" gives wert 3 and farbe 1; a
                // missing dot or a non-number throws.
                int wert = Convert.ToInt32(kart.Split('.')[0]);//Kartenwert
                int farbe = Convert.ToInt32(kart.Split('.')[1]);//Kartenfarbe

                return new Karte(wert, farbe);
            }

            /// <summary>
            /// Overriding == and != without Equals and GetHashCode means List.Contains and Remove
            /// still go through the default struct field comparison.
            /// </summary>
            public static bool operator ==(Karte kart, Karte kart2)
            {
                return (kart.wert == kart2.wert && kart.farbe == kart2.farbe);
            }

            public static bool operator !=(Karte kart, Karte kart2)
            {
                return (kart.wert != kart2.wert || kart.farbe != kart2.farbe);
            }
        }
    }
}
