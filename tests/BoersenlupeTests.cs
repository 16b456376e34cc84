/*
 * Integration tests for ShareEvaluation against a PostgreSQL test database. The constructor runs
 * before each test: it points the application setting at that database, rebuilds the student1
 * schema from schema.sql and inserts three shares through aktie. starten mirrors the periodic
 * update loop on a background thread. It hands each refreshed table to the test thread through a
 * BlockingCollection, which naechste drains with a timeout. The last two tests call evaluate
 * directly instead, and every expected number follows from the fixture values.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using Boersenlupe;
using Npgsql;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Börsenlupe gegen PostgreSQL: die Testdatenbank wird vor jedem Test neu angelegt
    /// </summary>
    public class BoersenlupeTests
    {
        private const string verbindung = "Server=localhost;Port=5432;User Id=dbuser;Password=dbuser;Database=boersenlupe_test;";

        public BoersenlupeTests()
        {
            // Die Tests laden ihre eigenen Daten in eine eigene Datenbank
            Boersenlupe.Properties.Settings.Default["connection_string"] = verbindung;
            // Dropping with cascade removes every object left by earlier tests before schema.sql
            // recreates them; the script is read from the test output directory.
            sql("drop schema if exists student1 cascade;" + File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
            // Zwei Aktien in LUPE mit Gewicht 0.5, eine in TECH; Verlauf konstant gleich dem Kurs
            aktie(10, "A", 100, 0.5, "LUPE", 1);
            aktie(20, "B", 200, 0.5, "LUPE", 13);
            aktie(30, "C", 50, 1, "TECH", 25);
        }

        private void sql(string befehl, params object[] werte)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(verbindung))
            {
                conn.Open();
                NpgsqlCommand command = new NpgsqlCommand(befehl, conn);
                // Values bind in order as p0, p1 and so on, matching the @p0 and @p1 placeholders;
                // each call opens and disposes its own connection.
                for (int i = 0; i < werte.Length; i++) command.Parameters.AddWithValue("p" + i, werte[i]);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Monatswerte: januar = monat1, februar = monat1 + 1, ...
        /// </summary>
        private void aktie(int id, string name, double kurs, double gewicht, string index, float monat1)
        {
            sql("insert into student1.stammdaten values (@p0, @p1, 'Test', @p2, @p3, @p4)", id, name, kurs, gewicht, index);
            // The kurs parameter fills all 30 day columns, so the 30-day history is flat at the
            // current price.
            sql("insert into student1.dreissigtagedurchschnitt values (@p0, " + string.Join(", ", Enumerable.Repeat("@p1", 30)) + ")", id, kurs);
            // Month m, from 0 to 11, stores monat1 + m, so monat1 = 1 gives 1 to 12 and 13 gives
            // 13 to 24; the one parameter is reused in every expression.
            sql("insert into student1.jahtesschnitt values (@p0, " + string.Join(", ", Enumerable.Range(0, 12).Select(m => "@p1 + " + m)) + ")", id, monat1);
        }

        /// <summary>
        /// Startet die Aktualisierung wie Program.Main; der Listener ruft update() wie das Fenster
        /// </summary>
        private static BlockingCollection<DataTable> starten(ShareEvaluation auswertung)
        {
            BlockingCollection<DataTable> geladen = new BlockingCollection<DataTable>();
            // Each notification runs update and then queues the resulting table, so every queued
            // table is one completed load.
            auswertung.listeners += delegate { auswertung.update(); geladen.Add(auswertung.dt); };
            Thread updateT = new Thread(new ThreadStart(auswertung.updatePeriodically));
            // The thread is a background thread, so a loop that is still running cannot keep the
            // test process alive.
            updateT.IsBackground = true;
            updateT.Start();
            return geladen;
        }

        private static DataTable naechste(BlockingCollection<DataTable> geladen)
        {
            DataTable dt;
            // Waits up to 20 seconds for the next load and fails the test if none arrives.
            Assert.True(geladen.TryTake(out dt, 20000), "keine Aktualisierung");
            return dt;
        }

        [Fact]
        public void LadenBerechnetAktienUndIndizes()
        {
            ShareEvaluation auswertung = new ShareEvaluation();
            DataTable dt = naechste(starten(auswertung));
            auswertung.stop();

            Assert.Equal(new[] { "A", "B", "C" }, dt.Rows.Cast<DataRow>().Select(r => (string)r["name"]));
            Assert.Equal(3, auswertung.shareCount);
            Assert.Equal(2, auswertung.indiceCount);
            Index lupe = auswertung.getIndice(0);
            Assert.Equal("LUPE", lupe.name);
            // Weighted: 0.5 × 100 + 0.5 × 200 = 150; unweighted: 100 + 200 = 300; TECH holds only
            // C, so 1 × 50 = 50.
            Assert.Equal(150, lupe.points);
            Assert.Equal(300, lupe.unweightedPoints);
            Assert.Equal(Enumerable.Repeat(150.0, 30), lupe.past);
            Assert.Equal(Enumerable.Repeat(100.0, 30), auswertung.getShareByName("A").past30);
            Index tech = auswertung.getIndice(1);
            Assert.Equal(50, tech.points);
            Assert.Equal(Enumerable.Repeat(50.0, 30), tech.past);
        }

        [Fact]
        public void KursaenderungGibtDeltaUndLastakt()
        {
            ShareEvaluation auswertung = new ShareEvaluation();
            BlockingCollection<DataTable> geladen = starten(auswertung);
            DataTable erste = naechste(geladen);
            // Between the two loads, the price of B drops from 200 to 112.5, a change of -87.5.
            sql("update student1.stammdaten set kurs = @p0 where id = @p1", 112.5, 20);
            // Eine neue Aktie hinter B hat noch keine Änderung
            aktie(25, "D", 70, 1, "TECH", 1);
            DataTable zweite = naechste(geladen);
            auswertung.stop();

            // The first load has nothing to compare against, so every delta is zero.
            Assert.All(erste.Rows.Cast<DataRow>(), r => Assert.Equal(0.0, r["Δkurs"]));
            // Four rows: B carries -87.5, while the new share D and the unchanged A and C carry 0.
            Assert.Equal(new[] { 0.0, -87.5, 0.0, 0.0 }, zweite.Rows.Cast<DataRow>().Select(r => (double)r["Δkurs"]));
            using (NpgsqlConnection conn = new NpgsqlConnection(verbindung))
            {
                conn.Open();
                // lastakt must hold exactly the changed share; id reads back as an int and
                // count(*) as a 64-bit long, hence 1L.
                Assert.Equal(20, new NpgsqlCommand("select id from student1.lastakt", conn).ExecuteScalar());
                Assert.Equal(1L, new NpgsqlCommand("select count(*) from student1.lastakt", conn).ExecuteScalar());
            }
        }

        [Fact]
        public void Monatswerte()
        {
            ShareEvaluation auswertung = new ShareEvaluation();
            // evaluate is called directly, without the update thread.
            Assert.True(auswertung.evaluate());

            // Month index 1 is the second stored month, monat1 + 1: 1 + 1 = 2, 13 + 1 = 14, 25 + 1
            // = 26.
            Assert.Equal(new[] { "A:2", "B:14", "C:26" }, auswertung.getmonthsShares(1).Select(m => m.name + ":" + m.werte[0]));
            // Across shares for month 1: (2 + 14 + 26) / 3 = 14; across months for share 1, B: (13
            // + … + 24) / 12 = 18.5.
            Assert.Equal(14f, auswertung.getMeanShare(1));
            Assert.Equal(18.5f, auswertung.getMeanMonth(1));

            // Months outside 0 to 11 give null or -1, as does share index 3 when only 0 to 2
            // exist.
            Assert.Null(auswertung.getmonthsShares(12));
            Assert.Null(auswertung.getmonthsShares(-1));
            Assert.Equal(-1f, auswertung.getMeanShare(12));
            Assert.Equal(-1f, auswertung.getMeanMonth(3));
        }

        [Fact]
        public void SucheNachNameUndId()
        {
            ShareEvaluation auswertung = new ShareEvaluation();
            Assert.True(auswertung.evaluate());

            Assert.Equal(20, auswertung.getShareByName("B").id);
            Assert.Equal("C", auswertung.getShareByID(30).name);
            // Index 0 is LUPE, which holds A and B.
            Assert.Equal(new[] { "A", "B" }, auswertung.getSharesByIIndex(0).Select(s => s.name));
            // Unknown names, ids and positions yield null rather than throwing.
            Assert.Null(auswertung.getShareByName("X"));
            Assert.Null(auswertung.getShareByID(2));
            Assert.Null(auswertung.getIndice(2));
            Assert.Null(auswertung.getShareByIndex(3));
        }
    }
}
