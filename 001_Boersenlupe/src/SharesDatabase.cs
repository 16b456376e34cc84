/*
 * Wraps one Npgsql connection to a PostgreSQL database, using the connection string from the
 * application settings, and reads share data from tables in the student1 schema. Callers must call
 * open first, because every query method uses the connection that open creates, and call close
 * when done. getAllShares and getMonthlyShares turn joined rows, ordered by id, into Share and
 * MonthShare objects. writelastchange records the current time for an id and creates its table if
 * the first attempt fails. Errors go to MessageOutput instead of being thrown, except in
 * getMonthlyShares, which has no catch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Npgsql;
namespace Boersenlupe
{
    class SharesDatabase
    {
        private string connection_string;
        /// <summary>
        /// Null until open runs; each call to open replaces it with a new connection.
        /// </summary>
        private NpgsqlConnection conn;
        public SharesDatabase()
        {
            connection_string=Properties.Settings.Default.connection_string;
        }
        public bool open()
        {
            try
            {
                conn = new NpgsqlConnection(connection_string);                    
                conn.Open();
                if (conn.State == ConnectionState.Open)
                {
                    return true;
                }
                else
                {
                    return false;
                }                
            }
            catch (Exception ex)
            {
                // On any exception, such as an unreachable server, the short message goes to
                // MessageOutput.show and the full text with stack trace goes to writeError, and
                // false is returned.
                MessageOutput.show(ex.Message);
                MessageOutput.writeError(ex.ToString());
                return false;
            }
              
           
        }
        public void writelastchange(int id)
        {//Schreibt Datum der letztenn Aktualisierung
            NpgsqlCommand query = new NpgsqlCommand("select Count(*) from student1.lastakt where id=@id", conn);
            query.Parameters.AddWithValue("@id", id);
            try
            {
                // A count of exactly 1 means a row for this id exists, so it is updated; any other
                // count, including 0, leads to an insert.
                if (Convert.ToInt16(query.ExecuteScalar()) == 1)
                {
                     // The current time is written into the SQL text as year-month-day
                     // hours:minutes:seconds in 24-hour form.
                     query = new NpgsqlCommand("Update student1.lastakt set aktuell='"+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"' where id=@id", conn);      

                }
                else
                {
                    query = new NpgsqlCommand("Insert Into student1.lastakt (id,aktuell) values (@id,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')", conn);
                    
                }
                // The replacement command starts without parameters, so @id must be bound again
                // here.
                query.Parameters.AddWithValue("@id", id);
                query.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Any failure above, not only a missing table, leads here; after creating the
                // table the method calls itself to write the row. If creation also fails, the
                // first exception ex is reported, not the creation error.
                try
                {//Versuch Datentabelle zu erstellen, falls nicht vorhanden
                    query = new NpgsqlCommand("Create Table student1.lastakt (id integer PRIMARY KEY,aktuell timestamp  NOT NULL)", conn);
                    query.ExecuteNonQuery();
                    writelastchange(id);
                }
                catch(Exception){
                    MessageOutput.show(ex.Message);
                    MessageOutput.writeError(ex.ToString());
                }

            }

        }
        public List<MonthShare> getMonthlyShares()
        {
            List<MonthShare> rtn = new List<MonthShare>();
            // Columns 1 to 12 are the January to December values and column 13 is the id, matching
            // the reader indices below.
            NpgsqlCommand command = new NpgsqlCommand("select s.name,j.januar,j.februar,j.maerz,j.april,j.mai,j.juni,j.juli,j.august,j.september,j.oktober,j.november,j.dezember,j.id from student1.jahtesschnitt as j, student1.stammdaten as s where s.id=j.id Order by s.id;",conn);
            NpgsqlDataReader DataReader = command.ExecuteReader();
            while (DataReader.Read())
            {
                // Exceptions from the query or the reader reach the caller, because this method
                // has no catch.
                rtn.Add(new MonthShare(DataReader.GetString(0), new float[] { DataReader.GetFloat(1), DataReader.GetFloat(2), DataReader.GetFloat(3), DataReader.GetFloat(4), DataReader.GetFloat(5), DataReader.GetFloat(6), DataReader.GetFloat(7), DataReader.GetFloat(8), DataReader.GetFloat(9), DataReader.GetFloat(10), DataReader.GetFloat(11), DataReader.GetFloat(12) }, DataReader.GetInt32(13)));

            }
            return rtn;
        }
        public List<Share> getAllShares()
        {
            DataSet ds = new DataSet();
            DataTable dt= new DataTable();
            List<Share> rtn=new List<Share>();
            try
            {
                // The loop below reads id and wert1 through wert30 by name from the d.* columns.
                string stm = "select s.name,s.branche,s.kurs,s.indexgewicht,s.aktienindex,d.* from student1.stammdaten as s inner join student1.dreissigtagedurchschnitt as d on s.id=d.id Order by s.id;";
                NpgsqlDataAdapter npda = new NpgsqlDataAdapter(stm, conn);
                npda.Fill(ds);
                dt = ds.Tables[0];
                Share temp;
                foreach(System.Data.DataRow DataR in dt.Rows){
                    temp=new Share();
                    temp.id=Convert.ToInt32(DataR["id"]);
                    temp.name=DataR["name"].ToString();
                    temp.sector=DataR["branche"].ToString();
                    temp.price=Convert.ToDouble(DataR["kurs"]);
                    temp.indexweighting=Convert.ToDouble(DataR["indexgewicht"]);
                    temp.shareindex=DataR["aktienindex"].ToString();
                    temp.past30=new double[30];
                    for (int i = 0; i < 30; i++)
                    {
                        // Index i reads column wert(i+1), so past30[0] holds wert1 and past30[29]
                        // holds wert30.
                        temp.past30[i] = Convert.ToDouble(DataR["wert"+(i+1)]);
                    }
                    rtn.Add(temp);
                }
               
                
                return rtn;
            }
            catch (Exception ex)
            {
                MessageOutput.show(ex.Message);
                MessageOutput.writeError(ex.ToString());
                // On error the method returns null rather than an empty list, so callers must
                // check for null.
                return null;
            }
            
        }
        public bool close()
        {
            // Requires that open has run; the method reports true whenever Close does not throw.
            conn.Close();
            return true;
        }
    }
}
