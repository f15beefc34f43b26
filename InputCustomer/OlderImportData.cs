/*
 * Imports customer records from several kinds of source into the SQL Server database named by
 * ConnString. BeginImportData picks a loader by a numeric type and runs it on a thread-pool
 * thread. LoadDataComplete stores the loader's bool outcome in _result and raises FinSyncEvent.
 * Each loader reads its source and queues SqlBatch steps for each customer: a Customer insert that
 * returns the new identity, then the phone and address inserts that take that identity, plus
 * optional street inserts. Every 50 source customers the queue is run by Sqlbatchexec in one
 * transaction; batches already committed stay in the database when a later one fails. ResourcePath
 * and ConnString must be set before a load starts.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

#endregion

namespace InputCustomer
{
    /// <summary>
    /// 从其它外卖系统导入
    /// </summary>
    internal static class ImportData
    {
        #region 成员变量，常量 &事件

        /// <summary>
        /// Shared outcome of the last load. Loaders assign it as they finish or fail, and
        /// LoadDataComplete then overwrites it with the loader's return value, or with false if the
        /// loader threw. Callers read it once FinSyncEvent has fired.
        /// </summary>
        internal static bool _result;
        /// <summary>
        /// GetStreet uses this to decide whether an address's first token holds a house number.
        /// IsMatch searches anywhere in the token, so "12", "12a" and "B7" all match, while "Flat"
        /// does not.
        /// </summary>
        private static readonly Regex Reg = new Regex("\\d(\\w+)?");
        /// <summary>
        /// Separator for LoadCaptivaData, applied after every carriage return has been stripped, so
        /// both CRLF and LF files split into the same lines.
        /// </summary>
        private static readonly string[] SplitStr = { "\n" };

        #endregion

        #region SQL数据结构

        /// <summary>
        /// One step of a transaction run by Sqlbatchexec. An IsReturn step's scalar result is
        /// carried forward to the SpIn of every later step, until the next IsReturn step replaces
        /// it. A default instance has a null SqlText, which is how GetStreet signals that there is
        /// nothing to insert.
        /// </summary>
        private struct SqlBatch
        {
            /// <summary>
            /// SQL命令文本
            /// </summary>
            internal string SqlText { get; set; }

            /// <summary>
            /// 参数
            /// </summary>
            internal SqlParameter[] Sp { get; set; }

            /// <summary>
            /// 是否需要返回，如果需要将返回值赋予SpIn这个参数
            /// </summary>
            internal bool IsReturn { get; set; }

            /// <summary>
            /// 由上一个SQL命令产生的返回值
            /// </summary>
            internal SqlParameter SpIn { get; set; }
        }

        #endregion

        #region 公共事件

        /// <summary>
        /// Signature of the completion notification; it carries no data, so handlers read _result.
        /// </summary>
        public delegate void FinSync();

        /// <summary>
        /// Raised once for each started load, whether it succeeded or failed, on the thread that
        /// calls SendFinSync.
        /// </summary>
        public static event FinSync FinSyncEvent;

        /// <summary>
        /// Invokes every subscribed handler synchronously on the calling thread, which is the
        /// worker thread when called from LoadDataComplete.
        /// </summary>
        public static void SendFinSync()
        {
            // The event field is invoked directly, so this call runs whatever handlers are
            // attached at that moment.
            FinSyncEvent();
        }
        #endregion

        #region 全局变量

        /// <summary>
        /// Connection string of the destination database, used by Sqlbatchexec and CheckConnection.
        /// </summary>
        internal static string ConnString { get; set; }

        /// <summary>
        /// Source location; its meaning depends on the loader. Types 1 and 2 use it minus its last
        /// character as a Jet data source. Type 0 enumerates its subdirectories, type 3 reads it as
        /// a text file, type 4 opens it as a Jet file, and type 5 uses it as a SQL Server
        /// connection string.
        /// </summary>
        internal static string ResourcePath { get; set; }

        /// <summary>
        /// Delivery charge given to addresses by the type 0 and type 1 loaders; SetDc resets it
        /// before each of those loads.
        /// </summary>
        private static decimal _deliveryCharge;
        #endregion

        #region 具体业务逻辑

        /// <summary>
        /// 批处理SQL命令
        /// </summary>
        /// <param name="bsl"><see cref="SqlBatch" /></param>
        /// <returns><c>bool</c></returns>
        private static bool Sqlbatchexec(IList<SqlBatch> bsl)
        {
            // Becomes false only when the outer catch runs, that is, when any step failed and the
            // transaction was rolled back.
            var execSucceess = true;
            // Seeds the carried value, so a step with SpIn that comes before any IsReturn step
            // receives 0 as its customer ID.
            object value = 0; //用于记录上一个操作返回的值
            // An empty list succeeds without opening a connection.
            if (bsl.Count == 0)
                return true;
            // Open and BeginTransaction run before the try, so a failure here is not logged or
            // caught by this method and leaves it as an exception.
            var conn = new SqlConnection(ConnString);
            conn.Open();
            // All steps share this one transaction. A batch of 50 customers is therefore committed
            // or rolled back as a whole.
            var trans = conn.BeginTransaction();
            // A single command object is reused for every step; only its text and parameters
            // change.
            var myCommand = conn.CreateCommand();
            myCommand.Transaction = trans;
            try
            {
                // Steps must run in list order, because each SpIn step depends on the scalar from
                // the closest earlier IsReturn step.
                for (var i = 0; i < bsl.Count; i++)
                {
                    var b = bsl[i];
                    // The SqlBatch is a struct, so b is a copy, but its SqlParameter members are
                    // shared objects and setting SpIn.Value below changes the object held in the
                    // list.
                    myCommand.CommandText = b.SqlText;
                    // Clearing is needed because the previous step's parameters would otherwise
                    // stay attached to the reused command.
                    myCommand.Parameters.Clear();

                    if (b.Sp != null)
                    {
                        foreach (var parameter in b.Sp)
                            myCommand.Parameters.Add(parameter);
                    }

                    // Steps built with SpIn get the identity returned by the last Customer insert.
                    // For example, if that insert returned 1042, the following phone and address
                    // steps run with @CustomerID = 1042.
                    if (b.SpIn != null)
                    {
                        b.SpIn.Value = value;
                        myCommand.Parameters.Add(b.SpIn);
                    }

                    // A failing statement is logged and rolls the batch back, so no child row
                    // receives another customer's ID.
                    try
                    {
                        // IsReturn steps use ExecuteScalar, so the first column of the first row
                        // (here the SELECT SCOPE_IDENTITY result) is kept in value. Other steps
                        // discard their results.
                        if (b.IsReturn)
                            value = myCommand.ExecuteScalar();
                        else
                            myCommand.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        // Logs the exception, the failing SQL text and each ordinary parameter as
                        // name:value (SpIn is not written), appending to error.log in the working
                        // directory, then rethrows to the outer handler.
                        var sw = new StreamWriter("error.log", true, Encoding.UTF8);
                        sw.WriteLine(DateTime.Now + "\n" + ex);
                        sw.WriteLine(b.SqlText);
                        if (b.Sp != null)
                        {
                            foreach (var p in b.Sp)
                                sw.WriteLine(p.ParameterName + ":" + p.Value);
                        }
                        sw.Close();
                        // The rethrow skips any remaining steps and the Commit, so no later step
                        // runs after a failure.
                        throw;
                    }
                }
                // Reached only when every step succeeded; the whole list becomes visible at once.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // The exception is written a second time here without the SQL text, then the batch
                // is rolled back and the method reports false instead of throwing.
                var sw = new StreamWriter("error.log", true, Encoding.UTF8);
                sw.WriteLine(DateTime.Now + "\n" + ex);
                sw.Close();
                trans.Rollback();
                execSucceess = false;
            }
            finally
            {
                //最后释放资源，断开连接
                conn.Close();
                // Command, transaction and connection are released whether the batch committed,
                // rolled back or threw inside the try.
                myCommand.Dispose();
                trans.Dispose();
                conn.Dispose();
            }
            // True means the whole list was committed or the list was empty.
            return execSucceess;
        }

        /// <summary>
        /// 设置配送费
        /// </summary>
        private static void SetDc()
        {
            // Every imported address from the type 0 and type 1 loaders therefore gets a
            // DeliveryCharge of 0.
            _deliveryCharge = 0;
        }

        /// <summary>
        /// Derives a street name by splitting the address on commas and spaces. If there are at
        /// least two tokens and the first contains a digit, everything after that first token and
        /// one separator is the street. For example, "12 High Road" gives "High Road", while "12,
        /// High Road" removes "12," and keeps " High Road" with its leading space. No digit, a
        /// single token or a result over 100 characters returns the default batch.
        /// </summary>
        private static SqlBatch GetStreet(string address)
        {
            var b = new SqlBatch();
            // Runs of separators produce empty tokens, but only the first token's length is used,
            // so they do not matter.
            var splitResult = address.Split(new[] { ',', ' ' });
            if (splitResult.Length > 1 && Reg.IsMatch(splitResult[0]))
            {
                // Removes the first token plus exactly one character, the separator that Split
                // consumed after it.
                var streetName = address.Remove(0, splitResult[0].Length + 1);
                if (streetName.Length <= 100)
                {
                    // The existence check stops repeated imports from adding the same street name
                    // twice. The step has no SpIn and IsReturn is false, so it neither reads nor
                    // changes the carried customer ID.
                    b.SqlText = "IF NOT Exists (SELECT ID FROM Street WHERE StreetName = @StreetName) INSERT INTO Street (StreetName) Values (@StreetName)";
                    b.Sp = new[] { new SqlParameter("@StreetName", streetName) };
                    b.IsReturn = false;
                }
            }
            return b;
        }

        /// <summary>
        /// 检查文件是否存在，是否可读来判断路径正确性
        /// </summary>
        /// <param name="type">类型ID</param>
        /// <returns></returns>
        internal static bool TestConn(int type)
        {
            var r = false;
            switch (type)
            {
                case 1:
                case 2:
                    // The last character of ResourcePath is dropped before it becomes the Data
                    // Source, so a folder path given with a trailing separator such as "D:\src\"
                    // is opened as "D:\src". The same trimming is used by the type 1 and type 2
                    // loaders.
                    using (var conn = new OleDbConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0;User ID=Admin;Data Source='{0}';Extended Properties=Paradox 5.X;Persist Security Info=False", ResourcePath.Remove(ResourcePath.Length - 1, 1))))
                    {
                        try
                        {
                            // Any failure to open, whether a missing folder, an unreadable file or
                            // an absent provider, is reported as false.
                            conn.Open();
                            conn.Close();
                            r = true;
                        }
                        catch
                        {
                            r = false;
                        }
                    }
                    break;
                default:
                    return false;
            }
            return r;
        }

        /// <summary>
        /// Parameterless bool signature shared by every loader. It uses the .NET Framework's
        /// asynchronous delegate invocation through BeginInvoke and EndInvoke.
        /// </summary>
        private delegate bool MethodSync();

        /// <summary>
        /// Runs on the worker thread when the load finishes, so FinSyncEvent handlers that touch
        /// Windows Forms controls must marshal to the UI thread. _result is what the loader
        /// returned, or false, logged, when it threw.
        /// </summary>
        private static void LoadDataComplete(IAsyncResult ar)
        {
            try
            {
                // The AsyncResult handed to the callback exposes the delegate that BeginInvoke was
                // called on. EndInvoke returns the loader's bool or rethrows whatever the loader
                // threw, which the catch below logs.
                _result = ((MethodSync)((AsyncResult)ar).AsyncDelegate).EndInvoke(ar);
            }
            catch (Exception ex)
            {
                var sw = new StreamWriter("error.log", true, Encoding.UTF8);
                sw.Write(ex.ToString());
                sw.Close();
                _result = false;
            }
            // Raised after _result is final, on both the success path and the failure path.
            SendFinSync();
        }

        /// <summary>
        /// Starts the chosen loader on a thread-pool thread and returns at once; the bool outcome
        /// is read from _result, which LoadDataComplete sets. Unknown types start nothing and
        /// raise no event.
        /// </summary>
        internal static void BeginImportData(int type)
        {
            // The callback runs once the loader returns or throws.
            var call = new AsyncCallback(LoadDataComplete);
            // Assigned in every case that does not return, so it is definitely set before
            // BeginInvoke.
            MethodSync method;
            switch (type)
            {
                default:
                    return;
                // Types 1 and 2 are the two that TestConn can check beforehand. Type 3 needs
                // ResourcePath to name a file, and type 5 needs it to hold a connection string,
                // which CheckDatabase sets.
                case 0:
                    method = LoadCaptivaData;
                    break;
                case 1:
                    method = LoadParTechData;
                    break;
                case 2:
                    method = LoadEatChoice;
                    break;
                case 3:
                    method = LoadDpData;
                    break;
                case 4:
                    method = LoadOldPelterexData;
                    break;
                case 5:
                    method = LoadNewPelterexData;
                    break;
            }
            // LoadDataComplete reads the delegate's return value and raises FinSyncEvent.
            method.BeginInvoke(call, null);
        }

        /// <summary>
        /// Probes the destination database by opening and closing a connection; any failure to open
        /// returns false.
        /// </summary>
        internal static bool CheckConnection()
        {
            using (var dbConn = new SqlConnection(ConnString))
            {
                try
                {
                    dbConn.Open();
                    dbConn.Close();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads the CUSTOMER table through Jet, addressing columns by position, not by name. The
        /// name is made from columns 4 and 3 joined with a space. A phone step is added when column
        /// 2 is non-empty. An address step from columns 6 and 7 is added when column 7 is
        /// non-empty. All work is inside a try, so a source or batch exception is logged, becomes
        /// false, and raises nothing further.
        /// </summary>
        private static bool LoadParTechData()
        {
            // Same trimming of the trailing character as TestConn, but the Data Source value is
            // not quoted here.
            var  connection= String.Format("Provider=Microsoft.Jet.OLEDB.4.0;User ID=Admin;Data Source={0};Extended Properties=Paradox 5.X;Persist Security Info=False", ResourcePath.Remove(ResourcePath.Length - 1, 1));
            using (var oleConn = new OleDbConnection(connection))
            {
                const string c = "SELECT * FROM CUSTOMER";
                using (var oleComm = new OleDbCommand(c, oleConn))
                {
                    try
                    {
                        // Counts source customers, not queued steps; one customer adds one to four
                        // steps.
                        int i = 0;
                        var bl = new List<SqlBatch>();
                        // Must run before any address step is built so that they pick up the reset
                        // charge.
                        SetDc();

                        oleConn.Open();
                        using (var oleReader = oleComm.ExecuteReader())
                        {
                            while (oleReader.Read())
                            {
                                // This insert must come first for each customer: its SELECT
                                // SCOPE_IDENTITY result becomes the @CustomerID of the phone and
                                // address steps queued after it.
                                bl.Add(new SqlBatch
                                {
                                    SqlText = "INSERT INTO Customer (Name, AccountCreatedTime, Expenditure, LastOrderTime, OrderQty) Values(@Name, @AccountCreatedTime, @Expenditure, @LastOrderTime, @OrderQty); SELECT SCOPE_IDENTITY()",
                                    Sp = new[]{
                                        new SqlParameter("@Name", oleReader[4] + " " + oleReader[3]),
                                        new SqlParameter("@AccountCreatedTime", oleReader[22]),
                                        new SqlParameter("@Expenditure", oleReader[32]),
                                        new SqlParameter("@OrderQty", oleReader[31]),
                                        new SqlParameter("@LastOrderTime", oleReader[17])
                                    },
                                    IsReturn = true
                                });
                                // Checked through ToString, so a DBNull phone gives an empty
                                // string and no phone row is added. DefaultSMSPhone is written as
                                // the literal 1.
                                if (oleReader[2].ToString().Length != 0)
                                    bl.Add(new SqlBatch
                                    {
                                        SqlText = "INSERT INTO CustomerPhone (CustomerID, PhoneNumber, Expire, frequency, DefaultSMSPhone) VALUES (@CustomerID, @PhoneNumber, 0, 0, 1)",
                                        IsReturn = false,
                                        Sp = new[] { 
                                            new SqlParameter("@PhoneNumber", oleReader[2]),
                                            new SqlParameter("@isDefault",true)
                                        },
                                        SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                                    });

                                // The address row and the street step both depend on column 7. An
                                // empty column 7 skips both, even when column 6 has text.
                                if (oleReader[7].ToString().Length != 0)
                                {
                                    bl.Add(new SqlBatch
                                    {
                                        SqlText = "INSERT INTO CustomerAddress (CustomerID, DeliveryCharge, Expire, Address, WebCustomerAddressID, frequency) Values (@CustomerID, @DeliveryCharge, 0, @Address, 0, 0)",
                                        Sp = new[] { 
                                            new SqlParameter("@Address", oleReader[6] + " " + oleReader[7]),
                                            new SqlParameter("@DeliveryCharge",_deliveryCharge)
                                        },
                                        IsReturn = false,
                                        SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                                    });

                                    // Uses column 7 directly as the street name, with none of
                                    // GetStreet's house-number check or length limit. It has no
                                    // SpIn, so it does not disturb the customer ID carried to
                                    // later steps.
                                    bl.Add(new SqlBatch
                                    {
                                        SqlText = "IF NOT Exists (SELECT ID FROM Street WHERE StreetName = @StreetName) INSERT INTO Street (StreetName) Values (@StreetName)",
                                        Sp = new[] { new SqlParameter("@StreetName", oleReader[7]) },
                                        IsReturn = false
                                    });
                                }
                                i++;
                                // Flushes after every 50 customers. With 120 customers, batches
                                // run after the 50th and 100th customers, and the last 20 run
                                // after the loop.
                                if (i != 50) continue;
                                var e = Sqlbatchexec(bl);
                                bl.Clear();
                                i = 0;
                                // A failed batch ends the whole import; batches committed earlier
                                // are kept.
                                if (!e)
                                {
                                    _result = false;
                                    return false;
                                }
                            }
                            // Flushes the remainder, treating an empty remainder as success.
                            _result = bl.Count == 0 || Sqlbatchexec(bl);
                        }

                    }
                    catch (Exception ex)
                    {
                        var sw = new StreamWriter("error.log", true, Encoding.UTF8);
                        sw.Write(ex.ToString());
                        sw.Close();
                        _result = false;
                    }
                }
                // Returns the value set above, or the false set by the catch.
                return _result;
            }
        }

        /// <summary>
        /// Reads every file in each immediate subdirectory of ResourcePath, one customer per file;
        /// files directly inside ResourcePath are not read. There is no try here, so a read or
        /// database-open exception propagates to LoadDataComplete, which logs it and records false.
        /// </summary>
        private static bool LoadCaptivaData()
        {
            // ReSharper disable InconsistentNaming
            var tl = new List<SqlBatch>();
            // Resets the delivery charge used by the address steps below.
            SetDc();
            var i = 0;
            foreach (var directory in Directory.GetDirectories(ResourcePath))
            {
                foreach (var fileName in Directory.GetFiles(directory))
                {
                    // The file is opened with FileMode.Open and default sharing, so a file locked
                    // by another process throws and ends the import with _result false.
                    var tf = new FileStream(fileName, FileMode.Open);
                    tf.Seek(0, SeekOrigin.Begin);
                    var sr = new StreamReader(tf);
                    // Carriage returns are removed and empty lines dropped, so the line count
                    // checked next ignores blank lines.
                    string[] cs = sr.ReadToEnd().Replace("\r", "").Split(SplitStr, StringSplitOptions.RemoveEmptyEntries);
                    sr.Close();
                    tf.Close();
                    string[] x;
                    // Only files with exactly 22 non-empty lines are imported. Others are skipped
                    // silently and do not count toward the 50-customer batch.
                    if (cs.Length != 22) continue;
                    for (int j = 3; j < 18; j++)
                        if (cs[j].Length >= 41)
                            cs[j] = cs[j].Remove(cs[j].Length - 1, 1).Remove(0, 40).Trim();
                    // Dates are read as day/month/year: the third part is the year, the second the
                    // month and the first the day.
                    x = cs[13].Split('/');
                    int n;
                    // An unparsable order count leaves n at 0, which the Customer insert turns
                    // into 1.
                    int.TryParse(cs[9], out n);
                    DateTime accountTime;
                    try
                    {
                        // A line without three parts, a non-numeric part or an impossible date
                        // lands in the catch, and the account time falls back to the current time.
                        accountTime = new DateTime(int.Parse(x[2]), int.Parse(x[1]), int.Parse(x[0]));
                    }
                    catch
                    {
                        accountTime = DateTime.Now;
                    }
                    decimal totalMoney;
                    // An unparsable total leaves Expenditure at 0.
                    decimal.TryParse(cs[10], out totalMoney);
                    x = cs[12].Split('/');
                    DateTime orderTime;
                    try
                    {
                        orderTime = new DateTime(int.Parse(x[2]), int.Parse(x[1]), int.Parse(x[0]));
                    }
                    catch
                    {
                        // This fallback is recognised below by its year, 1900.
                        orderTime = new DateTime(1900, 1, 1);
                    }
                    // When the order date could not be read, LastOrderTime is left out of the
                    // insert and the fallback date is not stored. The name is cut to 50
                    // characters, the comment to 150, and a comment of exactly "None" becomes
                    // empty.
                    tl.Add(new SqlBatch
                                        {
                                            SqlText = orderTime.Year != 1900
                                                ? "INSERT INTO Customer (Name, AccountCreatedTime, Comment, Expenditure, LastOrderTime, OrderQty) Values(@Name, @AccountCreatedTime, @Comment, @Expenditure, @LastOrderTime, @OrderQty); SELECT SCOPE_IDENTITY()"
                                                : "INSERT INTO Customer (Name, AccountCreatedTime, Comment, Expenditure, OrderQty) Values(@Name, @AccountCreatedTime, @Comment, @Expenditure, @OrderQty); SELECT SCOPE_IDENTITY()",
                                            Sp = new[]
                                                     {
                                                         new SqlParameter("@Name",
                                                                          cs[3].Length > 50
                                                                              ? cs[3].Substring(0, 50)
                                                                              : cs[3]),
                                                         new SqlParameter("@AccountCreatedTime", accountTime),
                                                         new SqlParameter("@Expenditure", totalMoney),
                                                         new SqlParameter("@LastOrderTime", orderTime),
                                                         new SqlParameter("@OrderQty", n == 0 ? 1 : n),
                                                         new SqlParameter("@Comment",
                                                                          cs[17].Equals("None")
                                                                              ? string.Empty
                                                                              : (cs[17].Length > 150
                                                                                     ? cs[17].Substring(0, 150)
                                                                                     : cs[17]))
                                                     },
                                            IsReturn = true
                                        });
                    for (int j = 4; j < 8; j++)
                    {
                        if (cs[j].Length == 0)
                            continue;
                        string address = cs[j].Length > 50 ? cs[j].Substring(0, 50) : cs[j];
                        tl.Add(new SqlBatch
                                   {
                                       SqlText = "INSERT INTO CustomerAddress (CustomerID, DeliveryCharge, Expire, Address, WebCustomerAddressID, frequency) Values (@CustomerID, @DeliveryCharge, 0, @Address, 0, 0)",
                                       Sp =
                                           new[]
                                               {
                                                   new SqlParameter("@Address", address),
                                                   new SqlParameter("@DeliveryCharge", _deliveryCharge)
                                               },
                                       IsReturn = false,
                                       SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                                   });

                        // The street is derived from the truncated address, and only addresses
                        // whose first token contains a digit add a street step.
                        SqlBatch b = GetStreet(address);
                        if (!string.IsNullOrEmpty(b.SqlText))
                            tl.Add(b);
                    }
                    if (cs[8].Length != 0)
                        tl.Add(new SqlBatch
                                   {
                                       SqlText = "INSERT INTO CustomerPhone (CustomerID, PhoneNumber, Expire, frequency, DefaultSMSPhone) VALUES (@CustomerID, @PhoneNumber, 0, 0, 1)",
                                       IsReturn = false,
                                       Sp =
                                           new[]
                                               {
                                                   new SqlParameter("@PhoneNumber", cs[8]),
                                                   new SqlParameter("@isDefault", true)
                                               },
                                       SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                                   });

                    // One file counts as one customer toward the batch of 50.
                    i++;
                    if (i != 50) continue;
                    var e = Sqlbatchexec(tl);
                    tl.Clear();
                    i = 0;
                    if (e) continue;
                    _result = false;
                    return false;
                }
            }
            // Flushes whatever is left after the last file.
            _result = tl.Count == 0 || Sqlbatchexec(tl);
            return _result;
            // ReSharper restore InconsistentNaming
        }

        /// <summary>
        /// Reads the named columns of CustInfo through Jet and adds one customer, one phone and one
        /// address for every row, even when the phone or address is empty. There is no try here, so
        /// exceptions reach LoadDataComplete.
        /// </summary>
        private static bool LoadEatChoice()
        {
            var s = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;User ID=Admin;Data Source='{0}';Extended Properties=Paradox 5.X;Persist Security Info=False", ResourcePath.Remove(ResourcePath.Length - 1, 1));
            using (var conn = new OleDbConnection(s))
            {
                const string c = @"SELECT Phone, Name, Address, DelCharge, EUDelCharge, Remark FROM CustInfo";
                using (var comm = new OleDbCommand(c, conn))
                {
                    var i = 0;
                    var bl = new List<SqlBatch>();
                    conn.Open();
                    using (var reader = comm.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var name = reader["Name"].ToString();
                            // Only a single leading hyphen is removed; the name is then cut to 50
                            // characters.
                            if (name.StartsWith("-"))
                                name = name.Remove(0, 1);
                            if (name.Length > 50)
                                name = name.Substring(0, 50);
                            // All spaces are removed from the phone.
                            var phone = reader["Phone"].ToString().Replace(" ", "");
                            var address = reader["Address"].ToString();
                            // Repeats until no double space remains after the first character, so
                            // any longer run of spaces inside the address shrinks to one.
                            while (address.IndexOf("  ") > 0)
                                address = address.Replace("  ", " ");
                            // EUDelCharge wins whenever it is non-empty, and DelCharge is used
                            // only otherwise. An unparsable value leaves the charge at 0, because
                            // TryParse writes 0 on failure.
                            decimal deliveryMoney = 0;
                            if (reader["EUDelCharge"].ToString().Length != 0)
                            {
                                decimal.TryParse(reader["EUDelCharge"].ToString(), out deliveryMoney);
                            }
                            else if (reader["DelCharge"].ToString().Length != 0)
                            {
                                decimal.TryParse(reader["DelCharge"].ToString(), out deliveryMoney);
                            }


                            // New customers get the server's current time as their creation time
                            // and an order count of 0.
                            bl.Add(new SqlBatch
                            {
                                SqlText = "INSERT INTO Customer (Name, AccountCreatedTime, OrderQty) Values(@Name, GetDate(), 0); SELECT SCOPE_IDENTITY()",
                                Sp = new[]{
                                    new SqlParameter("@Name", name)
                                },
                                IsReturn = true
                            });
                            bl.Add(new SqlBatch
                            {
                                SqlText = "INSERT INTO CustomerPhone (CustomerID, PhoneNumber, Expire, frequency, DefaultSMSPhone) VALUES (@CustomerID, @PhoneNumber, 0, 0, 1)",
                                IsReturn = false,
                                Sp = new[] { 
                                    new SqlParameter("@PhoneNumber", phone),
                                    new SqlParameter("@isDefault",true)
                                },
                                SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                            });



                            bl.Add(new SqlBatch
                            {
                                SqlText = "INSERT INTO CustomerAddress (CustomerID, DeliveryCharge, Expire, Address, WebCustomerAddressID, frequency) Values (@CustomerID, @DeliveryCharge, 0, @Address, 0, 0)",
                                Sp = new[] { 
                                    new SqlParameter("@Address", address),
                                    new SqlParameter("@DeliveryCharge", deliveryMoney)
                                },
                                IsReturn = false,
                                SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                            });

                            // The street step is derived from the space-collapsed address.
                            SqlBatch b = GetStreet(address);
                            if (!string.IsNullOrEmpty(b.SqlText))
                                bl.Add(b);
                            i++;
                            if (i != 50) continue;
                            var e = Sqlbatchexec(bl);
                            bl.Clear();
                            i = 0;
                            if (e) continue;
                            _result = false;
                            return false;
                        }
                        // Final partial batch; an empty remainder counts as success.
                        _result = bl.Count == 0 || Sqlbatchexec(bl);
                    }
                    return _result;
                }
            }
        }

        /// <summary>
        /// Reads the whole file at ResourcePath. Records are separated by NUL characters, and
        /// fields are separated by a run of exactly ten spaces. The first field starts with the
        /// phone digits followed by the name. The fields between the first and the last are joined
        /// with single spaces to form the address, and the last field is not used. A record with
        /// exactly two fields therefore yields an empty address.
        /// </summary>
        private static bool LoadDpData()
        {
            var sr = new StreamReader(ResourcePath);
            string strDocument = sr.ReadToEnd();
            sr.Close();

            var change = new StringBuilder();
            var phoneReg = new Regex("\\d+");
            // A NUL character marks the end of each record.
            const char recordSeparator = '\0';

            var blankSplit = new[] { "          " };
            var mapSetList = new List<SqlBatch>();
            var strArray = strDocument.Split(new[] { recordSeparator }, StringSplitOptions.RemoveEmptyEntries);
            int j = 0;
            for (int index = 0; index < strArray.Length; index++)
            {
                // Records whose first character is not a digit are skipped and do not count toward
                // the batch.
                if (!phoneReg.IsMatch(strArray[index][0].ToString()))
                    continue;
                var fields = strArray[index].Split(blankSplit, StringSplitOptions.RemoveEmptyEntries);
                // A record needs at least the name field and one more field.
                if (fields.Length < 2)
                    continue;
                var match = phoneReg.Matches(fields[0]);
                if (match.Count == 0)
                    continue;
                // The first run of digits in the first field is the phone. For a first field
                // "0123ABC", the phone is "0123" and the name is "ABC", taken after the phone and
                // trimmed.
                string phone = match[0].Value;
                string name = fields[0].Remove(0, phone.Length).Trim();
                // The loop stops before the last field, so with four fields only fields 1 and 2
                // form the address.
                for (int k = 1; k < fields.Length - 1; k++)
                {
                    change.Append(" " + fields[k].Trim());
                }
                if (change.Length > 0)
                {
                    // Drops the leading space added before the first joined field.
                    change.Remove(0, 1);
                }
                mapSetList.Add(new SqlBatch
                {
                    SqlText = "INSERT INTO Customer (Name, AccountCreatedTime, OrderQty) Values(@Name, GetDate(), 0); SELECT SCOPE_IDENTITY()",
                    Sp = new[]{
                        new SqlParameter("@Name", name.Length>50?name.Substring(0,50):name)
                    },
                    IsReturn = true
                });
                mapSetList.Add(new SqlBatch
                {
                    SqlText = "INSERT INTO CustomerPhone (CustomerID, PhoneNumber, Expire, frequency, DefaultSMSPhone) VALUES (@CustomerID, @PhoneNumber, 0, 0, 1)",
                    IsReturn = false,
                    Sp = new[] { 
                        new SqlParameter("@PhoneNumber", phone.Length>50?phone.Substring(0,50):phone),
                        new SqlParameter("@isDefault",true)
                    },
                    SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                });

                // The address is cut to 100 characters, and DeliveryCharge is the literal 0.
                mapSetList.Add(new SqlBatch
                {
                    SqlText = "INSERT INTO CustomerAddress (CustomerID, DeliveryCharge, Expire, Address, WebCustomerAddressID, frequency) Values (@CustomerID, 0, 0, @Address, 0, 0)",
                    Sp = new[] { new SqlParameter("@Address", change.Length > 100 ? change.ToString().Substring(0, 100) : change.ToString()) },
                    IsReturn = false,
                    SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                });

                // GetStreet sees the untruncated address text.
                SqlBatch b = GetStreet(change.ToString());
                if (!string.IsNullOrEmpty(b.SqlText))
                    mapSetList.Add(b);
                // A new builder is made for each record so that addresses do not run into one
                // another.
                change = new StringBuilder();
                j++;
                if (j != 50) continue;
                var e = Sqlbatchexec(mapSetList);
                mapSetList.Clear();
                j = 0;
                if (e) continue;
                _result = false;
                return false;
            }
            _result = mapSetList.Count == 0 || Sqlbatchexec(mapSetList);
            return _result;
        }

        /// <summary>
        /// Reads the Customer table of an Access file.
        /// </summary>
        private static bool LoadOldPelterexData()
        {
            using (var conn = new OleDbConnection("Provider=Microsoft.JET.OLEDB.4.0;data source=" + ResourcePath))
            {
                const string sql = "SELECT * FROM Customer;";
                using (var da = new OleDbDataAdapter(sql, conn))
                {
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    var bl = new List<SqlBatch>();
                    int i = 0;
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        // Trimmed and cut to 50 characters before insert.
                        var name = dt.Rows[j]["Name"].ToString().Trim();
                        if (name.Length > 50)
                            name = name.Substring(0, 50);
                        // Email comes from the eamil column and Expenditure from Arrearage.
                        // IsBlocked is true only when BlackName holds the boolean true, so DBNull
                        // or false gives false.
                        bl.Add(new SqlBatch
                            {
                                SqlText = "INSERT INTO Customer (Name, Email, Expenditure, Deposit, Credit, Discount, Bonus, IsBlocked, AccountCreatedTime, OrderQty, IsMessageSent, WebCustomerID, Expired) Values(@Name, @Email, @Expenditure, @Deposit, @Credit, 0, 0, @IsBlocked, GetDate(), 0, 0, 0, 0); SELECT SCOPE_IDENTITY()",
                                Sp = new[]
                                    {
                                        new SqlParameter("@Name", name),
                                        new SqlParameter("@Email", dt.Rows[j]["eamil"]),
                                        new SqlParameter("@Expenditure", dt.Rows[j]["Arrearage"]),
                                        new SqlParameter("@Deposit", dt.Rows[j]["Total_Deposit"]),
                                        new SqlParameter("@Credit", dt.Rows[j]["CREDIT"]),
                                        new SqlParameter("@IsBlocked", dt.Rows[j]["BlackName"].Equals(true))
                                    },
                                IsReturn = true
                            });
                        // Trimmed and cut to 100 characters; an empty result skips both the
                        // address and the street steps.
                        var address = dt.Rows[j]["Address1"].ToString().Trim();
                        if (address.Length > 100)
                            address = address.Substring(0, 100);

                        if (!string.IsNullOrEmpty(address))
                        {
                            bl.Add(new SqlBatch
                                {
                                    SqlText = "INSERT INTO CustomerAddress (CustomerID, DeliveryCharge, Expire, Address, WebCustomerAddressID, frequency) Values (@CustomerID, @DeliveryCharge, 0, @Address, 0, 0)",
                                    Sp = new[]
                                        {
                                            new SqlParameter("@DeliveryCharge", dt.Rows[j]["Remark2"]),
                                            new SqlParameter("@Address", address)
                                        },
                                    IsReturn = false,
                                    SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                                });

                            // GetStreet gets the raw column value, without the trimming and the
                            // 100-character cut applied to the stored address.
                            SqlBatch b = GetStreet(dt.Rows[j]["address1"].ToString());
                            if (!string.IsNullOrEmpty(b.SqlText))
                                bl.Add(b);
                        }
                        // A single phone row holds both numbers and is added when either one is
                        // non-empty.
                        if (!string.IsNullOrEmpty(dt.Rows[j]["Phone1"].ToString()) || !string.IsNullOrEmpty(dt.Rows[j]["Phone2"].ToString()))
                            bl.Add(new SqlBatch
                                 {
                                     SqlText = "INSERT INTO CustomerPhone (CustomerID, PhoneNumber, PhoneNumber2, Expire, frequency, DefaultSMSPhone) VALUES (@CustomerID, @PhoneNumber, @PhoneNumber2, 0, 0, @isDefault)",
                                     IsReturn = false,
                                     Sp = new[]
                                              {
                                                  new SqlParameter("@PhoneNumber", dt.Rows[j]["Phone1"]),
                                                  new SqlParameter("@PhoneNumber2", dt.Rows[j]["Phone2"]),
                                                  new SqlParameter("@isDefault", true)
                                              },
                                     SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                                 });

                        i++;
                        if (i != 50) continue;
                        var e = Sqlbatchexec(bl);
                        bl.Clear();
                        i = 0;
                        if (e) continue;
                        _result = false;
                        return false;
                    }
                    _result = bl.Count == 0 || Sqlbatchexec(bl);
                    return _result;
                }
            }
        }

        /// <summary>
        /// ResourcePath is a SQL Server connection string here. Three queries fill one DataSet in
        /// order: unexpired customers, then their addresses, then their phones. Each source
        /// customer becomes a new Customer row, and its child rows, found by the source ID, are
        /// attached to the new identity through SpIn. Values are copied without truncation, and a
        /// Fill failure propagates to LoadDataComplete.
        /// </summary>
        private static bool LoadNewPelterexData()
        {
            var dt = new DataSet();
            // ReSharper disable CanBeReplacedWithTryCastAndCheckForNull
            using (var conn = new SqlConnection(ResourcePath))
            {
                using (
                    var da =
                        new SqlDataAdapter(
                            "SELECT ID,Name,Email,Birthday,IsBlocked,BlockReason,WebCustomerID,Comment FROM Customer WHERE Expired='false';SELECT CustomerID,Address,GoogleMapAddress,Latitude,Longitude,WebCustomerAddressID FROM CustomerAddress WHERE Expire='false';SELECT CustomerID,PhoneNumber,DefaultSMSPhone FROM CustomerPhone WHERE Expire='false'",
                            conn))
                {
                    da.Fill(dt);
                }
            }
            // Returns false without changing _result when the reply did not hold three tables or
            // held no customers; LoadDataComplete then records that false.
            if (dt.Tables.Count == 3 && dt.Tables[0].Rows.Count > 0)
            {
                var bl = new List<SqlBatch>();
                int i = 0;
                foreach (DataRow dr in dt.Tables[0].Rows)
                {
                    // Expenditure, Deposit, Credit, Discount and Bonus start at 0, while
                    // WebCustomerID, Comment, BlockReason and Birthday are copied from the source.
                    bl.Add(new SqlBatch
                    {
                        SqlText = "INSERT INTO Customer (Name, Email, Expenditure, Deposit, Credit, Discount, Bonus, IsBlocked, AccountCreatedTime, OrderQty, IsMessageSent, WebCustomerID, Expired,Comment,BlockReason,Birthday) Values(@Name, @Email, 0, 0, 0, 0, 0, @IsBlocked, GetDate(), 0, 0, @WebCustomerID, 0, @Comment,@BlockReason,@Birthday); SELECT SCOPE_IDENTITY()",
                        IsReturn = true,
                        Sp = new[]
                                 {
                                     new SqlParameter("@Name", dr["Name"]),
                                     new SqlParameter("@Email", dr["Email"]),
                                     new SqlParameter("@IsBlocked", dr["IsBlocked"]),
                                     new SqlParameter("@WebCustomerID", dr["WebCustomerID"]),
                                     new SqlParameter("@Comment", dr["Comment"]),
                                     new SqlParameter("@BlockReason", dr["BlockReason"]),
                                     new SqlParameter("@Birthday", dr["Birthday"])
                                 }
                    });
                    // The source ID is used only to find this customer's child rows; the new rows
                    // receive the destination identity, not this ID.
                    DataRow[] cr = dt.Tables[1].Select("CustomerID=" + dr["ID"]);
                    foreach (DataRow r in cr)
                    {
                        bl.Add(new SqlBatch
                        {
                            SqlText = "INSERT INTO CustomerAddress (CustomerID, DeliveryCharge, Expire, Address, WebCustomerAddressID, frequency,GoogleMapAddress,Latitude,Longitude) Values (@CustomerID, 0, 0, @Address, @WebCustomerAddressID, 0,@GoogleMapAddress,@Latitude,@Longitude)",
                            Sp = new[]
                                     {
                                         new SqlParameter("@Address", r["Address"]),
                                         new SqlParameter("@WebCustomerAddressID", r["WebCustomerAddressID"]),
                                         new SqlParameter("@GoogleMapAddress", r["GoogleMapAddress"]),
                                         new SqlParameter("@Latitude", r["Latitude"]),
                                         new SqlParameter("@Longitude", r["Longitude"])
                                     },
                            IsReturn = false,
                            SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                        });
                    }

                    // Phones keep their DefaultSMSPhone value from the source, unlike the other
                    // loaders, which write 1.
                    cr = dt.Tables[2].Select("CustomerID=" + dr["ID"]);
                    foreach (DataRow r in cr)
                    {
                        bl.Add(new SqlBatch
                        {
                            SqlText =
                                "INSERT INTO CustomerPhone (CustomerID, PhoneNumber, Expire, frequency, DefaultSMSPhone) VALUES (@CustomerID, @PhoneNumber, 0, 0, @DefaultSMSPhone)",
                            IsReturn = false,
                            Sp = new[]
                                     {
                                         new SqlParameter("@PhoneNumber", r["PhoneNumber"]),
                                         new SqlParameter("@DefaultSMSPhone", r["DefaultSMSPhone"])
                                     },
                            SpIn = new SqlParameter("@CustomerID", SqlDbType.Int)
                        });
                    }
                    // ReSharper restore CanBeReplacedWithTryCastAndCheckForNull
                    i++;
                    if (i != 50) continue;
                    var e = Sqlbatchexec(bl);
                    bl.Clear();
                    i = 0;
                    if (e) continue;
                    _result = false;
                    return false;
                }
                // Flushes the last partial batch.
                _result = bl.Count == 0 || Sqlbatchexec(bl);
                return _result;
            }
            return false;
        }

        #endregion

        #region 获取和验证返回的路径

        /// <summary>
        /// 检查Access2003是否可以连接
        /// </summary>
        /// <param name="path">路径</param>
        /// <returns></returns>
        internal static bool CheckAccess(string path)
        {
            // Probes a Jet database file at path; any failure to open returns false. Unlike
            // CheckDatabase, it does not set ResourcePath.
            var r = true;
            try
            {
                var conn = new OleDbConnection("Provider=Microsoft.JET.OLEDB.4.0;data source=" + path);
                conn.Open();
                conn.Close();
            }
            catch
            {
                r = false;
            }

            return r;
        }

        /// <summary>
        /// The argument is a SQL Server connection string passed straight to SqlConnection. True
        /// means it opened and closed.
        /// </summary>
        internal static bool CheckDatabase(string path)
        {
            using (var conn = new SqlConnection(path))
            {
                try
                {
                    conn.Open();
                    conn.Close();
                    // ResourcePath is set only when the connection succeeds, which
                    // LoadNewPelterexData relies on.
                    ResourcePath = path;
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        #endregion
    }
}
