/*
 * Copies customer records from a chosen source into the SQL Server database named by ConnString.
 * The source can be Paradox or Access tables, text exports, or another SQL Server or MySQL
 * database. A caller sets ResourcePath, and Password for the Access source, and can test the
 * source with TestConn, CheckAccess, CheckDatabase or CheckMySqlDatabase. BeginImportData then
 * starts one loader on a thread-pool thread, and LoadDataComplete stores its outcome in Result and
 * raises FinSyncEvent. Each loader builds an ordered list of SqlBatch statements per customer: a
 * customer insert that returns the new identity, then address, phone and street inserts that use
 * it. Sqlbatchexec runs these lists in chunks, one transaction per chunk.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Data.SqlClient;
using System.Runtime.Remoting.Messaging;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace InputCustomer
{
    #region DataBase Import
    /// <summary>
    /// DataBase Import
    /// </summary>
    static class ImportData
    {
        /// <summary>
        /// Shared outcome flag. Loaders write it as they finish or fail, and LoadDataComplete then
        /// overwrites it with the loader's return value, or false if the loader threw. FinSyncEvent
        /// handlers should read it only after the event fires.
        /// </summary>
        internal static bool Result = false;

        /// <summary>
        /// Signature of the completion notification. It carries no arguments, so listeners read
        /// Result to learn whether the import worked.
        /// </summary>
        public delegate void FinSync();

        /// <summary>
        /// Raised once per started import, from the thread-pool thread that ran the loader. Windows
        /// Forms handlers must marshal to the UI thread before they touch controls.
        /// </summary>
        public static event FinSync FinSyncEvent;

        /// <summary>
        /// Invokes FinSyncEvent directly, so at least one handler must be attached before
        /// BeginImportData is called.
        /// </summary>
        public static void SendFinSync()
        {
            FinSyncEvent();
        }


        /// <summary>
        /// 网上订餐的连接字符串（ConnectionString）
        /// </summary>
        internal static string ConnString { get; set; }

        /// <summary>
        ///  资源路径（Microsoft Access *.db or Paradox *.semdb ...）
        /// </summary>
        internal static string ResourcePath { get; set; }

        /// <summary>
        /// 资源数据库帐户密码
        /// </summary>
        internal static string Password { get; set; }

        /// <summary>
        /// 执行SQL批处理
        /// </summary>
        /// <param name="bsl"></param>
        private static bool Sqlbatchexec(IList<SqlBatch> bsl)
        {
            // Starts as true, so an empty list counts as success without opening a connection;
            // only the outer catch sets it to false.
            bool returned = true;
            // Holds the last scalar returned by an IsReturn statement, normally the SCOPE_IDENTITY
            // of the customer just inserted. It starts at 0 on every call, so a chunk must begin
            // with a customer insert. The loaders flush only after a whole customer group, so each
            // chunk does begin that way.
            object spvalue = 0;
            // Without this check an empty list would still open a connection and commit an empty
            // transaction.
            if (bsl.Count != 0)
            {
                using (SqlConnection myConnection = new SqlConnection(ConnString))
                {
                    myConnection.Open();
                    // All statements in the list share this one transaction. A chunk of 50
                    // customers is committed as a whole or not at all, while chunks committed by
                    // earlier calls stay in the database.
                    SqlTransaction myTransaction = myConnection.BeginTransaction();
                    SqlCommand myCommand = myConnection.CreateCommand();
                    myCommand.Transaction = myTransaction;
                    try
                    {
                        // Runs the statements strictly in list order. Address and phone inserts
                        // depend on the customer insert placed just before them, because their
                        // SpIn value is taken from spvalue.
                        for (int i = 0; i < bsl.Count; i++)
                        {
                            SqlBatch sb = bsl[i];
                            myCommand.CommandText = sb.SqlText;
                            myCommand.Parameters.Clear();
                            // The command object is reused for every statement, so the collection
                            // is cleared first. Otherwise parameters from the previous statement
                            // would stay attached and clash on reused names such as @CustomerID.
                            if (sb.Sp != null)
                                foreach (SqlParameter sp in sb.Sp)
                                    myCommand.Parameters.Add(sp);
                            // Dependent rows get their foreign key here. For example, a customer
                            // insert that returns 431 makes every following SpIn batch send
                            // @CustomerID = 431 until the next customer insert replaces it.
                            if (sb.SpIn != null)
                            {
                                sb.SpIn.Value = spvalue;
                                myCommand.Parameters.Add(sb.SpIn);
                            }
                            // A statement that throws is logged and the batch rolls back, so no
                            // phone or address is attached to another customer's ID.
                            try
                            {
                                // IsReturn statements end in SELECT SCOPE_IDENTITY(), so
                                // ExecuteScalar yields the new row's identity; the other
                                // statements return nothing useful.
                                if (sb.IsReturn)
                                    spvalue = myCommand.ExecuteScalar();
                                else
                                    myCommand.ExecuteNonQuery();
                            }
                            catch (Exception e)
                            {
                                StreamWriter log = new StreamWriter("error.log", true, Encoding.UTF8);
                                log.WriteLine(DateTime.Now + "\n" + e);
                                log.WriteLine(sb.SqlText);
                                if (sb.Sp != null)
                                    foreach (SqlParameter sp in sb.Sp)
                                        log.WriteLine(sp.ParameterName + ":" + sp.Value);
                                log.Close();
                                // Rethrows after logging the failing SQL and its parameters, so
                                // the outer catch can roll back the whole chunk and report false.
                                throw;
                            }
                        }
                        // Reached only when every statement succeeded.
                        myTransaction.Commit();
                    }
                    catch (Exception e)
                    {
                        StreamWriter log = new StreamWriter("error.log", true, Encoding.UTF8);
                        log.WriteLine(DateTime.Now + "\n" + e);
                        log.Close();
                        // Undoes every statement of this chunk, including those that ran before
                        // the failing one.
                        myTransaction.Rollback();
                        returned = false;
                    }
                    finally
                    {
                        // Runs on success and on failure alike. The caller only sees the boolean
                        // result, never an exception from the database.
                        myConnection.Close();
                        myCommand.Dispose();
                        myTransaction.Dispose();
                    }
                }
            }
            // True when the list was empty or committed, false when any statement failed.
            return returned;
        }

        /// <summary>
        /// Delivery charge written to addresses by the loaders that call SetDc; it is reset to zero
        /// before each of those imports.
        /// </summary>
        private static decimal _deliveryCharge;

        /// <summary>
        /// Called at the start of LoadParTechData and LoadCaptivaData, so their address rows always
        /// carry a delivery charge of 0.
        /// </summary>
        private static void SetDc()
        {
            _deliveryCharge = 0M;
        }

        /// <summary>
        /// One SQL statement with its parameters. IsReturn marks a statement whose scalar result
        /// becomes the next SpIn value. SpIn, when set, receives that value just before the
        /// statement runs. A default instance has a null SqlText, which callers use as the "nothing
        /// to run" signal.
        /// </summary>
        private struct SqlBatch
        {
            internal string SqlText { get; set; }
            internal SqlParameter[] Sp { get; set; }
            internal bool IsReturn { get; set; }
            internal SqlParameter SpIn { get; set; }
        }

        /// <summary>
        /// 有些地址以数字开头
        /// </summary>
        private static readonly Regex Reg = new Regex(@"\d(\w+)?");

        /// <summary>
        /// 获取街道地址
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        private static SqlBatch GetStreet(string address)
        {
            // Left at its default, with a null SqlText, when no street can be found, so callers
            // test SqlText before adding it.
            var sqlBatch = new SqlBatch();
            // Splits on commas and spaces only to test the first token; the street name itself is
            // cut from the original string.
            string[] splitAddress = address.Split(new char[] { ',', ' ' });
            // Reg is not anchored, so the first token qualifies if it holds a digit anywhere;
            // "12B" and "A1" pass, "Flat" does not. A single-token address never yields a street.
            if (splitAddress.Length > 1 && Reg.IsMatch(splitAddress[0]))
            {
                // Drops the first token and the one separator after it. For example, "12 High
                // Street" gives first token "12", and removing 3 characters leaves "High Street".
                string streetName = address.Remove(0, splitAddress[0].Length + 1);
                // Caps the street name at 100 characters, the same cap the loaders apply to
                // addresses.
                if (streetName.Length > 100)
                    streetName = streetName.Substring(0, 100);
                // Inserts the street only if that exact name is not stored yet, so repeated
                // addresses on one street add a single Street row.
                sqlBatch.SqlText = "IF NOT Exists (SELECT ID FROM Street WHERE StreetName = @StreetName) INSERT INTO Street (StreetName) Values (@StreetName)";
                sqlBatch.Sp = new[] { new SqlParameter("@StreetName", streetName) };
                sqlBatch.IsReturn = false;
            }

            // Returns a batch with no SpIn, so running it does not change the customer identity
            // held by Sqlbatchexec.
            return sqlBatch;
        }

        /// <summary>
        /// Checks that the Paradox source can be opened before an import. Only types 1 and 2 are
        /// tested; any other type returns false without opening anything.
        /// </summary>
        internal static bool TestConn(int type)
        {
            var connection = false;

            switch (type)
            {
                case 1:
                case 2:
                    // ResourcePath loses its last character before use, so a folder path given
                    // with a trailing separator, such as C:\data\, is passed as C:\data. It is
                    // also wrapped in single quotes inside the connection string.
                    using (var myConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;User ID=Admin;Data Source='" + ResourcePath.Remove(ResourcePath.Length - 1, 1) + "';Extended Properties=Paradox 5.X;Persist Security Info=False"))
                    {
                        try
                        {
                            // Open and close is the whole test; any failure is logged and turns
                            // into false instead of reaching the caller.
                            myConnection.Open();
                            myConnection.Close();
                            connection = true;
                        }
                        catch (Exception e)
                        {
                            StreamWriter log = new StreamWriter("error.log", true, Encoding.UTF8);
                            log.WriteLine(DateTime.Now.ToString());
                            log.WriteLine("TestConn");
                            log.WriteLine(e.ToString());
                            log.Close();
                            connection = false;
                        }
                    }
                    break;
            }
            return connection;
        }

        /// <summary>
        /// Completion callback for every loader started by BeginImportData. It runs on the
        /// thread-pool thread that executed the loader.
        /// </summary>
        private static void LoadDataComplete(IAsyncResult ar)
        {
            // Result is what the loader returned, or false, logged, when it threw.
            try
            {
                // The AsyncResult gives back the MethodSync delegate that was started, and
                // EndInvoke returns the loader's bool or rethrows an exception the loader did not
                // catch itself.
                Result = ((MethodSync)((AsyncResult)ar).AsyncDelegate).EndInvoke(ar);
            }
            catch (Exception e)
            {
                StreamWriter log = new StreamWriter("error.log", true, Encoding.UTF8);
                log.WriteLine(DateTime.Now.ToString());
                log.WriteLine("LoadDateComplete");
                log.WriteLine(e.ToString());
                log.Close();
                Result = false;
            }
            // Raised after Result is final, on both success and failure.
            ImportData.SendFinSync();
        }

        /// <summary>
        /// Runs the loader on a thread-pool thread and returns at once. LoadDataComplete fires the
        /// finish event whatever the loader returned. Types outside 0 to 7 start nothing, and no
        /// event follows.
        /// </summary>
        internal static void BeginImportData(int type)
        {
            // Every case starts its loader through delegate BeginInvoke with no state object, and
            // LoadDataComplete recovers the delegate from the IAsyncResult. Type 0 reads text
            // exports from subfolders, types 1 and 2 read Paradox tables, type 3 a text file,
            // types 4 and 6 Access files, type 5 SQL Server and type 7 MySQL.
            AsyncCallback LoadDataCallBack = LoadDataComplete;
            switch (type)
            {
                case 0:
                    MethodSync ms = LoadCaptivaData;
                    ms.BeginInvoke(LoadDataCallBack, null);
                    break;
                case 1:
                    MethodSync mss = LoadParTechData;
                    mss.BeginInvoke(LoadDataCallBack, null);
                    break;
                case 2:
                    MethodSync m = LoadEatChoice;
                    m.BeginInvoke(LoadDataCallBack, null);
                    break;
                case 3:
                    MethodSync mc = LoadDpData;
                    mc.BeginInvoke(LoadDataCallBack, null);
                    break;
                case 4:
                    MethodSync m4 = LoadOldPelterexData;
                    m4.BeginInvoke(LoadDataCallBack, null);
                    break;
                case 5:
                    MethodSync m5 = LoadNewPelterexData;
                    m5.BeginInvoke(LoadDataCallBack, null);
                    break;
                case 6:
                    MethodSync m6 = LoadFastEatData;
                    m6.BeginInvoke(LoadDataCallBack, null);
                    break;
                case 7:
                    MethodSync m7 = LoadZenithData;
                    m7.BeginInvoke(LoadDataCallBack, null);
                    break;
            }
        }

        /// <summary>
        /// Checks that the target database at ConnString can be opened. Failures are logged to
        /// error.log and reported as false, not thrown.
        /// </summary>
        internal static bool CheckConnection()
        {
            using (var myConnection = new SqlConnection(ConnString))
            {
                try
                {
                    myConnection.Open();
                    myConnection.Close();
                    return true;
                }
                catch (Exception e)
                {
                    StreamWriter log = new StreamWriter("error.log", true, Encoding.UTF8);
                    log.WriteLine(DateTime.Now.ToString());
                    log.WriteLine("CheckConnection");
                    log.WriteLine(e.ToString());
                    log.Close();
                    return false;
                }
            }
        }
        /// <summary>
        /// Signature shared by all loaders, so BeginImportData can start any of them and
        /// LoadDataComplete can end any of them.
        /// </summary>
        private delegate bool MethodSync();
        /// <summary>
        /// Line separator for the text exports; carriage returns are stripped before the split, so
        /// both CRLF and LF files divide the same way.
        /// </summary>
        private static readonly string[] SplitStr = { "\n" };

        /// <summary>
        /// Reads the Paradox CUSTOMER table row by row and inserts a customer, an optional phone,
        /// and an optional address with its street. Columns are read by position, so the source
        /// table must keep its column order.
        /// </summary>
        private static bool LoadParTechData()
        {
            // Same trailing-character trim of ResourcePath as TestConn, without the quotes.
            using (OleDbConnection connection = new OleDbConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0;User ID=Admin;Data Source={0};Extended Properties=Paradox 5.X;Persist Security Info=False", ResourcePath.Remove(ResourcePath.Length - 1, 1))))
            {
                using (OleDbCommand command = new OleDbCommand("SELECT * FROM CUSTOMER", connection))
                {
                    try
                    {
                        int count = 0;
                        IList<SqlBatch> bs = new List<SqlBatch>();
                        // Resets the delivery charge these address rows will carry to 0.
                        SetDc();
                        connection.Open();
                        using (OleDbDataReader reader = command.ExecuteReader())
                        {
                            while (reader != null && reader.Read())
                            {
                                // The name is built from ordinal 4, a space and ordinal 3, so two
                                // empty columns still give a one-space name.
                                bs.Add(new SqlBatch
                                {
                                    SqlText = "INSERT INTO Customer (Name, AccountCreatedTime, Expenditure, LastOrderTime, OrderQty) Values(@Name, @AccountCreatedTime, @Expenditure, @LastOrderTime, @OrderQty); SELECT SCOPE_IDENTITY()",
                                    Sp = new[] { new SqlParameter("@Name", reader[4] + " " + reader[3]), new SqlParameter("@AccountCreatedTime", reader[22]), new SqlParameter("@Expenditure", reader[32]), new SqlParameter("@OrderQty", reader[31]), new SqlParameter("@LastOrderTime", reader[17]) },
                                    IsReturn = true
                                });
                                // Adds a phone row only when ordinal 2 is non-empty. A customer
                                // without a phone keeps just the customer insert and perhaps the
                                // address.
                                if (reader[2].ToString().Length != 0)
                                    bs.Add(new SqlBatch
                                    {
                                        SqlText = "INSERT INTO CustomerPhone (CustomerID, PhoneNumber, Expire, frequency, DefaultSMSPhone) VALUES (@CustomerID, @PhoneNumber, 0, 0, 1)",
                                        IsReturn = false,
                                        Sp = new[] { new SqlParameter("@PhoneNumber", reader[2]), new SqlParameter("@isDefault", true) },
                                        SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                                    });
                                // The address and street are added only when ordinal 7 is
                                // non-empty. The stored address joins ordinal 6 and ordinal 7 with
                                // a space.
                                if (reader[7].ToString().Length != 0)
                                {
                                    bs.Add(new SqlBatch
                                    {
                                        SqlText = "INSERT INTO CustomerAddress (CustomerID, DeliveryCharge, Expire, Address, WebCustomerAddressID, frequency) Values (@CustomerID, @DeliveryCharge, 0, @Address, 0, 0)",
                                        Sp = new[] { new SqlParameter("@Address", reader[6] + " " + reader[7]), new SqlParameter("@DeliveryCharge", _deliveryCharge) },
                                        IsReturn = false,
                                        SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                                    });
                                    // Uses ordinal 7 directly as the street name instead of going
                                    // through GetStreet. The street is inserted unless it already
                                    // exists.
                                    bs.Add(new SqlBatch
                                    {
                                        SqlText = "IF NOT Exists (SELECT ID FROM Street WHERE StreetName = @StreetName) INSERT INTO Street (StreetName) Values (@StreetName)",
                                        Sp = new[] { new SqlParameter("@StreetName", reader[7]) },
                                        IsReturn = false
                                    });
                                }

                                count++;
                                // Flushes after every 50 customers. After a failed flush the
                                // loader returns at once, leaving earlier chunks committed.
                                if (count == 50)
                                {
                                    var resu = Sqlbatchexec(bs);
                                    bs.Clear();
                                    count = 0;
                                    if (!resu)
                                    {
                                        Result = false;
                                        return false;
                                    }
                                }
                            }
                            // Sends the remaining fewer-than-50 customers; an empty remainder
                            // counts as success.
                            Result = bs.Count == 0 || Sqlbatchexec(bs);
                        }
                    }
                    catch (Exception e)
                    {
                        // Any reader or connection error is logged here and turned into false, so
                        // this loader does not throw into LoadDataComplete.
                        StreamWriter log = new StreamWriter("error.log", true, Encoding.UTF8);
                        log.WriteLine(DateTime.Now.ToString());
                        log.WriteLine("LoadParTechDate");
                        log.WriteLine(e.ToString());
                        log.Close();
                        Result = false;
                    }
                }

                // Returns the shared flag as last set above, which LoadDataComplete then stores
                // again.
                return Result;
            }
        }

        /// <summary>
        /// 到Captiva的数据
        /// </summary>
        private static bool LoadCaptivaData()
        {
            // Walks each immediate subfolder of ResourcePath and treats every file in it as one
            // customer record. Files directly in ResourcePath or deeper than one level are not
            // read. Nothing here catches exceptions; an unreadable file ends the import through
            // LoadDataComplete.
            IList<SqlBatch> bs = new List<SqlBatch>();
            SetDc();
            int count = 0;
            foreach (string directory in Directory.GetDirectories(ResourcePath))
                foreach (string file in Directory.GetFiles(directory))
                {
                    using (FileStream fileStream = new FileStream(file, FileMode.Open))
                    {
                        fileStream.Seek(0, SeekOrigin.Begin);
                        StreamReader streamReader = new StreamReader(fileStream);
                        // Produces one array entry per non-empty line, so blank lines do not shift
                        // the field positions used below.
                        string[] value = streamReader.ReadToEnd().Replace("\r", "").Split(SplitStr, StringSplitOptions.RemoveEmptyEntries);
                        streamReader.Close();
                        fileStream.Close();
                        // Files that do not have exactly 22 non-empty lines are skipped silently.
                        if (value.Length == 22)
                        {
                            //总共22个字段排除最后5个字段（）只剩下17个字段，这是为什么？排除第0，1，2个字段（）还剩下15个字段对应数据库.
                            for (int i = 3; i < 18; i++)
                                if (value[i].Length >= 41)
                                    value[i] = value[i].Remove(value[i].Length - 1, 1).Remove(0, 40).Trim();

                            //客人最近下单时间
                            string[] splitString = value[13].Split('/');
                            // value[9] gives the order count; a value that does not parse leaves
                            // 0, which is stored as 1 further down.
                            int num;
                            int.TryParse(value[9], out num);
                            DateTime accountTime;
                            try
                            {
                                // The date is read as day/month/year: "05/11/2012" splits into day
                                // 5, month 11, year 2012. Any parse or range failure falls back to
                                // the current time.
                                accountTime = new DateTime(Int32.Parse(splitString[2]), Int32.Parse(splitString[1]), Int32.Parse(splitString[0]));
                            }
                            catch { accountTime = DateTime.Now; }

                            //客户总消费
                            Decimal expenditure;
                            // Expenditure stays 0 when the line does not parse.
                            Decimal.TryParse(value[10], out expenditure);

                            //客人账户创建时间
                            splitString = value[12].Split('/');
                            DateTime orderTime;
                            try
                            {
                                // Same day/month/year reading. On failure the year-1900 fallback
                                // later selects the INSERT without LastOrderTime, so that column
                                // gets its database default.
                                orderTime = new DateTime(Int32.Parse(splitString[2]), Int32.Parse(splitString[1]), Int32.Parse(splitString[0]));
                            }
                            catch { orderTime = new DateTime(1900, 1, 1); }

                            #region Customer
                            // The name is cut to 50 characters and the comment to 150. A comment
                            // line of exactly "None" is stored as an empty string.
                            bs.Add(new SqlBatch
                            {
                                SqlText = orderTime.Year != 1900 ?
                                "INSERT INTO Customer (Name, AccountCreatedTime, Comment, Expenditure, LastOrderTime, OrderQty) Values(@Name, @AccountCreatedTime, @Comment, @Expenditure, @LastOrderTime, @OrderQty); SELECT SCOPE_IDENTITY()"
                                : "INSERT INTO Customer (Name, AccountCreatedTime, Comment, Expenditure, OrderQty) Values(@Name, @AccountCreatedTime, @Comment, @Expenditure, @OrderQty); SELECT SCOPE_IDENTITY()",
                                Sp = new[] { new SqlParameter("@Name", value[3].Length > 50 ? value[3].Substring(0, 50) : value[3]),
                                new SqlParameter("@AccountCreatedTime", accountTime),
                                new SqlParameter("@Expenditure", expenditure),
                                new SqlParameter("@LastOrderTime", orderTime),
                                new SqlParameter("@OrderQty", num==0?1:num),
                                new SqlParameter("@Comment", value[17].Equals("None")? "" : value[17].Length > 150 ? value[17].Substring(0, 150) : value[17])},

                                IsReturn = true
                            });
                            #endregion

                            #region Address
                            StringBuilder customerAddress = new StringBuilder();
                            for (int i = 4; i < 8; i++)
                                if (value[i].Length != 0)
                                    customerAddress.Append(" " + value[i]);
                            if (customerAddress.Length > 0)
                            {
                                customerAddress.Remove(0, 1);
                                // The stored address is cut to 100 characters. GetStreet below
                                // gets the uncut text and applies its own 100-character cap to the
                                // street.
                                var address = customerAddress.Length > 100 ? customerAddress.ToString().Substring(0, 100) : customerAddress.ToString();
                                bs.Add(new SqlBatch
                                {
                                    SqlText = "INSERT INTO CustomerAddress (CustomerID, DeliveryCharge, Expire, Address, WebCustomerAddressID, frequency) Values (@CustomerID, @DeliveryCharge, 0, @Address, 0, 0)",
                                    Sp = new[] { new SqlParameter("@Address", address), new SqlParameter("@DeliveryCharge", _deliveryCharge) },
                                    IsReturn = false,
                                    SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                                });

                                var sqlBatch = GetStreet(customerAddress.ToString());
                                if (!string.IsNullOrEmpty(sqlBatch.SqlText))
                                    bs.Add(sqlBatch);
                            }
                            #endregion

                            #region Phone CelluarPhone
                            if (value[8].Length != 0)
                                bs.Add(new SqlBatch
                                {
                                    SqlText = "INSERT INTO CustomerPhone (CustomerID, PhoneNumber, Expire, frequency, DefaultSMSPhone) VALUES (@CustomerID, @PhoneNumber, 0, 0, 1)",
                                    IsReturn = false,
                                    Sp = new[] { new SqlParameter("@PhoneNumber", value[8]), new SqlParameter("@isDefault", true) },
                                    SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                                });
                            #endregion
                            count++;

                            // Counts files that produced a customer, not files read, so skipped
                            // files do not advance the 50-customer chunk.
                            if (count == 50)
                            {
                                var resu = Sqlbatchexec(bs);
                                bs.Clear();
                                count = 0;
                                if (!resu)
                                {
                                    Result = false;
                                    return false;
                                }
                            }
                        }
                    }
                }

            // Sends the last partial chunk; with no qualifying files at all this is true without
            // touching the database.
            Result = bs.Count == 0 || Sqlbatchexec(bs);
            return Result;
        }

        /// <summary>
        /// Reads the Paradox CustInfo table and inserts, for every row, a customer, a phone and an
        /// address, plus a street when GetStreet finds one. Empty phone or address values are still
        /// inserted. Exceptions are not caught here and reach LoadDataComplete.
        /// </summary>
        private static bool LoadEatChoice()
        {
            // Same trailing-character trim and quoting of ResourcePath as TestConn.
            using (OleDbConnection cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;User ID=Admin;Data Source='" + ResourcePath.Remove(ResourcePath.Length - 1, 1) + "';Extended Properties=Paradox 5.X;Persist Security Info=False"))
            {
                using (OleDbCommand mycmd = new OleDbCommand("SELECT Phone, Name, Address, DelCharge, EUDelCharge, Remark FROM CustInfo", cn))
                {
                    int count = 0;
                    IList<SqlBatch> bs = new List<SqlBatch>();
                    cn.Open();
                    using (OleDbDataReader dr = mycmd.ExecuteReader())
                    {
                        while (dr != null && dr.Read())
                        {
                            var name = dr["Name"].ToString();
                            // Drops one leading hyphen from the name before the 50-character cap.
                            if (name.StartsWith("-"))
                                name = name.Remove(0, 1);
                            if (name.Length > 50)
                                name = name.Substring(0, 50);

                            // All spaces are removed from the phone, so "01 23 45" is stored as
                            // "012345".
                            var phone = dr["Phone"].ToString().Replace(" ", "");
                            var address = dr["Address"].ToString();
                            // Shrinks runs of spaces found after the first character. For example,
                            // "A   B" becomes "A  B" and then "A B" on the second pass.
                            while (address.IndexOf("  ") > 0)
                                address = address.Replace("  ", " ");

                            decimal dc = 0;
                            // EUDelCharge wins when it has text, DelCharge is used otherwise, and
                            // text that does not parse leaves 0.
                            if (dr["EUDelCharge"].ToString().Length != 0)
                                decimal.TryParse(dr["EUDelCharge"].ToString(), out dc);
                            else if (dr["DelCharge"].ToString().Length != 0)
                                decimal.TryParse(dr["DelCharge"].ToString(), out dc);

                             // The account creation time is the target server's current time, and
                             // the order count starts at 0.
                             bs.Add(new SqlBatch
                             {
                                 SqlText = "INSERT INTO Customer (Name, AccountCreatedTime, OrderQty) Values(@Name, GetDate(), 0); SELECT SCOPE_IDENTITY()",
                                 Sp = new[] { new SqlParameter("@Name", name) },
                                 IsReturn = true
                             });

                             bs.Add(new SqlBatch
                             {
                                 SqlText = "INSERT INTO CustomerPhone (CustomerID, PhoneNumber, Expire, frequency, DefaultSMSPhone) VALUES (@CustomerID, @PhoneNumber, 0, 0, 1)",
                                 IsReturn = false,
                                 Sp = new[] { new SqlParameter("@PhoneNumber", phone), new SqlParameter("@isDefault", true) },
                                 SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                             });

                            bs.Add(new SqlBatch
                            {
                                SqlText = "INSERT INTO CustomerAddress (CustomerID, DeliveryCharge, Expire, Address, WebCustomerAddressID, frequency) Values (@CustomerID, @DeliveryCharge, 0, @Address, 0, 0)",
                                Sp = new[] { new SqlParameter("@Address", address), new SqlParameter("@DeliveryCharge", dc) },
                                IsReturn = false,
                                SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                            });
                            
                            var streetSqlBatch = GetStreet(address);
                            if (!string.IsNullOrEmpty(streetSqlBatch.SqlText))
                                bs.Add(streetSqlBatch);

                            count++;
                            // Flushes after every 50 rows; a failed chunk ends the import with
                            // false.
                            if (count == 50)
                            {
                                var resu = Sqlbatchexec(bs);
                                bs.Clear();
                                count = 0;
                                if (!resu)
                                {
                                    Result = false;
                                    return false;
                                }
                            }
                        }
                        // Sends the remainder; an empty remainder counts as success.
                        Result = bs.Count == 0 || Sqlbatchexec(bs);
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Reads the whole text file at ResourcePath and splits it into records on a fixed marker
        /// string, keeping only records that start with a digit. Inside a record, runs of ten
        /// spaces separate the fields. Nothing here catches exceptions; read errors reach
        /// LoadDataComplete.
        /// </summary>
        private static bool LoadDpData()
        {
            StreamReader streamReader = new StreamReader(ResourcePath);
            var content = streamReader.ReadToEnd();
            streamReader.Close();
            var builder = new StringBuilder();
            Regex regex = new Regex(@"\d+");
            string[] strArray = new[] { "          " };
            IList<SqlBatch> bs = new List<SqlBatch>();
            // Each piece between markers is one candidate record; empty pieces are dropped, so
            // value[i][0] below always exists.
            string[] value = content.Split(new[] { @"电话" }, StringSplitOptions.RemoveEmptyEntries);
            int count = 0;
            for (int i = 0; i < value.Length; i++)
            {
                // Skips pieces whose first character is not a digit, such as the text before the
                // first marker.
                if (!regex.IsMatch((value[i])[0].ToString()))
                    continue;

                // Fields are separated by exactly ten spaces. Shorter gaps stay inside a field,
                // and a record with fewer than two fields is skipped.
                var fields = value[i].Split(strArray, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length < 2)
                    continue;

                MatchCollection mc = regex.Matches(fields[0]);
                if (mc.Count == 0)
                    continue;

                // The phone is the first digit run of the first field. Since the record starts
                // with a digit, that run starts at position 0, so removing its length leaves the
                // name. For example, "13800 Li" gives phone "13800" and name "Li".
                string phone = mc[0].Value;
                string name = fields[0].Remove(0, phone.Length).Trim();

                // The address joins fields 1 to Length-2, so the last field is left out. With
                // fields ["13800 Li", "Road A", "City", "X"] the address is "Road A City". With
                // exactly two fields it is empty, yet an address row is still inserted.
                for (int index = 1; index < fields.Length - 1; index++)
                    builder.Append(" " + fields[index].Trim());

                // Removes the leading space added by the join loop.
                if (builder.Length > 0)
                    builder.Remove(0, 1);

                bs.Add(new SqlBatch
                {
                    SqlText = "INSERT INTO Customer (Name, AccountCreatedTime, OrderQty) Values(@Name, GetDate(), 0); SELECT SCOPE_IDENTITY()",
                    Sp = new[] { new SqlParameter("@Name", name.Length > 50 ? name.Substring(0, 50) : name) },
                    IsReturn = true
                });

                bs.Add(new SqlBatch
                {
                    SqlText = "INSERT INTO CustomerPhone (CustomerID, PhoneNumber, Expire, frequency, DefaultSMSPhone) VALUES (@CustomerID, @PhoneNumber, 0, 0, 1)",
                    IsReturn = false,
                    Sp = new[] { new SqlParameter("@PhoneNumber", phone.Length > 50 ? phone.Substring(0, 50) : phone), new SqlParameter("@isDefault", true) },
                    SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                });

                // The delivery charge is fixed at 0 in the SQL itself; the address is cut to 100
                // characters.
                bs.Add(new SqlBatch
                {
                    SqlText = "INSERT INTO CustomerAddress (CustomerID, DeliveryCharge, Expire, Address, WebCustomerAddressID, frequency) Values (@CustomerID, 0, 0, @Address, 0, 0)",
                    Sp = new[] { new SqlParameter("@Address", builder.Length > 100 ? builder.ToString().Substring(0, 100) : builder.ToString()) },
                    IsReturn = false,
                    SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                });

                var sb = GetStreet(builder.ToString());
                if (!string.IsNullOrEmpty(sb.SqlText))
                    bs.Add(sb);

                // A new builder per record, so addresses never run into each other.
                builder = new StringBuilder();
                count++;
                // Flushes after every 50 kept records; skipped pieces do not count.
                if (count == 50)
                {
                    var resu = Sqlbatchexec(bs);
                    bs.Clear();
                    count = 0;
                    if (!resu)
                    {
                        Result = false;
                        return false;
                    }
                }
            }
            // Sends the remaining records, or reports success when none are left.
            Result = bs.Count == 0 || Sqlbatchexec(bs);
            return Result;
        }


        /// <summary>
        /// 到旧格式的数据
        /// </summary>
        /// <returns></returns>
        private static bool LoadOldPelterexData()
        {
            // ResourcePath is used as the Access file path as given, with no trimming, and the
            // whole Customer table is loaded into memory before any insert. Exceptions are not
            // caught here.
            using (var myConnection = new OleDbConnection("Provider=Microsoft.JET.OLEDB.4.0;data source=" + ResourcePath))
            {
                using (var adapter = new OleDbDataAdapter("SELECT * FROM Customer;", myConnection))
                {
                    DataTable dt = new DataTable();
                    adapter.Fill(dt);
                    IList<SqlBatch> bs = new List<SqlBatch>();
                    int acount = 0;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The name is trimmed and cut to 50 characters before the insert.
                        var name = dt.Rows[i]["Name"].ToString().Trim();
                        if (name.Length > 50)
                            name = name.Substring(0, 50);

                        #region Customer
                        // Discount, Bonus and counters are fixed at 0, and the creation time is
                        // the target server's clock. Expenditure comes from the Arrearage column
                        // and Email from the column named eamil. IsBlocked is true only when
                        // BlackName holds a boolean true; DBNull or any other value gives false.
                        bs.Add(new SqlBatch
                        {
                            SqlText = "INSERT INTO Customer (Name, Email, Expenditure, Deposit, Credit, Discount, Bonus, IsBlocked, AccountCreatedTime, OrderQty, IsMessageSent, WebCustomerID, Expired) Values(@Name, @Email, @Expenditure, @Deposit, @Credit, 0, 0, @IsBlocked, GetDate(), 0, 0, 0, 0); SELECT SCOPE_IDENTITY()",
                            Sp = new[] { 
                                    new SqlParameter("@Name", name), 
                                    new SqlParameter("@Email", dt.Rows[i]["eamil"]),
                                    new SqlParameter("@Expenditure", dt.Rows[i]["Arrearage"]),
                                    new SqlParameter("@Deposit", dt.Rows[i]["Total_Deposit"]),
                                    new SqlParameter("@Credit", dt.Rows[i]["CREDIT"]),
                                    new SqlParameter("@IsBlocked", dt.Rows[i]["BlackName"].Equals(true))
                                },
                            IsReturn = true
                        });
                        #endregion
                        // The trimmed Address1 value, cut to 100 characters, decides whether an
                        // address row is written at all.
                        var customerAddress = dt.Rows[i]["Address1"].ToString().Trim();
                        if (customerAddress.Length > 100)
                            customerAddress = customerAddress.Substring(0, 100);
                        if (!string.IsNullOrEmpty(customerAddress))
                        {
                            #region CustomerAddress
                            bs.Add(new SqlBatch
                            {
                                SqlText = "INSERT INTO CustomerAddress (CustomerID, DeliveryCharge, Expire, Address, WebCustomerAddressID, frequency) Values (@CustomerID, @DeliveryCharge, 0, @Address, 0, 0)",
                                Sp = new[] { new SqlParameter("@DeliveryCharge", dt.Rows[i]["Remark2"]), new SqlParameter("@Address", customerAddress) },
                                IsReturn = false,
                                SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                            });
                            #endregion
                            #region Street
                            // GetStreet gets the untrimmed column value. DataTable column lookup
                            // falls back to a case-insensitive match, so "address1" reaches the
                            // same column as "Address1".
                            var sb = GetStreet(dt.Rows[i]["address1"].ToString());
                            if (!string.IsNullOrEmpty(sb.SqlText))
                                bs.Add(sb);
                            #endregion
                        }

                        #region CustomerPhone
                        // One phone row carries both numbers and is written when either Phone1 or
                        // Phone2 has text; the other number is passed as stored, possibly empty.
                        if (!string.IsNullOrEmpty(dt.Rows[i]["Phone1"].ToString()) || !string.IsNullOrEmpty(dt.Rows[i]["Phone2"].ToString()))
                            bs.Add(new SqlBatch
                            {
                                SqlText = "INSERT INTO CustomerPhone (CustomerID, PhoneNumber, PhoneNumber2, Expire, frequency, DefaultSMSPhone) VALUES (@CustomerID, @PhoneNumber, @PhoneNumber2, 0, 0, @isDefault)",
                                IsReturn = false,
                                Sp = new[] { new SqlParameter("@PhoneNumber", dt.Rows[i]["Phone1"]), new SqlParameter("@PhoneNumber2", dt.Rows[i]["Phone2"]), new SqlParameter("@isDefault", true) },
                                SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                            });
                        #endregion

                        acount++;
                        // Flushes after every 50 customers and stops at the first failed chunk.
                        if (acount == 50)
                        {
                            var resu = Sqlbatchexec(bs);
                            bs.Clear();
                            acount = 0;
                            if (!resu)
                            {
                                Result = false;
                                return false;
                            }
                        }
                    }
                    // Sends the remainder; an empty remainder counts as success.
                    Result = bs.Count == 0 || Sqlbatchexec(bs);

                    dt.Dispose();
                    return Result;
                }
            }
        }

        /// <summary>
        /// 到新格式的数据
        /// </summary>
        /// <returns></returns>
        private static bool LoadNewPelterexData()
        {
            // ResourcePath is a SQL Server connection string here, stored by CheckDatabase.
            DataSet ds = new DataSet();
            // Four SELECTs in one command fill four tables in order: customers, addresses, phones,
            // streets. Only rows not marked expired are copied.
            using (SqlConnection myConnection = new SqlConnection(ResourcePath))
            using (SqlDataAdapter adapter = new SqlDataAdapter(@"SELECT * FROM Customer WHERE Expired='false';SELECT * FROM CustomerAddress WHERE Expire='false';SELECT * FROM CustomerPhone WHERE Expire='false';SELECT StreetName FROM Street", myConnection))
            {
                adapter.Fill(ds);
            }

            // Anything other than four result tables, or no customers to copy, returns false
            // without writing.
            if (ds.Tables.Count == 4 && ds.Tables[0].Rows.Count > 0)
            {
                IList<SqlBatch> bs = new List<SqlBatch>();
                int acount = 0;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    #region Customer
                    // Every customer column is copied from the source, but the new row gets a
                    // fresh identity from the target; the source ID is used only to find its
                    // children below.
                    bs.Add(new SqlBatch
                    {
                        SqlText = "INSERT INTO Customer (Name, Email, Expenditure, Deposit, Credit, Discount, Bonus, IsBlocked, AccountCreatedTime, OrderQty, IsMessageSent, WebCustomerID, Expired,Comment,BlockReason,Birthday) Values(@Name, @Email, @Expenditure, @Deposit, @Credit, @Discount, @Bonus, @IsBlocked, @AccountCreatedTime, @OrderQty, @IsMessageSent, @WebCustomerID, @Expired, @Comment, @BlockReason, @Birthday); SELECT SCOPE_IDENTITY()",
                        Sp = new[] { 
                                new SqlParameter("@Name", dr["Name"]), 
                                new SqlParameter("@Email", dr["Email"]),
                                new SqlParameter("@IsBlocked", dr["IsBlocked"]),
                                new SqlParameter("@WebCustomerID", dr["WebCustomerID"]),
                                new SqlParameter("@Comment", dr["Comment"]),
                                new SqlParameter("@BlockReason", dr["BlockReason"]),
                                new SqlParameter("@Birthday", dr["Birthday"]),
                                new SqlParameter("@Expenditure", dr["Expenditure"]),
                                new SqlParameter("@Deposit", dr["Deposit"]),
                                new SqlParameter("@Credit", dr["Credit"]),
                                new SqlParameter("@Discount", dr["Discount"]),
                                new SqlParameter("@Bonus", dr["Bonus"]),
                                new SqlParameter("@AccountCreatedTime", dr["AccountCreatedTime"]),
                                new SqlParameter("@OrderQty", dr["OrderQty"]),
                                new SqlParameter("@IsMessageSent", dr["IsMessageSent"]),
                                new SqlParameter("@Expired", dr["Expired"])
                            },
                        IsReturn = true
                    });
                    #endregion
                    // Builds a filter such as "CustomerID=17" from the source ID, so this
                    // customer's addresses follow its insert and pick up the new identity through
                    // SpIn.
                    DataRow[] drs = ds.Tables[1].Select(@"CustomerID=" + dr["ID"]);
                    foreach (DataRow drr in drs)
                    {
                        #region CustomerAddress
                        bs.Add(new SqlBatch
                        {
                            SqlText = "INSERT INTO CustomerAddress (CustomerID, DeliveryCharge, Expire, Address, WebCustomerAddressID, frequency,GoogleMapAddress,Latitude,Longitude) Values (@CustomerID, @DeliveryCharge, @Expire, @Address, @WebCustomerAddressID, 0,@GoogleMapAddress,@Latitude,@Longitude)",
                            Sp = new[] { 
                                    new SqlParameter("@Address", drr["Address"]),
                                    new SqlParameter("@WebCustomerAddressID", drr["WebCustomerAddressID"]),
                                    new SqlParameter("@GoogleMapAddress", drr["GoogleMapAddress"]),
                                    new SqlParameter("@Latitude", drr["Latitude"]),
                                    new SqlParameter("@Longitude", drr["Longitude"]),
                                    new SqlParameter("@DeliveryCharge", drr["DeliveryCharge"]),
                                    new SqlParameter("@Expire", drr["Expire"])
                                },
                            IsReturn = false,
                            SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                        });
                        #endregion
                    }
                    // Phones are matched the same way and also follow the customer insert, before
                    // the next customer replaces the identity.
                    drs = ds.Tables[2].Select(@"CustomerID=" + dr["ID"]);
                    foreach (DataRow drr in drs)
                    {
                        #region CustomerPhone
                        bs.Add(new SqlBatch
                        {
                            SqlText = "INSERT INTO CustomerPhone (CustomerID, PhoneNumber, Expire, frequency, DefaultSMSPhone) VALUES (@CustomerID, @PhoneNumber, @Expire, @frequency, @DefaultSMSPhone)",
                            IsReturn = false,
                            Sp = new[] { 
                                    new SqlParameter("@PhoneNumber", drr["PhoneNumber"]), 
                                    new SqlParameter("@DefaultSMSPhone", drr["DefaultSMSPhone"]),
                                    new SqlParameter("@Expire", drr["Expire"]),
                                    new SqlParameter("@frequency", drr["frequency"])

                                },
                            SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                        });
                        #endregion
                    }
                    acount++;
                    // Flushes after every 50 customers together with all their addresses and
                    // phones; a failed chunk stops the import.
                    if (acount == 50)
                    {
                        var resu = Sqlbatchexec(bs);
                        bs.Clear();
                        acount = 0;
                        if (!resu)
                        {
                            Result = false;
                            return false;
                        }
                    }
                }
                // Result after the customers, read again below before the streets are sent.
                Result = bs.Count == 0 || Sqlbatchexec(bs);

                // Street
                bs.Clear();
                // Streets go in with a plain INSERT and no existence check, all in one final
                // Sqlbatchexec call, so they commit or roll back together.
                foreach (DataRow dr in ds.Tables[3].Rows)
                {
                    #region Street
                    bs.Add(new SqlBatch
                    {
                        SqlText = "INSERT INTO Street (StreetName) Values (@StreetName)",
                        Sp = new[] { new SqlParameter("@StreetName", dr["StreetName"]) },
                        IsReturn = false
                    });
                    #endregion
                }
                // The street batch is sent only when the customers went in, and Result keeps
                // a customer failure.
                Result = Result && (bs.Count == 0 || Sqlbatchexec(bs));

                bs.Clear();
                return Result;
            }
            return false;
        }

        /// <summary>
        /// Reads table tbl_011 from a password-protected Access file and makes one unnamed customer
        /// per row with a non-empty address. The address can end with a delivery charge. Exceptions
        /// are not caught here.
        /// </summary>
        private static bool LoadFastEatData()
        {
            using (OleDbConnection connection = new OleDbConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0;User ID='admin';Data Source={0};Password=;Jet OLEDB:Database Password={1};Mode=Share Deny None", ResourcePath, Password)))
            {
                // Password is cleared once it is in the connection string, so CheckAccess or
                // another run of this loader needs it set again.
                Password = "";
                connection.Open();
                using (var adapter = new OleDbDataAdapter(@"SELECT * FROM tbl_011;", connection))
                {
                    var dt = new DataTable();
                    adapter.Fill(dt);
                    var bs = new List<SqlBatch>();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        var address = dt.Rows[i]["011_003"].ToString().Trim();
                        var phone = dt.Rows[i]["011_005"].ToString().Trim();
                        // If the last space- or comma-separated token parses as a decimal, it
                        // becomes the delivery charge and is cut from the address. For example, "5
                        // Main St 2.50" gives a charge of 2.50 and the address "5 Main St".
                        // Otherwise TryParse leaves dc at 0 and the address is unchanged.
                        var split = address.Split(new[] { ' ', ',' });
                        decimal dc;
                        if (decimal.TryParse(split[split.Length - 1], out dc))
                            address = address.Remove(address.Length - split[split.Length - 1].Length, split[split.Length - 1].Length).Trim();
                        // Rows whose address is empty after the trim and charge removal are
                        // skipped and add nothing.
                        if (address.Length == 0)
                            continue;
                        #region Customer
                        // The customer gets empty name and email and zero amounts; only the
                        // address and phone carry data from the source.
                        bs.Add(new SqlBatch
                        {
                            SqlText = "INSERT INTO Customer (Name, Email, Expenditure, Deposit, Credit, Discount, Bonus, IsBlocked, AccountCreatedTime, OrderQty, IsMessageSent, WebCustomerID, Expired) Values('', '', 0, 0, 0, 0, 0, 'false', GetDate(), 0, 0, 0, 0); SELECT SCOPE_IDENTITY()",
                            IsReturn = true
                        });
                        #endregion
                        #region CustomerAddress
                        bs.Add(new SqlBatch
                        {
                            SqlText = "INSERT INTO CustomerAddress (CustomerID, DeliveryCharge, Expire, Address, WebCustomerAddressID, frequency) Values (@CustomerID, @DeliveryCharge, 0, @Address, 0, 0)",
                            IsReturn = false,
                            Sp = new[] { new SqlParameter("@DeliveryCharge", dc), new SqlParameter("@Address", address.Length > 100 ? address.Substring(0, 100) : address) },
                            SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                        });
                        #endregion
                        #region CustomerPhone
                        // A phone row is added only when the trimmed phone has text.
                        if (phone.Length > 0)
                            bs.Add(new SqlBatch
                            {
                                SqlText = "INSERT INTO CustomerPhone (CustomerID, PhoneNumber, Expire, frequency, DefaultSMSPhone) VALUES (@CustomerID, @PhoneNumber, 0, 0, @isDefault)",
                                IsReturn = false,
                                Sp = new[] { new SqlParameter("@PhoneNumber", phone), new SqlParameter("@isDefault", true) },
                                SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                            });
                        #endregion

                        #region Street
                        var sqlBatch = GetStreet(address);
                        if (!string.IsNullOrEmpty(sqlBatch.SqlText))
                            bs.Add(sqlBatch);
                        #endregion

                        // Flushes by row index, not by customers added: once after row 0, then at
                        // rows 50, 100 and so on. Rows 1 to 50 form the second chunk. A skipped
                        // row at one of those indexes delays the flush to the next multiple of 50.
                        if (i == 0 || i % 50 == 0)
                        {
                            var resu = Sqlbatchexec(bs);
                            bs.Clear();
                            if (!resu)
                            {
                                Result = false;
                                return false;
                            }
                        }
                    }
                    // Sends whatever followed the last flush, or reports success when nothing did.
                    Result = bs.Count == 0 || Sqlbatchexec(bs);

                    bs.Clear();
                    dt.Dispose();
                    return Result;
                }
            }
        }

        /// <summary>
        /// Tests whether the Access file at path opens with the current Password. Unlike
        /// CheckDatabase, it does not store path in ResourcePath, and a failure is logged and
        /// returned as false.
        /// </summary>
        internal static bool CheckAccess(string path)
        {
            var access = true;
            try
            {
                var myConnection = new OleDbConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0;User ID='admin';Data Source={0};Password=;Jet OLEDB:Database Password={1}", path, Password));
                myConnection.Open();
                myConnection.Close();
            }
            catch (Exception e)
            {
                StreamWriter log = new StreamWriter("error.log", true, Encoding.UTF8);
                log.WriteLine(DateTime.Now.ToString());
                log.WriteLine("CheckAccess");
                log.WriteLine(e.ToString());
                log.Close();
                access = false;
            }
            return access;
        }

        /// <summary>
        /// Accepts path as a SQL Server connection string and stores it in ResourcePath only when
        /// it opens; a failing string leaves ResourcePath unchanged.
        /// </summary>
        internal static bool CheckDatabase(string path)
        {
            using (var myConnection = new SqlConnection(path))
            {
                try
                {
                    myConnection.Open();
                    myConnection.Close();
                    ResourcePath = path;
                    return true;
                }
                catch (Exception e)
                {
                    StreamWriter log = new StreamWriter("error.log", true, Encoding.UTF8);
                    log.WriteLine(DateTime.Now.ToString());
                    log.WriteLine("CheckDateBase");
                    log.WriteLine(e.ToString());
                    log.Close();
                    return false;
                }
            }
        }

        /// <summary>
        /// Tests a MySQL connection string; failures are written to error.log and returned as
        /// false.
        /// </summary>
        internal static bool CheckMySqlDatabase(string path)
        {
            using (var myConnection = new MySqlConnection(path))
            {
                try
                {
                    myConnection.Open();
                    myConnection.Close();
                    // Same rule as CheckDatabase: the MySQL connection string becomes ResourcePath
                    // only after it opens.
                    ResourcePath = path;
                    return true;
                }
                catch (Exception e)
                {
                    StreamWriter log = new StreamWriter("error.log", true, Encoding.UTF8);
                    log.Write(e.ToString());
                    log.Close();
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads one row per phone from the MySQL orders table, keeping only phones of non-zero
        /// length, and inserts an unnamed customer with its address and phone. The order time
        /// becomes both the creation time and the last order time. Exceptions are not caught here.
        /// </summary>
        private static bool LoadZenithData()
        {
            using (var myConnection = new MySqlConnection(ResourcePath))
            {
                // Clears Password, as LoadFastEatData does; this MySQL connection string does not
                // use it.
                Password = "";
                myConnection.Open();

                // GROUP BY phone yields one row per phone, and HAVING drops rows with an empty
                // phone.
                using (var adapter = new MySqlDataAdapter("SELECT phone,address1,town,deliverytotal,order_date,order_time from orders group by phone having length(phone)>0", myConnection))
                {
                    var dt = new DataTable();
                    adapter.Fill(dt);
                    var bs = new List<SqlBatch>();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        var address = dt.Rows[i]["address1"].ToString();
                        var phone = dt.Rows[i]["phone"].ToString().Trim();
                        decimal dc = 0;
                        // deliverytotal that does not parse leaves the charge at 0.
                        decimal.TryParse(dt.Rows[i]["deliverytotal"].ToString(), out dc);

                        // Joins the date part of order_date with the text of order_time and parses
                        // the result with the current culture's rules. A value that cannot be
                        // parsed throws, ending the import through LoadDataComplete.
                        var lastOrderTime = Convert.ToDateTime( Convert.ToDateTime(dt.Rows[i]["order_date"]).ToShortDateString()+" "+ dt.Rows[i]["order_time"].ToString());

                        // Rows with an empty address1 add nothing, even though their date was
                        // already parsed above.
                        if (address.Length == 0)
                            continue;
                        #region Customer
                        bs.Add(new SqlBatch
                        {
                            SqlText = "INSERT INTO Customer (Name, Email, Expenditure, Deposit, Credit, Discount, Bonus, IsBlocked, AccountCreatedTime,LastOrderTime, OrderQty, IsMessageSent, WebCustomerID, Expired) Values('', '', 0, 0, 0, 0, 0, 'false', @AccountCreatedTime,@LastOrderTime, 0, 0, 0, 0); SELECT SCOPE_IDENTITY()",
                            Sp=new SqlParameter[]{new SqlParameter("@LastOrderTime",lastOrderTime),new SqlParameter("@AccountCreatedTime",lastOrderTime)},
                            IsReturn = true
                        });
                        #endregion
                        #region CustomerAddress
                        bs.Add(new SqlBatch
                        {
                            SqlText = "INSERT INTO CustomerAddress (CustomerID, DeliveryCharge, Expire, Address, WebCustomerAddressID, frequency) Values (@CustomerID, @DeliveryCharge, 0, @Address, 0, 0)",
                            IsReturn = false,
                            Sp = new[] { new SqlParameter("@DeliveryCharge", dc), new SqlParameter("@Address", address.Length > 100 ? address.Substring(0, 100) : address) },
                            SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                        });
                        #endregion
                        #region CustomerPhone
                        if (phone.Length > 0)
                            bs.Add(new SqlBatch
                            {
                                SqlText = "INSERT INTO CustomerPhone (CustomerID, PhoneNumber, Expire, frequency, DefaultSMSPhone) VALUES (@CustomerID, @PhoneNumber, 0, 0, @isDefault)",
                                IsReturn = false,
                                Sp = new[] { new SqlParameter("@PhoneNumber", phone), new SqlParameter("@isDefault", true) },
                                SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                            });
                        #endregion

                        #region Street
                        var sqlBatch = GetStreet(address);
                        if (!string.IsNullOrEmpty(sqlBatch.SqlText))
                            bs.Add(sqlBatch);
                        #endregion

                        // Same index-based flushing as LoadFastEatData: once after row 0, then at
                        // every multiple of 50.
                        if (i == 0 || i % 50 == 0)
                        {
                            var resu = Sqlbatchexec(bs);
                            bs.Clear();
                            if (!resu)
                            {
                                Result = false;
                                return false;
                            }
                        }
                    }
                    // Sends the last chunk, or reports success when it is empty.
                    Result = bs.Count == 0 || Sqlbatchexec(bs);

                    bs.Clear();
                    dt.Dispose();
                    return Result;
                }
            }
        }
    }
    #endregion
}
