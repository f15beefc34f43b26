/*
 * Keeps new-customer coupons (CouponTypeID 3) in the local CouponIssueByPOS table, and coupon-use
 * undos in CouponUseByPOS, in step with the back office. NcCouponIssue inserts a row with
 * IssueStatus 0 at most once per phone or order. NcCouponIssueRemote then requests the coupon and
 * either sets the row to status 1 with the returned code or deletes it. NcCouponIssueUndo sets
 * rows to -1 and uploads them. CouponRetry re-sends whatever earlier steps left behind: status-0
 * issues, -1 undos, status-1 rows linked to an order (moved to 3 after upload), and coupon-use
 * undos locked through IsOpLock.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using EposServer.Common;
using EposServer.Biz;
using EposServer.Model;

#endregion

namespace EposServer.Dao
{
    public static class MarketingDao
    {
        private static readonly object NcCouponRetryLock = new object();
        /// <summary>
        /// The SQL counts type-3 rows that match the phone or the temp order's RealOrderID. When
        /// there are none, it inserts a status-0 row and returns "1,"; otherwise it returns "0,".
        /// The order's CreatedTime follows, in style 121 (date and time with milliseconds).
        /// </summary>
        public static void NcCouponIssue( string mobile,int tempOrderId,int shopId,int shiftId )
        {
            mobile = Common.Common.CheckCellPhone( mobile );
            string ISSUESql = @"
   declare @Result int;
   declare @IssueCount int;
--该手机号是否发放过新客户代币券，本订单是否发放过新客户代币券
   declare @RealOrderID int;
   declare @OrderCreatedTime datetime;
--记录新订单的创建时间
   select @OrderCreatedTime=CreatedTime,@RealOrderID=RealOrderID from TempOrders where ID=@TempOrderID;
   select @IssueCount=COUNT(1) from CouponIssueByPOS where CouponTypeID=3 and (PhoneNumber=@Mobile or OrderID=@RealOrderID); 
 
   if(@IssueCount>0)
    set @Result=0;
    else
   begin
   insert into CouponIssueByPOS (PhoneNumber,TempOrderID,CouponTypeID,IssueStatus,RecordTime,OrderCreatedTime,ShiftID) values(@Mobile,@TempOrderID,3,0,GETDATE(),@OrderCreatedTime,@ShiftID);
   set @Result=1;
   end	
   select CONVERT(nvarchar,@Result)+','+CONVERT(nvarchar,@OrderCreatedTime,121);";

            string returnV = Common.Common.SqlGetId( ISSUESql,
                new SqlParameter[]
                {
                    new SqlParameter( "@Mobile", mobile ),
                    new SqlParameter( "@TempOrderID", tempOrderId ),
                    new SqlParameter( "@ShiftID", shiftId )
                }, false );
            if ( returnV != null )
            {
                // result[0] is "1" only when a new row was just inserted, so a phone or order that
                // already has a coupon never triggers a second remote request.
                string[] result = Regex.Split( returnV, "," );
                if ( result[0] == "1" )
                {
                    // A parse failure or a remote exception is swallowed. The row stays at
                    // IssueStatus 0, and CouponRetry sends it again if it is still within 60
                    // minutes of RecordTime.
                    try
                    {
                        DateTime time = DateTime.Parse( result[1] );
                        NcCouponIssueRemote( shopId, mobile, tempOrderId, time );
                    }
                    catch ( Exception )
                    {
                    }

                }
            }
        }
        /// <summary>
        /// Runs four passes, each limited to 10 rows. The first re-issues status-0 rows from the
        /// last 60 minutes, oldest first. The second uploads -1 undo rows of any age. The third
        /// uploads budget deductions for status-1 rows that have an OrderID, within the same
        /// 60-minute window. The fourth uploads grouped coupon-use undos.
        /// </summary>
        public static void CouponRetry( int shopId, string shopPwd, string shopUniqueCode ) 
        {
            using ( DataTable dt = Common.Common.SqlQuery( @"
   select top 10 * from CouponIssueByPOS where CouponTypeID=3 and IssueStatus=0 and RecordTime between DATEADD(MINUTE,-60,GETDATE()) and GETDATE() order by RecordTime;" ) ) {
                foreach ( DataRow dr in dt.Rows )
                {
                    string mobile = dr["PhoneNumber"].ToString();
                    int tempOrderId = int.Parse( dr["TempOrderID"].ToString() );
                    // When OrderCreatedTime is NULL, a fixed default date from the code is sent
                    // instead.
                    DateTime orderTime = ( dr["OrderCreatedTime"].Equals( DBNull.Value ) ) ? new DateTime( 2000, 01, 01 ) : Convert.ToDateTime( dr["OrderCreatedTime"] );
                    NcCouponIssueRemote( shopId, mobile, tempOrderId, orderTime );
                }
            }

            // NcCouponIssueUndo
            String sql = @"
select top 10 Code,TempOrderID,PhoneNumber from CouponIssueByPOS where CouponTypeID=3 and IssueStatus=-1;";
            using ( DataSet ds = Common.Common.SqlQueryDs( sql ) ) {
                NcCouponIssueUndoRemote( shopId, shopPwd, ds, shopUniqueCode );
            }

            // DeductNcCouponBudget
            using ( var budgetDs = Common.Common.SqlQueryDs( @"
   select top 10 ID,PhoneNumber,TempOrderID,OrderID,ShiftID,CouponID,CouponTypeID,Code,IssueStatus,RecordTime,IssueTime,OrderCreatedTime,OrderCost,ClaimUrl,ClaimUrlMb from CouponIssueByPOS where CouponTypeID=3 and IssueStatus=1 and OrderID>0 and RecordTime between DATEADD(MINUTE,-60,GETDATE()) and GETDATE() order by RecordTime;" ) ) {
                DeductNcCouponBudgetRemote( shopId, shopPwd, budgetDs, shopUniqueCode );
            }

            // 会员核销  
            using ( DataSet couponUseDs = Common.Common.SqlQueryDs( @"
   select top 10 COUNT(1) as CancelCount,CpEtyID,MIN(ID) as MinID,MAX(ID) as MaxID into #t from CouponUseByPOS where IsUse=0 and IsOpLock=0 group by CpEtyID;
   update u set IsOpLock=1 from CouponUseByPOS u inner join #t on u.CpEtyID=#t.CpEtyID and u.ID between #t.MinID and #t.MaxID where u.IsUse=0 and u.IsOpLock=0;
   select * from #t;" ) ) {
                // The marker line is logged only when at least one group was locked.
                if ( ( couponUseDs != null ) && ( couponUseDs.Tables.Count > 0 ) && ( couponUseDs.Tables[0].Rows.Count > 0 ) )
                {
                    Common.Common.SaveLogicText( 1, "EposServer CouponRetry", true, false );
                }
                // Called even when nothing was found; CouponUseUndoRemote checks for an empty
                // DataSet itself.
                CouponUseUndoRemote( shopId, shopPwd, couponUseDs, shopUniqueCode );
            }
        }
        
        /// <summary>
        /// Posts the model as JSON to the back office WebAPI with the action "NcCouponIssue". With
        /// IntResult 2 and NcCouponTrigger set, the row becomes issued. With IntResult 2 and no
        /// trigger, this order's status-0 row is deleted, so the phone can qualify again later.
        /// With IntResult 1, the reason is logged and the row is left for CouponRetry. Any other
        /// result changes nothing.
        /// </summary>
        public static void NcCouponIssueRemote( int shopId, string mobile, int tempOrderId, DateTime orderTime )
        {
            String methods = MethodInfo.GetCurrentMethod().DeclaringType.FullName + "," + MethodInfo.GetCurrentMethod().Name;
            NcCpIssueModel ncCpIssueModel = new NcCpIssueModel()
            {
                ShopId = shopId,
                Mobile = mobile,
                TempOrderId = tempOrderId,
                OrderTime = orderTime,
            };
            Common.Common.RequestResult result = Common.Common.WebRequest( "NcCouponIssue", JsonConvert.SerializeObject( ncCpIssueModel ), Common.Common.GetBackOfficeUrl() + @"WebAPI/WebAPI.ashx" );
            if ( result.IntResult == 2 )
            {
                MarketingModel ncCpIssueMark = JsonConvert.DeserializeObject<MarketingModel>( result.StrResult );
                if ( ncCpIssueMark != null && ncCpIssueMark.NcCouponTrigger )
                {
                    // The update matches on phone alone, so every type-3 row for this number takes
                    // the returned code, claim URLs, coupon ID and the raw response.
                    Common.Common.Sqlexec( @"update CouponIssueByPOS set IssueStatus=1,Code=@Code,CouponID=@CouponID,ClaimUrl=@ClaimUrl,ClaimUrlMb=@ClaimUrlMb,IssueTime=GETDATE(),MarketingModel=@MarketingModel where CouponTypeID=3 and PhoneNumber=@Mobile;",
                        new SqlParameter[]
                        {   new SqlParameter("@Mobile",mobile),
                            new SqlParameter("@Code",ncCpIssueMark.Code),
                            new SqlParameter("@ClaimUrl",ncCpIssueMark.ClUrl),
                            new SqlParameter("@ClaimUrlMb",ncCpIssueMark.ClUrlMb),
                            new SqlParameter("@CouponID",ncCpIssueMark.CouponId),
                            new SqlParameter("@MarketingModel",result.StrResult)
                        } );
                    String logMsg = string.Format( "Method:{0}Function:{1}TempOrderID:{2}Phone:{3}Content:{4}", (methods + "\n"), ("New customer coupon issue\n"), (tempOrderId + "\n"), (mobile + "\n"), ("Success") );
                    Common.Common.SaveLogicText( 9, logMsg, false, false ); 

                }
                else
                {
                    Common.Common.Sqlexec( @"delete from CouponIssueByPOS where CouponTypeID=3 and PhoneNumber=@Mobile and TempOrderID=@TempOrderID and IssueStatus=0;", new SqlParameter[] { new SqlParameter( "@Mobile", mobile ), new SqlParameter( "@TempOrderID", tempOrderId ) } );
                }
            }
            else if ( result.IntResult == 1 )
            {
                String logMsg = string.Format( "Method:{0}Function:{1}TempOrderID:{2}Phone:{3}Content:{4}", (methods + "\n"), ("New customer coupon issue\n"), (tempOrderId + "\n"), (mobile + "\n"), (result.Reason) );
                Common.Common.SaveLogicText( 9, logMsg, true, false);
            }

        }
        /// <summary>
        /// Uploads the status-1 rows as "DeductNcCouponBudget" through ServerBiz.Aws.UploadDataNew.
        /// Only when the upload returns true are those rows moved to IssueStatus 3 by OrderID.
        /// </summary>
        public static void DeductNcCouponBudgetRemote( int shopId, string pwd, DataSet ds, String shopUniqueCode )
        {
            String methods = MethodInfo.GetCurrentMethod().DeclaringType.FullName + "." + MethodInfo.GetCurrentMethod().Name;
            if ( ( ds != null ) && ( ds.Tables.Count > 0 ) && ds.Tables[0].Rows.Count > 0 )
            {
                int startID = 0;
                int lastID = 0;
                try
                {
                    // The first and last OrderID serve only the error log. The rows are ordered by
                    // RecordTime, so these values are not necessarily the smallest and largest.
                    startID = Convert.ToInt32( ds.Tables[0].Rows[0]["OrderID"] );
                    lastID = Convert.ToInt32( ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["OrderID"] );
                    if ( ServerBiz.Aws.UploadDataNew( shopId, pwd, ds, "DeductNcCouponBudget", shopUniqueCode ) )
                    {
                        String orders = "0";
                        foreach ( DataRow dr in ds.Tables[0].Rows )
                        {
                            int orderId = dr["OrderID"].Equals( DBNull.Value ) ? 0 : Convert.ToInt32( dr["OrderID"] );
                            String mobile = dr["PhoneNumber"].Equals( DBNull.Value ) ? "" : dr["PhoneNumber"].ToString();
                            // The list starts with "0" so the IN clause is never empty. For
                            // OrderIDs 15 and 22, the update runs with "0,15" and then with
                            // "0,15,22". A NULL OrderID (read as 0) adds nothing to the list.
                            if ( orderId > 0 ) orders = orders + "," + orderId;
                            Common.Common.Sqlexec( String.Format( "update CouponIssueByPOS set IssueStatus=3 where OrderID in ({0});", orders ) );
                            String logMsg = string.Format( "Method:{0}Function:{1}OrderID:{2}Phone:{3}Content:{4}", (methods + "\n"), ("New customer coupon budget deduct\n"), (orderId + "\n"), (mobile + "\n"), ("Success"));
                            Common.Common.SaveLogicText(9, logMsg, false, false ); 
                        }
                    }
                }
                catch ( Exception ex )
                {
                    // On an exception the rows keep status 1, and the next CouponRetry sends them
                    // again while they are within the 60-minute window.
                    String logMsg = string.Format( "Method:{0}Function:{1}StartOrderID:{2}EndOrderID:{3}Content:{4}", (methods + "\n"), ("New customer coupon budget deduct\n"), (startID + "\n"), (lastID + "\n"), (ex.Message) );
                    Common.Common.SaveLogicText( 9, logMsg, true, false );

                }

            }
        }
        /// <summary>
        /// Returns at once if CheckCellPhone leaves the number empty. The SQL sets matching rows
        /// with IssueStatus 0 or 1 (anything at or below 1) to -1, leaving status-3 rows alone, and
        /// selects the -1 rows for an immediate upload using the current shop credentials.
        /// </summary>
        public static void NcCouponIssueUndo( string mobile,int tempOrderId )
        {
            mobile = Common.Common.CheckCellPhone( mobile );
            if ( mobile.Length == 0 ) return;
            String sql = @"
   Update CouponIssueByPOS set IssueStatus=-1 where CouponTypeID=3 and PhoneNumber=@Mobile and TempOrderID=@TempOrderID and IssueStatus<=1;
   select Code,TempOrderID,PhoneNumber from CouponIssueByPOS where CouponTypeID=3 and PhoneNumber=@Mobile and TempOrderID=@TempOrderID and IssueStatus=-1;";
            using ( DataSet ds = Common.Common.SqlQueryDs( sql, new SqlParameter( "@Mobile", mobile ), new SqlParameter( "@TempOrderID", tempOrderId ) ) ) {
                if ( ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 )
                {
                    int shopId = ClientBiz.GetShopId();
                    String shopPwd = MessageBiz.ShopPassWord;
                    // If this upload does not succeed, the rows stay at -1 and CouponRetry uploads
                    // them later, since its undo query has no time limit.
                    NcCouponIssueUndoRemote( shopId, shopPwd, ds, MessageBiz.ShopUniqueCode );
                }
            }
            
        }

        /// <summary>
        /// After a successful "NcCouponIssueUndo" upload, deletes each uploaded row by TempOrderID,
        /// phone and status -1 in one batch. A failed upload leaves the rows untouched for the next
        /// retry.
        /// </summary>
        public static void NcCouponIssueUndoRemote( int shopId, string shopPwd, DataSet ds, String shopUniqueCode )
        {
            if ( ( ds != null ) && ( ds.Tables.Count > 0 ) && ds.Tables[0].Rows.Count > 0 )
            {
                if ( ServerBiz.Aws.UploadDataNew( shopId, shopPwd, ds, "NcCouponIssueUndo", shopUniqueCode ) )
                {
                    var sqlList = new List<SqlList>();
                    foreach ( DataRow dr in ds.Tables[0].Rows )
                    {
                        // A NULL TempOrderID becomes 0, which matches no row in the delete.
                        int orderId = dr["TempOrderID"].Equals( DBNull.Value ) ? 0 : Convert.ToInt32( dr["TempOrderID"] );
                        string mobile = dr["PhoneNumber"].ToString();
                        String sql = @"delete from CouponIssueByPOS where TempOrderID=@OrderID and PhoneNumber=@Mobile and CouponTypeID=3 and IssueStatus=-1;";
                        sqlList.Add( new SqlList()
                        {
                            SqlArr = new String[] { sql, "", "" },
                            Spar = new SqlParameter[]
                            {
                                new SqlParameter("@OrderID",orderId),
                                new SqlParameter("@Mobile",mobile)
                            }
                        } );
                    }
                    Common.Common.SqlExecBatch( sqlList );
                }
            }
        }
        /// <summary>
        /// Uploads the locked CpEtyID groups as "CouponUseUndo". For each group it logs every row
        /// in its ID range, then adds one statement per group to a single SQL batch.
        /// </summary>
        public static void CouponUseUndoRemote( int shopId, string shopPwd, DataSet ds, String shopUniqueCode )
        {
        if ( ( ds != null ) && ( ds.Tables.Count > 0 ) && ds.Tables[0].Rows.Count > 0 ) {
                bool isSync = ServerBiz.Aws.UploadDataNew( shopId, shopPwd, ds, "CouponUseUndo", shopUniqueCode );
                String couponProductUndoByUseID = "0";
                int minID = 0;
                int maxID = 0;
                String sql = "";
                var sqlParameters = new List<SqlParameter>();
                foreach ( DataRow dr in ds.Tables[0].Rows ) {
                    minID = dr["MinID"].Equals( DBNull.Value ) ? 0 : Convert.ToInt32( dr["MinID"] );
                    maxID = dr["MaxID"].Equals( DBNull.Value ) ? 0 : Convert.ToInt32( dr["MaxID"] );
                    int cpEtyID = dr["CpEtyID"].Equals( DBNull.Value ) ? 0 : Convert.ToInt32( dr["CpEtyID"] );
                    // The range query is not filtered by CpEtyID, so the log can also list rows of
                    // other entities whose IDs fall in the range.
                    using ( DataTable couponUses = Common.Common.SqlQuery( String.Format( @" select * from CouponUseByPOS where ID between {0} and {1};", minID, maxID ) ) ) {
                        if ( ( couponUses != null ) && ( couponUses.Rows.Count > 0 ) ) {
                            foreach ( DataRow couponUse in couponUses.Rows ) {
                                Common.Common.SaveLogicText( 1, "EposServer CouponUseUndoRemote StaffID:" + couponUse["StaffID"] + ", ShiftID:" + couponUse["ShiftID"] + ", TempOrderID:" + couponUse["TempOrderID"] + ", OrderID:" + couponUse["OrderID"] + ", CpEtyID:" + couponUse["CpEtyID"] + ", IsUse:" + couponUse["IsUse"] + ", RecordTime:" + couponUse["RecordTime"] + ", IsOpLock:" + couponUse["IsOpLock"], true, false );
                            }
                        }
                    }
                    if ( cpEtyID > 0 ) couponProductUndoByUseID = couponProductUndoByUseID + "," + cpEtyID;
                    // After a successful upload the entity's locked rows in the range are deleted;
                    // otherwise their IsOpLock is cleared so the rows are retried.
                    sqlParameters.Add( new SqlParameter( "@CpEtyID" + sqlParameters.Count, cpEtyID ) );
                    sql += isSync ? String.Format( " delete from CouponUseByPOS where ID between {0} and {1} and CpEtyID=@CpEtyID{2} and IsOpLock=1;", minID, maxID, sqlParameters.Count - 1 ) : String.Format( "update CouponUseByPOS set IsOpLock=0 where ID between {0} and {1} and CpEtyID=@CpEtyID{2} and IsOpLock=1;", minID, maxID, sqlParameters.Count - 1 );
                }
                Common.Common.SaveLog( "CouponUseUndoRemote sqlText:" + sql );
                // All delete or unlock statements run together as one command.
                Common.Common.Sqlexec( sql, sqlParameters.ToArray() );
            }
        }
        /// <summary>
        /// Sends the website ID as the raw payload. Returns null unless IntResult is 2 and the
        /// response text is non-empty.
        /// </summary>
        public static MarketingModel GetUnionMarketing( string webSiteId, int shopId )
        {
            MarketingModel marketingModel = null;
            Common.Common.RequestResult result = Common.Common.WebRequest( "GetUnionMarketing", webSiteId, Common.Common.GetBackOfficeUrl() + @"WebAPI/WebAPI.ashx" );
            if ( result.IntResult == 2 )
            {
                if ( result.StrResult.Length > 0 )
                {
                    marketingModel = JsonConvert.DeserializeObject<MarketingModel>( result.StrResult );
                }
            }
            return marketingModel;
        }


        internal static DataTable GetCouponIssueByPOS(int orderId, string mobilePhone)
        {
           // Returns issued (status 1) type-3 rows for one order and phone, together with the
           // order's Cost. Because o.ID is tested in the WHERE clause, rows without a matching
           // order are dropped despite the left join. Single quotes in the phone are doubled
           // because the value is placed directly into the SQL text.
           string sql=String.Format( "select c.*,o.Cost from CouponIssueByPOS c left join Orders o on c.OrderID = o.ID where c.CouponTypeID = 3 and c.IssueStatus = 1 and o.ID = {0} and PhoneNumber = '{1}'", orderId, ( mobilePhone ?? "" ).Replace( "'", "''" ));
           return Common.Common.SqlQuery(sql);
        }
    }
}
