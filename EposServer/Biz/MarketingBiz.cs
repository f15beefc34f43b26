/*
 * Entry points for coupon issuing, retrying, budget deduction and use reversal, each passing the
 * shop id from ClientBiz and the shop password and unique code from MessageBiz to MarketingDao.
 * Most run the DAO call asynchronously with delegate BeginInvoke, so the caller returns at once
 * without waiting for or observing the result. The deduction and use-undo paths first load rows
 * from the local database and pass that DataSet to the remote call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EposServer.Common;
using EposServer.Dao;

namespace EposServer.Biz
{
    public static class MarketingBiz
    {
        /// <summary>
        /// Matches MarketingDao.NcCouponIssue's signature so it can be queued with BeginInvoke.
        /// </summary>
        private delegate void DlNcCouponIssue(string mobile, int tempOrderId, int shopId, int shiftId);

        private delegate void DlNcCouponIssueRetry(int shopId, string pwd, string shopUniqueCode);

        /// <summary>
        /// 发送优惠券
        /// </summary>
        public static void BeginNcCouponIssue(string mobile, int tempOrderId,int shiftId)
        {
            var shopId = ClientBiz.GetShopId();
            var dl = new DlNcCouponIssue(MarketingDao.NcCouponIssue);
            dl.BeginInvoke(mobile, tempOrderId, shopId,shiftId, null, null);
        }

        /// <summary>
        /// Set true before a retry starts and cleared only by that retry's completion callback.
        /// </summary>
        private static bool IsCouponRetryRunning { get; set; }

        /// <summary>
        /// 优惠券重试
        /// </summary>
        public static void BeginCouponRetry()
        {
            // A retry already in progress makes further calls no-ops until it finishes.
            if (IsCouponRetryRunning) return;
            var shopId = ClientBiz.GetShopId();
            var dl = new DlNcCouponIssueRetry(MarketingDao.CouponRetry);
            IsCouponRetryRunning = true;
            AsyncCallback onRetryDone = a => { IsCouponRetryRunning = false; };
            dl.BeginInvoke(shopId, MessageBiz.ShopPassWord, MessageBiz.ShopUniqueCode, onRetryDone, null);
        }

        public static void NcCouponIssueUndo(string mobile, int orderId)
        {
            MarketingDao.NcCouponIssueUndo(mobile, orderId);
        }

        private delegate void DlDeductNcCouponBudget(int shopId,string pwd, DataSet ds, string shopUniqueCode);

        public static void BeginDeductNcCouponBudget(int orderId)
        {
            var shopId = ClientBiz.GetShopId();
            string pwd = MessageBiz.ShopPassWord;
            // Loads only this order's rows with IssueStatus=1, on the caller's thread, before the
            // remote deduction is queued.
            DataSet ds = Common.Common.SqlQueryDs(string.Format("select * from CouponIssueByPOS where orderId={0} and IssueStatus=1", orderId));
            var dl = new DlDeductNcCouponBudget(MarketingDao.DeductNcCouponBudgetRemote);
            dl.BeginInvoke(shopId, pwd, ds, MessageBiz.ShopUniqueCode, null, null);
        }
        /// <summary>
        /// 撤销优惠券使用
        /// </summary>
        public static void BeginCouponUseUndo(int orderId, string type)
        {
            int shopId = ClientBiz.GetShopId();
            var pwd = MessageBiz.ShopPassWord;
            string sql = "";
            // Type "1" matches rows by TempOrderID, type "2" by OrderID.
            if (type == "1")
            {
                // Unused, unlocked rows are grouped per CpEtyID into #t before being locked, so
                // ids 10, 11 and 12 for one CpEtyID give CancelCount 3, MinID 10, MaxID 12; a
                // repeated call finds them locked and returns nothing.
                sql= 
               string.Format(
@" 
select COUNT(1) as CancelCount ,CpEtyID,MIN(ID) as MinID,MAX(ID) as MaxID into #t from CouponUseByPOS  where TempOrderID={0} and IsUse=0 and IsOpLock=0 group by CpEtyID;
update CouponUseByPOS set IsOpLock=1 where TempOrderID=@OrderID and IsUse=0 and IsOpLock=0;
select * from #t;"
                   , orderId);
            }
            else if (type == "2")
            {
                sql= string.Format(
@"
select COUNT(1) as CancelCount,CpEtyID,MIN(ID) as MinID,MAX(ID) as MaxID into #t from CouponUseByPOS where OrderID={0} and IsUse=0 and IsOpLock=0 group by CpEtyID;
update CouponUseByPOS set IsOpLock=1 where OrderID=@OrderID and IsUse=0 and IsOpLock=0;
select * from #t;"
                    , orderId);
            }
            // The id is formatted into the select, while the update reads it from the @OrderID
            // parameter.
            DataSet ds = Common.Common.SqlQueryDs(sql, new SqlParameter("@OrderID", orderId));
            Common.Common.SaveLog("BeginCouponUseUndo orderId:" + orderId + ",type:" + type);
            // Runs synchronously on the caller's thread, unlike the other Begin methods here.
            MarketingDao.CouponUseUndoRemote(shopId, pwd, ds, MessageBiz.ShopUniqueCode);
        }
    }
}
