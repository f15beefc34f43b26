/*
 * Builds the back-office figures of a point-of-sale database. It covers staff access checks,
 * closing shifts and trading days, shift and day Z-readings, cash reports, web order details,
 * delivery charge totals, service charge totals, opening balances and clearing of data already
 * synced. Each report method starts from a one-row summary query whose placeholder columns are
 * then overwritten from a multi-statement batch read back by result position. The shift and day
 * versions share the same SQL, with the day versions reaching orders through Shift.BusinessID.
 * Shop details are cached in static fields, and building the day list can close trading days that
 * have no shifts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using EposServer.Common;

namespace EposServer.Biz
{
    /// <summary>
    /// Every member is static and works through the Common.Common query helpers. The only state
    /// kept between calls is the three cached shop strings. The paired report methods take type 1
    /// for a shift and any other value for a trading day. The day versions reuse the shift
    /// versions' SQL with an extra join to Shift, so a change to one report's figures usually needs
    /// the same change in its pair.
    /// </summary>
    public static class BusinessBiz
    {
        /// <summary>
        /// Cached for the life of the process once a lookup returns non-null. They are private and
        /// nothing here resets them, so PrintContent edits show only after a restart.
        /// </summary>
        private static string _shopName;
        /// <summary>
        /// Filled from PrintContent row 4 by GetShopAddress.
        /// </summary>
        private static string _shopAddress;
        /// <summary>
        /// Filled from PrintContent row 8 by GetShopTel.
        /// </summary>
        private static string _shopTel;

        /// <summary>
        /// 获取员工权限
        /// </summary>
        /// <param name="name">员工名称</param>
        /// <param name="pwd">员工密码</param>
        /// <returns>员工Id</returns>
        public static int CheckAccess(string name, string pwd)
        {
            // Matches only a non-deleted staff member whose name and password both match and whose
            // role holds access control 11 or 12. Both values are sent as parameters.
            return int.Parse(Common.Common.SqlGetId(
                        "SELECT Staff.ID FROM Staff INNER JOIN RoleAccessControl ON Staff.RoleID = RoleAccessControl.RoleID WHERE (Staff.Name = @Name) AND (Staff.Password = @PWD) AND (RoleAccessControl.AccessControlID = 12 OR RoleAccessControl.AccessControlID = 11) AND (Staff.IsDeleted='false')",
                        new[] { new SqlParameter("@Name", name), new SqlParameter("@PWD", pwd) }));
        }

        /// <summary>
        /// 获取员工权限
        /// </summary>
        public static DataTable GetAccess()
        {
            // Gives the current staff member's rows for access controls 11 and 12, and an empty
            // table when the role has neither.
            return Common.Common.SqlQuery(String.Format("SELECT AccessControlID FROM RoleAccessControl INNER JOIN Staff ON Staff.RoleID=RoleAccessControl.RoleID WHERE Staff.ID={0} AND RoleAccessControl.AccessControlID in (11,12)", Common.Common.StaffId));
        }

        /// <summary>
        /// 结束营业及其所有班次
        /// </summary>
        public static bool FinishBusiness(int staffId, int businessId)
        {
            // This runs before the day is closed and touches all orders of all shifts in the day,
            // including shifts that are already finished.
            UploadBusinessOrderData(businessId);
            // This stamps EndTime and EndStaffID on every shift of the day, so shifts that were
            // already closed get this call's time and staff in place of their own.
            return Common.Common.Sqlexec("UPDATE Shift SET EndTime = GETDATE(), EndStaffID = @FinishStaffID WHERE BusinessID=@BusinessId;UPDATE Business SET EndTime = GETDATE() WHERE ID = @BusinessId", new[] { new SqlParameter("@FinishStaffID", staffId) , new SqlParameter("@BusinessId", businessId)});
        }

        /// <summary>
        /// 结束班次
        /// </summary>
        public static void FinishShift(int finishStaffId, int shiftId)
        {
            // Only this one shift row is stamped; unlike FinishBusiness, the trading day stays
            // open and no order rows are touched. The Sqlexec result is dropped, so callers cannot
            // tell whether a row matched. A repeat call moves EndTime and EndStaffID to the later
            // call's values.
            Common.Common.Sqlexec("UPDATE Shift SET EndTime = GETDATE(), EndStaffID = @FinishStaffID WHERE ID = @ShiftID", new[] { new SqlParameter("@FinishStaffID", finishStaffId), new SqlParameter("@ShiftID", shiftId) });
        }

        public static void UploadBusinessOrderData(int businessId)
        {
            // Each UPDATE writes a column back to its own value, so no data changes. The effect is
            // that every Orders, OrderVat and OrderTransaction row of the day's shifts is recorded
            // as updated.
            Common.Common.Sqlexec("update orders set Cost=Cost where ShiftID in (select id from Shift where BusinessID=@businessId)\r\nupdate OrderVat set VatAmount=VatAmount where OrderID in (select id from orders where ShiftID in (select id from Shift where BusinessID=@businessId))\r\nupdate OrderTransaction set Change=Change where OrderID in (select id from orders where ShiftID in (select id from Shift where BusinessID=@businessId))", new SqlParameter[] { new SqlParameter("@businessId", businessId) });
        }

        /// <summary>
        /// Produces the Z-reading for one shift. The ID is validated, the summary and points
        /// queries run, then the eighteen-result batch runs and its values are copied into summary
        /// row 0. The delivery helpers and GetShopName fill the rest, and the result is summary,
        /// VAT, points, deposits and top-ups in that order. GetReport calls this with type 1. A
        /// null summary gives null.
        /// </summary>
        public static DataSet GetShiftReport(string shiftid)
        {
            int shiftNo;
            // Only a parsed integer is put back into the SQL text, so shiftid is formatted as
            // plain digits and non-numeric input returns null.
            if (!int.TryParse(shiftid, NumberStyles.Integer, CultureInfo.InvariantCulture, out shiftNo))
            {
                // The method gives this same null when the summary query returns null, so callers
                // cannot tell a bad ID from a missing summary.
                return null;
            }
            // Rewrites the argument in canonical form: " +007" parses to 7 and becomes "7". The
            // text later placed into every SQL statement, and passed to GetDeliveryByShop and
            // GetDeliveryToShopPaid, is therefore only digits with an optional minus sign.
            shiftid = shiftNo.ToString(CultureInfo.InvariantCulture);
            // The zero and empty columns are placeholders overwritten from shiftDs below.
            // Cancelled orders are dropped in the join, and so are transactions whose Amount and
            // Change are both 0. Net paid is Amount minus Change, e.g. 20.00 handed over with 4.50
            // change counts as 15.50.
            var summary = Common.Common.SqlQuery(string.Format(@"SELECT '' AS ShopName, Shift.ID, Shift.StartTime, Shift.EndTime, Staff.Name AS SStaff, staff1.Name AS EStaff, 0 AS TakeawayNum, 0.0 AS TakeawayCost, 0 AS DeliveryNum, 0.0 AS DeliveryCost, 0 AS CollectionNum, 0.0 AS CollectionCost, 0 AS QuickfoodNum, 0.0 AS QuickfoodCost, 0 AS DineinNum, 0.0 AS DineinCost, COUNT(CASE WHEN (OrderTransaction.PaidType = 1) THEN OrderTransaction.id END) AS CashNum, SUM(CASE WHEN OrderTransaction.PaidType = 1 THEN (OrderTransaction.Amount - OrderTransaction.Change) ELSE 0 END) AS CashCost, COUNT(CASE WHEN (OrderTransaction.PaidType = 5) THEN OrderTransaction.id END) AS CreditCardNum, SUM(CASE WHEN OrderTransaction.PaidType = 5 THEN (OrderTransaction.Amount - OrderTransaction.Change) ELSE 0 END) AS CreditCardCost, COUNT(CASE WHEN (OrderTransaction.PaidType = 4 and Orders.IsJusteat = 1) THEN OrderTransaction.id END) AS JustEatNum, SUM(CASE WHEN (OrderTransaction.PaidType = 4 and Orders.IsJusteat = 1) THEN (OrderTransaction.Amount - OrderTransaction.Change) ELSE 0 END) AS JustEatCost, COUNT(CASE WHEN (OrderTransaction.PaidType = 3) THEN OrderTransaction.id END) AS VoucherNum, SUM(CASE WHEN OrderTransaction.PaidType = 3 THEN (OrderTransaction.Amount - OrderTransaction.Change) ELSE 0 END) AS VoucherCost, COUNT(CASE WHEN (OrderTransaction.PaidType = 4 and (Orders.IsJusteat is null or Orders.IsJusteat = 0)) THEN OrderTransaction.id END) AS CustomerCreditNum, SUM(CASE WHEN (OrderTransaction.PaidType = 4 and (Orders.IsJusteat is null or Orders.IsJusteat = 0)) THEN (OrderTransaction.Amount - OrderTransaction.Change) ELSE 0 END) AS CustomerCreditCost, SUM(CASE WHEN OrderTransaction.PaidType = 7 THEN (OrderTransaction.Amount - OrderTransaction.Change) ELSE 0 END) AS RechargeCardCost, COUNT(CASE WHEN (OrderTransaction.PaidType = 7) THEN OrderTransaction.id END) AS RechargeCardNum, 0 AS RechargeTopupNum, 0.0 AS RechargeTopupCost, COUNT(CASE WHEN (OrderTransaction.PaidType = 1 and Orders.IsJusteat = 1) THEN OrderTransaction.id END) AS JustEatCashNum, SUM(CASE WHEN OrderTransaction.PaidType = 1 and Orders.IsJusteat = 1 THEN (OrderTransaction.Amount - OrderTransaction.Change) ELSE 0 END) AS JustEatCashCost, COUNT(CASE WHEN (OrderTransaction.PaidType = 5 and Orders.IsJusteat = 1) THEN OrderTransaction.id END) AS JustEatCreditCardNum, SUM(CASE WHEN OrderTransaction.PaidType = 5 and Orders.IsJusteat = 1 THEN (OrderTransaction.Amount - OrderTransaction.Change) ELSE 0 END) AS JustEatCreditCardCost,  0 AS UnpaidNum, 0.0 AS UnpaidCost, 0 AS CustomerPaidNum, 0.0 AS CustomerPaidCost, 0 AS ShopPaidNum, 0.0 AS ShopPaidCost, 0 AS ShopPaidDeliveryNum, 0.0 AS ShopPaidDeliveryCost,0 AS ServiceFeeNum, 0.0 AS ServiceFeeCost,0 AS DepositNum, 0.0 AS DepositCost,0 AS OnlinePaidServiceFeeNum, 0.0 AS OnlinePaidServiceFeeCost,0 AS PaymentFeeNum, 0.0 AS PaymentFeeCost,0 AS OnlinePaidPaymentFeeNum, 0.0 AS OnlinePaidPaymentFeeCost,0 AS VoidsOrdersNum, 0.0 AS VoidsOrdersCost, 0 AS DeletedDishNum, 0.0 AS DeletedDishCost, 0 AS DiscountDishNum, 0.0 AS DiscountDishCost, 0 AS DiscountOrderNum, 0.0 AS DiscountOrderCost, 0 AS CouponDiscountNum, 0.0 AS CouponDiscountCost,0 as NumOnlineTakeaway, 0.0 as InclCostTakeaway, 0.0 as ExclCostTakeaway, 0 as NumOnlineDelivery, 0.0 as InclCostDelivery, 0.0 as ExclCostDelivery, 0 as NumOnlineCollection, 0.0 as InclCostCollection, 0.0 as ExclCostCollection, 0 as NumOnlineQuickfood, 0.0 as InclCostQuickfood, 0.0 as ExclCostQuickfood, 0 as NumOnlineDineIn, 0.0 as InclCostDineIn, 0.0 as ExclCostDineIn, 0.0 as NumPaidCash, 0.0 as InclCash, 0.0 as ExclCash, 0 as  NumOnlinePayment, 0.0 as InclOnlinePayment, 0.0 as ExclOnlinePayment, 'true' as IsWebOrders  FROM Shift LEFT OUTER JOIN Staff ON Shift.StaffId = Staff.ID LEFT OUTER JOIN Staff AS staff1 ON Shift.EndStaffID = staff1.ID LEFT OUTER JOIN Orders ON Orders.ShiftID = Shift.ID AND Orders.IsCanceled = 'false' LEFT OUTER JOIN OrderTransaction ON Orders.ID = OrderTransaction.OrderID AND (OrderTransaction.Amount <> 0 OR OrderTransaction.Change <> 0) WHERE (Shift.ID = {0}) GROUP BY Shift.ID, Shift.StartTime, Shift.EndTime, Staff.Name, staff1.Name", shiftid));
            // Both halves are aggregates without GROUP BY, so points always has two rows, Redeem then
            // Issue. With no points their sums are null and their counts are 0.
            var points =
                Common.Common.SqlQuery(
                    string.Format(
                        @"SELECT 'Redeem' AS 'PointType',SUM(PointOrder.Redeem) AS 'Value',Count(PointOrder.ID) AS 'Transaction',SUM(PointOrder.Redeem) AS 'Amount' FROM Orders INNER JOIN PointOrder ON Orders.ID=PointOrder.OrderId WHERE PointOrder.Redeem<>0 AND Orders.ShiftID={0} UNION ALL SELECT 'Issue' AS 'PointType',SUM(PointOrder.Issue) AS 'Value',Count(PointOrder.ID) AS 'Transaction',SUM(PointOrder.Issue) AS 'Amount' FROM Orders INNER JOIN PointOrder ON Orders.ID=PointOrder.OrderId WHERE PointOrder.Issue<>0 AND Orders.ShiftID={0}", shiftid));
            // This check runs after the points query has already run. The summary query is
            // grouped, so a shift ID with no Shift row yields no rows rather than null. The code
            // below reads summary.Rows[0], so it needs the shift to exist.
            if (summary == null)
            {
                return null;
            }

            // The batch is read back by result position, so the SELECTs must stay in this order: 0
            // deleted items, 1 discounted items, 2 unpaid orders, 3 delivery charges, 4 shop
            // delivery settings, 5 voided orders, 6 sales per order type, 7 VAT, 8 coupons, 9
            // order discounts, 10 service fee, 11 service fee on PaidType 4, 12 top-ups, 13 web
            // orders, 14 online payments, 15 payment fee, 16 payment fee on PaidType 4 or 2, 17
            // deposits.
            using (
                DataSet shiftDs = Common.Common.SqlQueryDs(
                    string.Format(
                        @"SELECT SUM(OrderDetail.Price * (OrderDetail.HisQuantity - OrderDetail.DishQuantity)) AS Cost, SUM(OrderDetail.HisQuantity - OrderDetail.DishQuantity) AS Num FROM Orders INNER JOIN OrderDetail ON Orders.ID = OrderDetail.OrderID WHERE (Orders.IsCanceled = 'false') AND (OrderDetail.HisQuantity > OrderDetail.DishQuantity) AND (OrderDetail.SuiteID = 0) AND Orders.shiftid={0} GROUP BY Orders.ShiftID;

SELECT (CASE WHEN SUM(OrderDetail.CountPrice*OrderDetail.DishQuantity) IS NULL THEN 0 ELSE SUM(OrderDetail.CountPrice*OrderDetail.DishQuantity) END) AS Cost, COUNT(OrderDetail.ID) AS Num FROM OrderDetail INNER JOIN Orders ON OrderDetail.OrderID = Orders.ID WHERE (Orders.ShiftID = {0}) AND (Orders.IsCanceled = 0) AND (OrderDetail.IsDeleted = 0) AND (OrderDetail.OrderDetailID = 0) AND (OrderDetail.CountPrice > 0);

SELECT SUM(Cost - PayCount) AS Cost, COUNT(ID) AS Num FROM (SELECT ID, Cost+(CASE WHEN Orders.OrderTypeID=5 THEN Orders.DeliveryCharge ELSE 0 END)+(CASE WHEN Orders.ServiceFee is null THEN 0 ELSE Orders.ServiceFee END)+(CASE WHEN Orders.PaymentFee is null THEN 0 ELSE Orders.PaymentFee END)+(CASE WHEN Orders.DepositPrice is null THEN 0 ELSE Orders.DepositPrice END) AS Cost, ShiftID, CASE WHEN (SELECT SUM(Amount - Change) FROM OrderTransaction WHERE (OrderID = Orders.ID)) IS NULL THEN 0 ELSE (SELECT SUM(Amount - Change) FROM OrderTransaction WHERE (OrderID = Orders.ID)) END AS PayCount FROM Orders WHERE (Cost IS NOT NULL) AND (IsCanceled = 0) and shiftid={0} ) AS Tb1 WHERE (PayCount < Cost) GROUP BY ShiftID;

SELECT Count(ID) AS Num, SUM(DeliveryCharge) AS Cost FROM Orders WHERE (OrderTypeID = 2) AND (IsCanceled = 'false') AND (ShiftID = {0});

DEClARE @IsPaidWhenCancel int;
DECLARE @PayPerOrder money;
SELECT @IsPaidWhenCancel = IntFlag FROM GlobalConfig WHERE ID = 51 SELECT @PayPerOrder = CAST(FloatFlag AS MONEY) FROM GlobalConfig WHERE ID = 19 IF @PayPerOrder IS Null SET @PayPerOrder = 0 IF @IsPaidWhenCancel = 1 SELECT Count(ID) AS Num, SUM(CASE WHEN (TypeString = '1') AND (IsCanceled = 'false')THEN DeliveryCharge ELSE @PayPerOrder END) AS Cost FROM Orders WHERE (ShiftID ={0}) AND (OrderTypeID = 2) AND (IsShipment = 1) ElSE SELECT COUNT(ID) AS Num, SUM(CASE WHEN (TypeString = '1') THEN DeliveryCharge ELSE @PayPerOrder END) AS Cost FROM Orders WHERE (ShiftID = {0}) AND (OrderTypeID = 2) AND (IsShipMent = 1) AND (IsCanceled = 'false');

SELECT COUNT(ID) AS Num, SUM(Cost) AS Cost FROM Orders WHERE (ShiftID = {0}) AND (IsCanceled = 1) AND (Cost is not null);

SELECT COUNT(CASE WHEN orders.orderTypeid = 1 THEN orders.id END) AS TakeawayNum,SUM(CASE WHEN orders.ordertypeid = 1 THEN orders.cost ELSE 0 END) AS TakeawayCost,COUNT(CASE WHEN orders.orderTypeid = 2 THEN orders.id END) AS DeliveryNum,SUM(CASE WHEN orders.ordertypeid = 2 THEN orders.cost ELSE 0 END) AS DeliveryCost,COUNT(CASE WHEN orders.orderTypeid = 3 THEN orders.id END) AS CollectionNum,SUM(CASE WHEN orders.ordertypeid = 3 THEN orders.cost ELSE 0 END) AS CollectionCost,COUNT(CASE WHEN orders.orderTypeid = 4 THEN orders.id END) AS QuickfoodNum,SUM(CASE WHEN orders.ordertypeid = 4 THEN orders.cost ELSE 0 END) AS QuickfoodCost,COUNT(CASE WHEN orders.orderTypeid = 5 THEN orders.id END) AS DineinNum,SUM(CASE WHEN orders.ordertypeid = 5 THEN orders.cost ELSE 0 END) AS DineinCost FROM Orders INNER JOIN OrderType ON Orders.OrderTypeID = OrderType.ID WHERE (Orders.ShiftID = {0})AND (Orders.IsCanceled = 0);

SELECT Orders.ShiftID, VatConfig.Name, VatConfig.Rate, SUM(OrderVat.VatAmount) AS Amount, SUM(OrderVat.VatRevenue) AS Revenue FROM Orders INNER JOIN  OrderVat ON Orders.ID = OrderVat.OrderID INNER JOIN VatConfig ON OrderVat.VatConfigID = VatConfig.ID WHERE (Orders.IsCanceled = 'false') AND orders.shiftid={0} group by Orders.ShiftID, VatConfig.Name, VatConfig.Rate;

SELECT (CASE WHEN SUM(Orders.CouponDiscount) IS NULL THEN 0 ELSE SUM(Orders.CouponDiscount) END) AS Cost, COUNT(Orders.ID) AS Num FROM Orders WHERE (ShiftID = {0}) AND (IsCanceled = 0) AND (CouponDiscount > 0);

SELECT (CASE WHEN SUM(Orders.CountPrice) IS NULL THEN 0 ELSE SUM(Orders.CountPrice) END) AS Cost, COUNT(Orders.ID) AS Num FROM Orders WHERE (ShiftID = {0}) AND (IsCanceled = 0) AND (CountPrice > 0);

SELECT (CASE WHEN SUM(Orders.ServiceFee) IS NULL THEN 0 ELSE SUM(Orders.ServiceFee) END) AS Cost, COUNT(Orders.ID) AS Num FROM Orders WHERE (ShiftID = {0}) AND (Orders.IsCanceled=0) AND (Orders.ServiceFee > 0);

SELECT (CASE WHEN SUM(Orders.ServiceFee) IS NULL THEN 0 ELSE SUM(Orders.ServiceFee) END) AS Cost, COUNT(Orders.ID) AS Num FROM Orders INNER JOIN OrderTransaction on Orders.ID=OrderTransaction.OrderID WHERE (ShiftID = {0}) AND (Orders.IsCanceled=0) AND (Orders.ServiceFee > 0) and (OrderTransaction.PaidType=4 and Amount>0);

select case when PaidType = 1 then 'Cash' when PaidType = 5 then 'Credit Card' else '' end as PaidType, Num, Cost from (
SELECT (case when PaidType is null then 1 else PaidType end) as PaidType,(CASE WHEN SUM(value) IS NULL THEN 0 ELSE SUM(value) END) AS Cost, COUNT(ID) AS Num FROM RechargeTopup WHERE (ShiftID = {0}) group by (case when PaidType is null then 1 else PaidType end)
) as Topup

SELECT COUNT(CASE WHEN orders.orderTypeid = 1 THEN orders.id END) AS NumOnlineTakeaway,SUM(CASE WHEN orders.ordertypeid = 1 THEN orders.cost ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 1 THEN orders.DeliveryCharge ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 1 THEN (case when orders.ServiceFee is null then 0 else orders.ServiceFee end) ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 1 THEN (case when orders.PaymentFee is null then 0 else orders.PaymentFee end) ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 1 THEN (case when orders.DepositPrice is null then 0 else orders.DepositPrice end) ELSE 0 END)  AS InclCostTakeaway,SUM(CASE WHEN orders.ordertypeid = 1 THEN orders.cost ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 1 THEN orders.DeliveryCharge ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 1 THEN (case when orders.DepositPrice is null then 0 else orders.DepositPrice end) ELSE 0 END) AS ExclCostTakeaway,COUNT(CASE WHEN orders.orderTypeid = 2 THEN orders.id END) AS NumOnlineDelivery,SUM(CASE WHEN orders.ordertypeid = 2 THEN orders.cost ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 2 THEN orders.DeliveryCharge ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 2 THEN (case when orders.ServiceFee is null then 0 else orders.ServiceFee end) ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 2 THEN (case when orders.PaymentFee is null then 0 else orders.PaymentFee end) ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 2 THEN (case when orders.DepositPrice is null then 0 else orders.DepositPrice end) ELSE 0 END)  AS InclCostDelivery,SUM(CASE WHEN orders.ordertypeid = 2 THEN orders.cost ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 2 THEN orders.DeliveryCharge ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 2 THEN (case when orders.DepositPrice is null then 0 else orders.DepositPrice end) ELSE 0 END) AS ExclCostDelivery,COUNT(CASE WHEN orders.orderTypeid = 3 THEN orders.id END) AS NumOnlineCollection,SUM(CASE WHEN orders.ordertypeid = 3 THEN orders.cost ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 3 THEN orders.DeliveryCharge ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 3 THEN (case when orders.ServiceFee is null then 0 else orders.ServiceFee end) ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 3 THEN orders.PaymentFee ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 3 THEN (case when orders.DepositPrice is null then 0 else orders.DepositPrice end) ELSE 0 END)  AS InclCostCollection,SUM(CASE WHEN orders.ordertypeid = 3 THEN orders.cost ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 3 THEN orders.DeliveryCharge ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 3 THEN (case when orders.DepositPrice is null then 0 else orders.DepositPrice end) ELSE 0 END) AS ExclCostCollection,COUNT(CASE WHEN orders.orderTypeid = 4 THEN orders.id END) AS NumOnlineQuickfood,SUM(CASE WHEN orders.ordertypeid = 4 THEN orders.cost ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 4 THEN orders.DeliveryCharge ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 4 THEN (case when orders.ServiceFee is null then 0 else orders.ServiceFee end) ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 4 THEN (case when orders.PaymentFee is null then 0 else orders.PaymentFee end) ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 4 THEN (case when orders.DepositPrice is null then 0 else orders.DepositPrice end) ELSE 0 END)  AS InclCostQuickfood,SUM(CASE WHEN orders.ordertypeid = 4 THEN orders.cost ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 4 THEN orders.DeliveryCharge ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 4 THEN (case when orders.DepositPrice is null then 0 else orders.DepositPrice end) ELSE 0 END) AS ExclCostQuickfood,COUNT(CASE WHEN orders.orderTypeid = 5 THEN orders.id END) AS NumOnlineDineIn,SUM(CASE WHEN orders.ordertypeid = 5 THEN orders.cost ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 5 THEN orders.DeliveryCharge ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 5 THEN (case when orders.ServiceFee is null then 0 else orders.ServiceFee end) ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 5 THEN (case when orders.PaymentFee is null then 0 else orders.PaymentFee end) ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 5 THEN (case when orders.DepositPrice is null then 0 else orders.DepositPrice end) ELSE 0 END)  AS InclCostDineIn,SUM(CASE WHEN orders.ordertypeid = 5 THEN orders.cost ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 5 THEN orders.DeliveryCharge ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 5 THEN (case when orders.DepositPrice is null then 0 else orders.DepositPrice end) ELSE 0 END) AS ExclCostDineIn FROM Orders INNER JOIN OrderType ON Orders.OrderTypeID = OrderType.ID WHERE (Orders.ShiftID = {0}) AND (Orders.IsCanceled = 0) and IsWebOrder = 1;

SELECT COUNT(orders.id) AS NumOnlinePayment,Sum(OrderTransaction.Amount - OrderTransaction.Change) AS OnlinePayment from Orders Inner Join OrderTransaction on Orders.ID = OrderTransaction.OrderID INNER JOIN Shift ON Orders.ShiftID=Shift.ID WHERE (Orders.ShiftID = {0}) and OrderTransaction.PaidType=4 and ((OrderTransaction.Amount <> 0) OR (OrderTransaction.Change <> 0)) and Orders.IsWebOrder = 1 AND (Orders.IsCanceled = 0);

SELECT (CASE WHEN SUM(Orders.PaymentFee) IS NULL THEN 0 ELSE SUM(Orders.PaymentFee) END) AS Cost, COUNT(Orders.ID) AS Num FROM Orders WHERE (ShiftID = {0}) AND (Orders.IsCanceled=0) AND (Orders.PaymentFee > 0);

SELECT (CASE WHEN SUM(Orders.PaymentFee) IS NULL THEN 0 ELSE SUM(Orders.PaymentFee) END) AS Cost, COUNT(Orders.ID) AS Num FROM Orders INNER JOIN OrderTransaction on Orders.ID=OrderTransaction.OrderID WHERE (ShiftID = {0}) AND (Orders.IsCanceled=0) AND (Orders.PaymentFee > 0) and ((OrderTransaction.PaidType=4 or OrderTransaction.PaidType=2) and Amount>0);

select DepositConfigId,DepositConfigPrice,sum(DishItem) as Num, sum(DishItem*DepositPrice) as Cost from (
SELECT 0 as OrderDetailBundleId,OrderDetail.ID,DepositConfigId, OrderDetail.DepositPrice, (case when SuiteID > 0 then (select DishQuantity from OrderDetail as b where b.ID=OrderDetail.SuiteID) else DishQuantity end) as DishItem, DepositConfig.DepositPrice as DepositConfigPrice FROM Orders INNER JOIN OrderDetail on Orders.ID=OrderDetail.OrderID and OrderDetail.Advanced not in (4,8) inner join DepositConfig on OrderDetail.DepositConfigId = DepositConfig.ID WHERE (ShiftID = {0}) AND (Orders.IsCanceled=0) AND (Orders.DepositPrice > 0) and DishQuantity > 0 and OrderDetail.DepositConfigId > 0
union
select OrderDetailBundle.ID as OrderDetailBundleId,OrderDetail.ID,OrderDetailBundle.DepositConfigId, OrderDetailBundle.DepositPrice, OrderDetail.DishQuantity as DishItem, DepositConfig.DepositPrice as DepositConfigPrice from Orders inner join OrderDetail on Orders.ID = OrderDetail.OrderID inner join OrderDetailBundle on OrderDetail.ID = OrderDetailBundle.OrderDetailID inner join DepositConfig on OrderDetailBundle.DepositConfigId = DepositConfig.ID where (ShiftID = {0}) AND (Orders.IsCanceled=0) AND (Orders.DepositPrice > 0) and DishQuantity > 0 and OrderDetailBundle.DepositConfigId > 0
) as DepositTable group by DepositConfigId,DepositConfigPrice;
", shiftid)))
            {
                //订单金额
                if (shiftDs.Tables[6].Rows.Count != 0)
                {
                    // Table 6 has no GROUP BY, so it returns one row and this block runs for every
                    // shift. Order type IDs 1 to 5 fill Takeaway, Delivery, Collection, Quickfood
                    // and Dinein, and cancelled orders are left out. With no non-cancelled orders
                    // the counts are 0, but SQL SUM over no rows is null. The Cost columns then
                    // receive DBNull instead of the 0.0 placeholder.
                    summary.Rows[0]["TakeawayNum"] = shiftDs.Tables[6].Rows[0]["TakeawayNum"];
                    summary.Rows[0]["TakeawayCost"] = shiftDs.Tables[6].Rows[0]["TakeawayCost"];
                    summary.Rows[0]["DeliveryNum"] = shiftDs.Tables[6].Rows[0]["DeliveryNum"];
                    summary.Rows[0]["DeliveryCost"] = shiftDs.Tables[6].Rows[0]["DeliveryCost"];
                    summary.Rows[0]["CollectionNum"] =shiftDs.Tables[6].Rows[0]["CollectionNum"];
                    summary.Rows[0]["CollectionCost"] = shiftDs.Tables[6].Rows[0]["CollectionCost"];
                    summary.Rows[0]["QuickfoodNum"] = shiftDs.Tables[6].Rows[0]["QuickfoodNum"];
                    summary.Rows[0]["QuickfoodCost"] = shiftDs.Tables[6].Rows[0]["QuickfoodCost"];
                    summary.Rows[0]["DineinNum"] = shiftDs.Tables[6].Rows[0]["DineinNum"];
                    summary.Rows[0]["DineinCost"] = shiftDs.Tables[6].Rows[0]["DineinCost"];
                }

                //网络订单
                if (shiftDs.Tables[13].Rows.Count != 0)
                {
                    // Table 13 counts only non-cancelled orders with IsWebOrder = 1. Incl adds
                    // cost, delivery charge, service fee, payment fee and deposit; Excl leaves out
                    // the service and payment fees. Example: cost 20, delivery 2, service fee 1,
                    // payment fee 0.50 and deposit 0.10 give Incl 23.60 and Excl 22.10. The
                    // delivery charge is added for every order type, not only type 2.
                    summary.Rows[0]["NumOnlineTakeaway"] = shiftDs.Tables[13].Rows[0]["NumOnlineTakeaway"];
                    summary.Rows[0]["InclCostTakeaway"] = shiftDs.Tables[13].Rows[0]["InclCostTakeaway"];
                    summary.Rows[0]["ExclCostTakeaway"] = shiftDs.Tables[13].Rows[0]["ExclCostTakeaway"];
                    summary.Rows[0]["NumOnlineDelivery"] = shiftDs.Tables[13].Rows[0]["NumOnlineDelivery"];
                    summary.Rows[0]["InclCostDelivery"] = shiftDs.Tables[13].Rows[0]["InclCostDelivery"];
                    summary.Rows[0]["ExclCostDelivery"] = shiftDs.Tables[13].Rows[0]["ExclCostDelivery"];
                    summary.Rows[0]["NumOnlineCollection"] = shiftDs.Tables[13].Rows[0]["NumOnlineCollection"];
                    summary.Rows[0]["InclCostCollection"] = shiftDs.Tables[13].Rows[0]["InclCostCollection"];
                    summary.Rows[0]["ExclCostCollection"] = shiftDs.Tables[13].Rows[0]["ExclCostCollection"];
                    summary.Rows[0]["NumOnlineQuickfood"] = shiftDs.Tables[13].Rows[0]["NumOnlineQuickfood"];
                    summary.Rows[0]["InclCostQuickfood"] = shiftDs.Tables[13].Rows[0]["InclCostQuickfood"];
                    summary.Rows[0]["ExclCostQuickfood"] = shiftDs.Tables[13].Rows[0]["ExclCostQuickfood"];
                    summary.Rows[0]["NumOnlineDineIn"] = shiftDs.Tables[13].Rows[0]["NumOnlineDineIn"];
                    summary.Rows[0]["InclCostDineIn"] = shiftDs.Tables[13].Rows[0]["InclCostDineIn"];
                    summary.Rows[0]["ExclCostDineIn"] = shiftDs.Tables[13].Rows[0]["ExclCostDineIn"];
                }

                // Table 13 is an aggregate without GROUP BY, so it always has one row and the
                // counts are never null.
                var numOnlineOrders = Convert.ToInt32(shiftDs.Tables[13].Rows[0]["NumOnlineTakeaway"]) + Convert.ToInt32(shiftDs.Tables[13].Rows[0]["NumOnlineDelivery"]) + Convert.ToInt32(shiftDs.Tables[13].Rows[0]["NumOnlineCollection"]) + Convert.ToInt32(shiftDs.Tables[13].Rows[0]["NumOnlineQuickfood"]) + Convert.ToInt32(shiftDs.Tables[13].Rows[0]["NumOnlineDineIn"]);
                // The Incl sums are null when the shift has no web orders, hence the DBNull
                // checks.
                var numInclCostOnlineOrders = Convert.ToDecimal(shiftDs.Tables[13].Rows[0]["InclCostTakeaway"].Equals(System.DBNull.Value) ? 0 : shiftDs.Tables[13].Rows[0]["InclCostTakeaway"]) + Convert.ToDecimal(shiftDs.Tables[13].Rows[0]["InclCostDelivery"].Equals(System.DBNull.Value) ? 0 : shiftDs.Tables[13].Rows[0]["InclCostDelivery"])
                + Convert.ToDecimal(shiftDs.Tables[13].Rows[0]["InclCostCollection"].Equals(System.DBNull.Value) ? 0 : shiftDs.Tables[13].Rows[0]["InclCostCollection"]) + Convert.ToDecimal(shiftDs.Tables[13].Rows[0]["InclCostQuickfood"].Equals(System.DBNull.Value) ? 0 : shiftDs.Tables[13].Rows[0]["InclCostQuickfood"])
                + Convert.ToDecimal(shiftDs.Tables[13].Rows[0]["InclCostDineIn"].Equals(System.DBNull.Value) ? 0 : shiftDs.Tables[13].Rows[0]["InclCostDineIn"]);

                // Lets the report hide the web order section when the shift has none.
                if (numOnlineOrders == 0)
                {
                    // The report reads this flag. The SQL value 'true' is only a starting value,
                    // and one of the two branches always replaces it.
                    summary.Rows[0]["IsWebOrders"] = false;
                }
                else
                {
                    summary.Rows[0]["IsWebOrders"] = true;
                }
                //Pay on site
                if (shiftDs.Tables[14].Rows.Count != 0)
                {
                    // Example: 10 web orders with 6 online-payment transactions leaves 4 counted
                    // as paid on site. Table 14 counts transactions, not distinct orders.
                    summary.Rows[0]["NumPaidCash"] = numOnlineOrders - Convert.ToInt32(shiftDs.Tables[14].Rows[0]["NumOnlinePayment"]);
                    // Example: 250 incl total less 150 paid online leaves 100 paid on site.
                    summary.Rows[0]["InclCash"] = numInclCostOnlineOrders - (shiftDs.Tables[14].Rows[0]["OnlinePayment"].Equals(System.DBNull.Value) ? 0M : Convert.ToDecimal(shiftDs.Tables[14].Rows[0]["OnlinePayment"]));
                    // ExclCash also removes the part of the service fee not paid by a PaidType 4
                    // transaction (table 10 minus table 11). Example: 250 incl total, 150 paid
                    // online, service fee 12 of which 8 was paid that way gives 250 - 150 - (12 -
                    // 8) = 96.
                    summary.Rows[0]["ExclCash"] = numInclCostOnlineOrders - Convert.ToDecimal(shiftDs.Tables[14].Rows[0]["OnlinePayment"].Equals(System.DBNull.Value) ? 0d : shiftDs.Tables[14].Rows[0]["OnlinePayment"]) - (Convert.ToDecimal(shiftDs.Tables[10].Rows[0]["Cost"]) - Convert.ToDecimal(shiftDs.Tables[11].Rows[0]["Cost"]));

                    // Copied as is. It is an aggregate count, so it is 0 rather than null when
                    // nothing matched.
                    summary.Rows[0]["NumOnlinePayment"] = shiftDs.Tables[14].Rows[0]["NumOnlinePayment"];
                    // DBNull is replaced with 0 here, so the report shows 0 rather than a blank
                    // when nothing was paid online.
                    summary.Rows[0]["InclOnlinePayment"] = shiftDs.Tables[14].Rows[0]["OnlinePayment"].Equals(System.DBNull.Value) ? 0d : shiftDs.Tables[14].Rows[0]["OnlinePayment"];
                    // When there is no online payment the value is 0 and no fee is subtracted.
                    // Otherwise it is the payment minus table 11's fee, e.g. 150 - 8 = 142.
                    summary.Rows[0]["ExclOnlinePayment"] = (shiftDs.Tables[14].Rows[0]["OnlinePayment"].Equals(System.DBNull.Value) ? 0d : Convert.ToDouble(shiftDs.Tables[14].Rows[0]["OnlinePayment"]) - Convert.ToDouble(shiftDs.Tables[11].Rows[0]["Cost"]));
                }
                //Orders Voided
                if (shiftDs.Tables[5].Rows.Count != 0)
                {
                    // Table 5 counts cancelled orders that have a Cost, with their summed Cost. It
                    // has no GROUP BY, so it has one row; with no such orders Num is 0 and Cost is
                    // DBNull.
                    summary.Rows[0]["VoidsOrdersNum"] = shiftDs.Tables[5].Rows[0]["Num"];
                    summary.Rows[0]["VoidsOrdersCost"] = shiftDs.Tables[5].Rows[0]["Cost"];
                }
                //Pay by online
                if (shiftDs.Tables[3].Rows.Count != 0)
                {
                    // Table 3 is the count and summed DeliveryCharge of non-cancelled order type 2
                    // rows in the shift. It has one row, and its Cost is DBNull when no such order
                    // exists.
                    summary.Rows[0]["CustomerPaidNum"] = shiftDs.Tables[3].Rows[0]["Num"];
                    summary.Rows[0]["CustomerPaidCost"] = shiftDs.Tables[3].Rows[0]["Cost"];
                }
                //Delivery Cost
                if (shiftDs.Tables[4].Rows.Count != 0)
                {
                    // Table 4 always has one row, so the shop delivery figures are always
                    // recomputed from config.
                    var deliveryCost = GetDeliveryByShop(shiftid);
                    // The helper returns a two-element decimal array with the amount first and the
                    // count second, so the count is converted to int here. Only table 4's row
                    // count is used; the figures themselves come from the helper's own query and
                    // config.
                    summary.Rows[0]["ShopPaidNum"] = Convert.ToInt32(deliveryCost[1]);
                    summary.Rows[0]["ShopPaidCost"] = deliveryCost[0];
                }
                //Show Delivery Paid to Shop
                if (shiftDs.Tables[4].Rows.Count != 0)
                {
                    // This helper counts only non-cancelled type 2 orders with TypeString '1' and
                    // sums their DeliveryCharge. Both figures stay 0 when that sum is not above
                    // zero.
                    var deliveryCostIfpaidtoShop = GetDeliveryToShopPaid(shiftid);
                    summary.Rows[0]["ShopPaidDeliveryNum"] = Convert.ToInt32(deliveryCostIfpaidtoShop[1]);
                    summary.Rows[0]["ShopPaidDeliveryCost"] = deliveryCostIfpaidtoShop[0];
                }
                //Due
                if (shiftDs.Tables[2].Rows.Count != 0)
                {
                    // Table 2 holds orders whose payments fall short of their total. The total is
                    // Cost, plus DeliveryCharge for order type 5, plus service fee, payment fee
                    // and deposit, with each null taken as 0. Example: Cost 30, service fee 2 and
                    // payments of 25 net give 7 due. The table is grouped by ShiftID, so a shift
                    // with nothing due returns no row and the summary keeps its zeros.
                    summary.Rows[0]["UnpaidNum"] = shiftDs.Tables[2].Rows[0]["Num"];
                    summary.Rows[0]["UnpaidCost"] = shiftDs.Tables[2].Rows[0]["Cost"];
                }
                //Discount
                if (shiftDs.Tables[1].Rows.Count != 0)
                {
                    // Table 1 sums CountPrice times DishQuantity over non-deleted detail lines
                    // that have OrderDetailID 0 and a positive CountPrice. Num counts the lines,
                    // not the quantity. Example: lines of 1.50 × 2 and 0.50 × 1 give Cost 3.50 and
                    // Num 2.
                    summary.Rows[0]["DiscountDishNum"] = shiftDs.Tables[1].Rows[0]["Num"];
                    summary.Rows[0]["DiscountDishCost"] = shiftDs.Tables[1].Rows[0]["Cost"];
                }
                if (shiftDs.Tables[9].Rows.Count != 0)
                {
                    // Table 9 is the order-level discount: the sum of Orders.CountPrice over
                    // non-cancelled orders where it is positive, with the number of such orders.
                    // The CASE turns an empty sum into 0.
                    summary.Rows[0]["DiscountOrderNum"] = shiftDs.Tables[9].Rows[0]["Num"];
                    summary.Rows[0]["DiscountOrderCost"] = shiftDs.Tables[9].Rows[0]["Cost"];
                }
                //Coupon Discount
                if (shiftDs.Tables[8].Rows.Count != 0)
                {
                    // Table 8 sums CouponDiscount over non-cancelled orders where it is positive,
                    // and Num counts those orders. The CASE gives 0 instead of null when there are
                    // none.
                    summary.Rows[0]["CouponDiscountNum"] = shiftDs.Tables[8].Rows[0]["Num"];
                    summary.Rows[0]["CouponDiscountCost"] = shiftDs.Tables[8].Rows[0]["Cost"];
                }
                //Deleted Item(s)
                if (shiftDs.Tables[0].Rows.Count != 0)
                {
                    // Table 0 counts the removed quantity, HisQuantity minus DishQuantity, on
                    // lines with SuiteID 0 of non-cancelled orders, and values it at Price.
                    // Example: HisQuantity 3, DishQuantity 1 and Price 4.00 give Num 2 and Cost
                    // 8.00. The table is grouped by ShiftID, so with nothing removed there is no
                    // row.
                    summary.Rows[0]["DeletedDishNum"] = shiftDs.Tables[0].Rows[0]["Num"];
                    summary.Rows[0]["DeletedDishCost"] = shiftDs.Tables[0].Rows[0]["Cost"];
                }
                //Service Fee
                if (shiftDs.Tables[10].Rows.Count != 0)
                {
                    // Table 10 is every positive ServiceFee on non-cancelled orders, whatever the
                    // payment type. ExclCash above also reads it.
                    summary.Rows[0]["ServiceFeeNum"] = shiftDs.Tables[10].Rows[0]["Num"];
                    summary.Rows[0]["ServiceFeeCost"] = shiftDs.Tables[10].Rows[0]["Cost"];
                }
                //Online Paid Service Fee
                if (shiftDs.Tables[11].Rows.Count != 0)
                {
                    // Table 11 joins OrderTransaction, so an order is added once for each PaidType
                    // 4 transaction with a positive Amount. An order with a fee of 2 and two such
                    // transactions adds 4 to Cost and 2 to Num.
                    summary.Rows[0]["OnlinePaidServiceFeeNum"] = shiftDs.Tables[11].Rows[0]["Num"];
                    summary.Rows[0]["OnlinePaidServiceFeeCost"] = shiftDs.Tables[11].Rows[0]["Cost"];
                }
                //Payment Fee
                if (shiftDs.Tables[15].Rows.Count != 0)
                {
                    // Table 15 is every positive PaymentFee on non-cancelled orders, with the
                    // number of such orders.
                    summary.Rows[0]["PaymentFeeNum"] = shiftDs.Tables[15].Rows[0]["Num"];
                    summary.Rows[0]["PaymentFeeCost"] = shiftDs.Tables[15].Rows[0]["Cost"];
                }
                //Online Paid Payment Fee
                if (shiftDs.Tables[16].Rows.Count != 0)
                {
                    // Table 16 is like table 15 but joined to transactions of PaidType 4 or 2 with
                    // a positive Amount. The fee is therefore counted once per such transaction.
                    summary.Rows[0]["OnlinePaidPaymentFeeNum"] = shiftDs.Tables[16].Rows[0]["Num"];
                    summary.Rows[0]["OnlinePaidPaymentFeeCost"] = shiftDs.Tables[16].Rows[0]["Cost"];
                }
                //Deposit
                if (shiftDs.Tables[17].Rows.Count != 0)
                {
                    // Table 17 has one row per deposit config and price. Its rows are added up
                    // here for the summary, and the table is also returned as its own result.
                    // Example: 3 items at 0.10 and 2 items at 0.25 give DepositNum 5 and
                    // DepositCost 0.80.
                    var depositNum = 0;
                    decimal depositAmount = 0;
                    foreach (DataRow dr in shiftDs.Tables[17].Rows)
                    {
                        // Num is an item count. A line inside a suite takes the quantity of its
                        // parent line, and a bundle row takes its own line's quantity.
                        depositNum += Common.Common.ToInt32(dr["Num"]);
                        depositAmount += Common.Common.ToDecimal(dr["Cost"]);
                    }
                    summary.Rows[0]["DepositNum"] = depositNum;
                    summary.Rows[0]["DepositCost"] = depositAmount;
                }

                // Set last, after all figures. GetShopName queries PrintContent only until it
                // first gets a non-null name.
                summary.Rows[0]["ShopName"] = GetShopName();

                // Result tables are in this order: summary row, VAT, points, deposits, top-ups.
                // The shiftDs tables are copied because a DataTable can belong to only one DataSet
                // and shiftDs is disposed when the using block ends.
                return new DataSet()
                {
                    Tables =
                    {
                        summary,
                        shiftDs.Tables[7].Copy(),
                        points,
                        shiftDs.Tables[17].Copy(),
                        shiftDs.Tables[12].Copy()
                    }
                };
            }
        }

        /// <summary>
        /// Lists the shifts of every open trading day and of the newest day. Each day's shift rows
        /// are followed by a day total row, and the list is used to choose a Z-reading. Returns
        /// null when no trading day is found. Days with no listed shift are closed through
        /// FinishBusiness, which also runs UploadBusinessOrderData, and are left out. The private
        /// GetBusinessReport(int) calls this to find a day's staff names.
        /// </summary>
        public static DataTable GetBusinessReport()
        {
            // The list holds every open trading day plus the newest one. UNION drops the duplicate
            // when the newest day is still open.
            using (var dayIds = Common.Common.SqlQuery("SELECT ID FROM Business WHERE (EndTime Is NULL) UNION SELECT * FROM (SELECT TOP 1 ID FROM Business ORDER BY ID DESC) AS TB1"))
            {
                // The null check covers SqlQuery returning null, and an empty Business table also
                // ends here.
                if (dayIds == null || dayIds.Rows.Count == 0)
                {
                    return null;
                }
                var idList = new StringBuilder();
                // One pass per listed day builds the comma list that both statements of the batch
                // below use in their IN clause.
                foreach (DataRow idRow in dayIds.Rows)
                {
                    idList.Append("," + idRow["ID"]);
                }

                // Drops the leading comma, e.g. ",7,9" becomes "7,9".
                string businessId = idList.Remove(0, 1).ToString();
                // Table 0 has one row per shift and table 1 one row per trading day. Staff, POS
                // and Business are inner-joined, so a shift without a start staff or POS is not
                // listed. A shift with no orders shows zeros.
                using (DataSet ds = Common.Common.SqlQueryDs(string.Format("SELECT '1' AS Status, Shift.BusinessId, Shift.ID, POS.PosName, Shift.StartTime, Shift.EndTime, sum(case when orders.Iscanceled='true' then 1 ELSE 0 end) as OrderCancelQuantity,sum(case when orders.Iscanceled='true' then orders.cost else 0 end) as OrderCancelCost,Staff.Name as StartStaff,staff1.name as EndStaff,sum(case when orders.IsCanceled='false' then orders.cost else 0 end) as OrderCost,count(case when orders.IsCanceled='false' then orders.id end) as OrderNum, 'Z-Reading' AS Report FROM Pos INNER JOIN Shift ON Pos.ID = Shift.PosID LEFT JOIN orders on orders.shiftid=shift.id INNER JOIN Staff ON Shift.staffID = Staff.ID LEFT JOIN staff as staff1 on shift.endstaffid=staff1.id INNER JOIN Business ON Shift.BusinessId = Business.ID WHERE (Business.ID IN ({0})) group by Shift.BusinessId, Shift.ID, POS.POSName, Shift.StartTime, Shift.EndTime, shift.Id,Staff.Name,staff1.name;SELECT ID, StartTime, EndTime FROM Business WHERE (ID IN ({0}))", businessId)))
                {
                    // Clone copies only the columns, so rows are added from ItemArray.
                    using (var dt = ds.Tables[0].Clone())
                    {
                        // Days follow table 1's row order. For each day its shift rows are added
                        // before its total row, so the result groups shifts under their day.
                        for (var i = 0; i < ds.Tables[1].Rows.Count; i++)
                        {
                            // DataTable.Select filters the in-memory table with an expression such
                            // as "BusinessId=7". The ID comes from table 1 of the same batch, so
                            // the expression is a plain number comparison.
                            var rows = ds.Tables[0].Select("BusinessId=" + ds.Tables[1].Rows[i]["ID"]);
                            // A listed trading day with no shift rows is closed at once under the
                            // current staff and left out of the result, so building this report
                            // can write to the database.
                            if (rows.Length == 0)
                            {
                                // Closes the day under the current staff member. A day can reach
                                // here while it still has shifts if they lack a Staff or POS
                                // match, and FinishBusiness then stamps those shifts as well.
                                FinishBusiness(Common.Common.StaffId, Convert.ToInt32(ds.Tables[1].Rows[i]["ID"]));
                                // Skipping means no total row is added either, so the day just
                                // closed does not appear in this result.
                                continue;
                            }

                            // Per-day running totals are reset for each day and written to the
                            // total row below.
                            decimal totalOrderCancelAmount = 0;
                            decimal totalOrderAmount = 0;
                            int totalOrderCancelCount = 0;
                            int totalOrderCount = 0;
                            foreach (DataRow dr in rows)
                            {
                                if (rows.Length != 0)
                                {
                                    // A shift with no EndTime is shown as still in progress.
                                    dr["Status"] = dr["EndTime"].Equals(DBNull.Value) ? "In Progress" : "Finished";
                                    // Status is set on the source row first, so the copied
                                    // ItemArray already carries it. The copy is needed because a
                                    // DataRow can belong to only one table.
                                    dt.Rows.Add(dr.ItemArray);
                                }
                                // These sums are never null. Every shift row comes from a LEFT
                                // JOIN group that holds at least the shift itself, and the CASE
                                // gives 0 where there are no orders. Example: shifts with
                                // OrderCost 120 and 80 give 200 for the day.
                                totalOrderCancelAmount += Convert.ToDecimal(dr["OrderCancelCost"]);
                                totalOrderAmount += Convert.ToDecimal(dr["OrderCost"]);
                                totalOrderCancelCount += Convert.ToInt32(dr["OrderCancelQuantity"]);
                                totalOrderCount += Convert.ToInt32(dr["OrderNum"]);
                            }
                            // After a day's shift rows comes one summary row for the day, marked
                            // by ID 0 and PosName "-".
                            var drow=dt.NewRow();
                            // The day's ID goes in BusinessId, which lets GetBusinessReport(int)
                            // find this row with "ID=0 AND BusinessId=<id>".
                            drow["BusinessId"] = ds.Tables[1].Rows[i]["ID"];
                            // ID 0 is how callers, including GetBusinessReport(int), tell the
                            // total row from the shift rows.
                            drow["ID"] = 0;
                            // The start staff is taken from the day's first shift row as table 0
                            // returned it.
                            drow["StartStaff"] = rows[0]["StartStaff"];
                            // DESC puts the most recently ended shift first, and shifts still open
                            // (null EndTime) last. The same inner joins that produced this day's
                            // rows apply, so row 0 exists.
                            using (var dayShifts = Common.Common.SqlQuery(string.Format("  SELECT  Shift.BusinessId, Shift.ID, POS.PosName, Shift.StartTime, Shift.EndTime, Staff.Name as StartStaff,staff1.name as EndStaff FROM Pos INNER JOIN Shift ON Pos.ID = Shift.PosID LEFT JOIN orders on orders.shiftid=shift.id INNER JOIN Staff ON Shift.staffID = Staff.ID LEFT JOIN staff as staff1 on shift.endstaffid=staff1.id INNER JOIN Business ON Shift.BusinessId = Business.ID WHERE (Business.ID IN ({0})) order by EndTime DESC", drow["BusinessId"])))
                            {
                                // The end staff is shown only once the day itself has ended.
                                if (!ds.Tables[1].Rows[i]["EndTime"].Equals(DBNull.Value))
                                {
                                    // Takes the end staff of the first row, which under the DESC
                                    // ordering is the most recently ended shift. The LEFT JOIN to
                                    // orders repeats a shift once per order, which only duplicates
                                    // rows.
                                    drow["EndStaff"] = dayShifts.Rows[0]["EndStaff"];
                                }
                            }
                            // A "-" in PosName also marks the total row for display.
                            drow["PosName"] = "-";
                            drow["StartTime"] = ds.Tables[1].Rows[i]["StartTime"];
                            drow["EndTime"] = ds.Tables[1].Rows[i]["EndTime"];
                            // Uses the day's own EndTime, not the shifts', so a day stays In
                            // Progress until FinishBusiness stamps it.
                            drow["Status"] = ds.Tables[1].Rows[i]["EndTime"].Equals(DBNull.Value) ? "In Progress" : "Finished";
                            drow["OrderCancelQuantity"] = totalOrderCancelCount;
                            drow["OrderCancelCost"] = totalOrderCancelAmount;
                            drow["OrderCost"] = totalOrderAmount;
                            drow["OrderNum"] = totalOrderCount;
                            // This label tells the total row's report apart from the shift rows'
                            // "Z-Reading".
                            drow["Report"] = "End of day Z-Reading";
                            dt.Rows.Add(drow);
                        }
                        // The table holds shift rows and total rows only for days that had shift
                        // rows. It can be empty when every listed day was closed above.
                        return dt;
                    }
                }
            }
        }

        #region 获取店铺信息
        /// <summary>
        /// Builds the shop name that every report method here writes to ShopName. It joins
        /// PrintContent rows 1 to 3 in the order the query returns them and caches the result.
        /// </summary>
        public static string GetShopName()
        {
            // Once any row has been read the name is non-null, even if every BodyText was null,
            // because concatenating with " " always produces a string.
            if (_shopName != null)
            {
                return _shopName;
            }
            using (var dt = Common.Common.SqlQuery("select bodyText as BodyText from printcontent where id in (1,2,3)"))
            {
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    // Each part is prefixed with a space, e.g. rows A, B, C give " A B C". If no
                    // rows exist, the value stays null and the next call queries again.
                    _shopName = _shopName + " " + dt.Rows[i]["bodyText"];
                }
            }
            return _shopName;
        }

        /// <summary>
        /// Caches the value SqlGetId returns for PrintContent row 4. If that value is null the
        /// cache stays empty and the next call queries again.
        /// </summary>
        public static string GetShopAddress()
        {
            if (_shopAddress != null)
            {
                return _shopAddress;
            }
            _shopAddress = Common.Common.SqlGetId("SELECT BodyText FROM PrintContent WHERE ID = 4");
            return _shopAddress;
        }

        /// <summary>
        /// Caches the value SqlGetId returns for PrintContent row 8, with the same retry on null as
        /// GetShopAddress.
        /// </summary>
        public static string GetShopTel()
        {
            if (_shopTel != null)
            {
                return _shopTel;
            }
            _shopTel = Common.Common.SqlGetId("SELECT BodyText FROM PrintContent WHERE ID = 8");
            return _shopTel;
        }
        #endregion

        /// <summary>
        /// 获取网络订单信息
        /// </summary>
        /// <param name="weborderId"></param>
        /// <param name="isTempOrder"></param>
        /// <param name="isWebOrder"></param>
        /// <param name="CouponDiscount"></param>
        /// <returns>0: Ordered On, 1: Order No, 2: Client Name, 3: Phone No, 4: OrderText, 5: Notes, 6: Pickup or Arrival By, 7: Order Type, 8: Address</returns>
        public static string[] GetWebOrderInfo(int weborderId, bool isTempOrder, bool isWebOrder, decimal CouponDiscount)
        {
            // Slots left unfilled stay null. The phone number and address become "" instead of
            // null when missing.
            var rs = new string[9];
            // weborderId is a web order ID for the temp and placed-order queries. When isWebOrder
            // is false, the query below matches it against Trace.Orderid.
            string s = isTempOrder ? string.Format(@"SELECT TraceNum,CreatedTime,Name,Address,[dbo].[DPwdMothod](CustomerPhone.PhoneNumberText,'PHONE_KEY_PLACEHOLDER') as PhoneNumber,ReadyTime,BillComment AS Comment,TempOrders.OrderTypeId FROM TempOrders INNER JOIN Trace ON Trace.WebOrderId=TempOrders.WebOrderId left JOIN Customer ON TempOrders.CustomerId=Customer.ID left JOIN CustomerAddress ON TempOrders.CustomerAddressID=CustomerAddress.ID left JOIN CustomerPhone ON TempOrders.CustomerPhoneID=CustomerPhone.ID WHERE Trace.WebOrderId={0}", weborderId) : string.Format(@"SELECT TraceNum,CreatedTime,Name,Address,[dbo].[DPwdMothod](CustomerPhone.PhoneNumberText,'PHONE_KEY_PLACEHOLDER') as PhoneNumber,ReadyTime,BillComment AS Comment,Orders.OrderTypeId FROM Orders INNER JOIN Trace ON Trace.WebOrderId=Orders.WebOrderId left JOIN Customer ON Orders.CustomerId=Customer.ID left JOIN CustomerAddress ON Orders.CustomerAddressID=CustomerAddress.ID left JOIN CustomerPhone ON Orders.CustomerPhoneID=CustomerPhone.ID WHERE Trace.WebOrderId={0}", weborderId);
            // For a non-web order, weborderId is an Orders ID matched through Trace.Orderid.
            // isTempOrder has no effect on the lookup here, because this query replaces the one
            // built above.
            if (!isWebOrder)
            {
                // The WHERE on Trace keeps only orders that have a Trace row, despite the LEFT
                // JOIN.
                s = string.Format(@"SELECT TraceNum,CreatedTime,Name,Address,[dbo].[DPwdMothod](CustomerPhone.PhoneNumberText,'PHONE_KEY_PLACEHOLDER') as PhoneNumber,ReadyTime,BillComment AS Comment,Orders.OrderTypeId                    FROM Orders                   LEFT JOIN Trace ON Trace.Orderid=Orders.id                    LEFT JOIN Customer ON Orders.CustomerId=Customer.ID                    LEFT JOIN CustomerAddress ON Orders.CustomerAddressID=CustomerAddress.ID                    LEFT JOIN CustomerPhone ON Orders.CustomerPhoneID=CustomerPhone.ID WHERE Trace.Orderid={0}", weborderId);
            }
            // The table is disposed once the slots are filled, and the null check below covers
            // SqlQuery returning null.
            using (DataTable t = Common.Common.SqlQuery(s))
            {
                if (t != null && t.Rows.Count > 0)
                {
                    // Formatted as day, short month name, four-digit year and 24-hour time under
                    // the current culture, so the month name depends on that culture.
                    rs[0] = t.Rows[0]["CreatedTime"].Equals(System.DBNull.Value) ? null : string.Format("{0:dd/MMM/yyyy HH:mm}", t.Rows[0]["CreatedTime"]);
                    // TraceNum fills the Order No slot.
                    rs[1] = t.Rows[0]["TraceNum"].Equals(System.DBNull.Value) ? null : t.Rows[0]["TraceNum"].ToString();
                    rs[2] = t.Rows[0]["Name"].Equals(System.DBNull.Value) ? null : t.Rows[0]["Name"].ToString();
                    rs[3] = t.Rows[0]["PhoneNumber"].Equals(System.DBNull.Value) ? "" : t.Rows[0]["PhoneNumber"].ToString();
                    // Built only when the lookup found a row.
                    rs[4] = OrderBiz.BuildOrderInfo2(weborderId, isTempOrder, isWebOrder, CouponDiscount);
                    // BillComment is returned as the notes slot.
                    rs[5] = t.Rows[0]["Comment"].Equals(System.DBNull.Value) ? null : t.Rows[0]["Comment"].ToString();
                    
                    // "ASAP" is used when the ready time is under 10 minutes after creation: 18:00
                    // to 18:08 gives ASAP, 18:00 to 18:15 gives the ready time. Slot 6 stays null
                    // if either time is missing.
                    if (!t.Rows[0]["CreatedTime"].Equals(System.DBNull.Value)
                        && !t.Rows[0]["ReadyTime"].Equals(System.DBNull.Value))
                        rs[6] = ((Convert.ToDateTime(t.Rows[0]["ReadyTime"]) - Convert.ToDateTime(t.Rows[0]["CreatedTime"])).TotalMinutes < 10 ? "ASAP" : Convert.ToDateTime(t.Rows[0]["ReadyTime"]).ToString("dd/MMM/yyyy hh:mm tt"));
                    // Slot 7 stays null when the order has no type, and an unknown type gives an
                    // empty string.
                    if (!t.Rows[0]["OrderTypeId"].Equals(System.DBNull.Value))
                    {
                        string orderTypeName = "";
                        // Type IDs outside 1 to 5 give an empty label.
                        switch (t.Rows[0]["OrderTypeId"].ToString())
                        {
                            // Matched on the ID's string form, so any column type that prints as 1
                            // to 5 works.
                            case "1":
                                orderTypeName = "Takeaway";
                                break;
                             case "2":
                                orderTypeName = "Delivery";
                                break;
                            case "3":
                                orderTypeName = "Collection";
                                break;
                             case "4":
                                orderTypeName = "Quick food";
                                break;
                             case "5":
                                orderTypeName = "Eat in";
                                break;
                        }
                        rs[7] = orderTypeName;
                    }
                    rs[8] = t.Rows[0]["Address"].Equals(System.DBNull.Value) ? "" : t.Rows[0]["Address"].ToString();
                }
            }
            // When no row is found all nine slots are null and BuildOrderInfo2 is not called.
            return rs;
        }

        /// <summary>
        /// Works out what the shop pays for delivery in a set of shifts. Delivery orders created
        /// inside a daily hour window are charged at config 49's rate, and all others at config
        /// 50's rate. shiftid is a comma-separated list: a single ID from the shift reports or a
        /// GetShiftList string from the day reports. Returns the amount in element 0 and the order
        /// count in element 1.
        /// </summary>
        public static decimal[] GetDeliveryByShop(string shiftid)
        {
            // Normalises each ID, so the IN list later holds only integers. Any non-integer
            // element throws FormatException before a query runs.
            shiftid = ToIdList(shiftid);
            var deliveryCost = new decimal[2];
            var sql = new StringBuilder();
            // These defaults cover the whole day when config 45 is absent or its flags are null.
            int time1 = 0, time2 = 24;
            // Both charges are assigned on every path inside the using block, from config or as 0.
            decimal deliveryCharge1, deliveryCharge2;
            // One query reads all four settings, and the rows are then picked by ID in memory. Any
            // setting that is missing falls back to its default.
            using (DataTable dt = Common.Common.SqlQuery("SELECT ID, IntFlag, FloatFlag FROM GlobalConfig WHERE ID IN (45,49,50,51)"))
            {
                DataRow[] row = dt.Select("ID=45");
                if (row.Length != 0)
                {
                    if (!row[0]["IntFlag"].Equals(System.DBNull.Value))
                    {
                        // Config 45 stores hours one higher than the hour DATEPART returns, hence
                        // the minus one. Example: IntFlag 12 and FloatFlag 18 give the window 11
                        // <= hour < 17, and orders created 11:00 to 16:59 get the ID 49 charge.
                        // With no config the window 0 to 24 covers the whole day.
                        time1 = Convert.ToInt32(row[0]["IntFlag"]) - 1;
                    }
                    if (!row[0]["FloatFlag"].Equals(System.DBNull.Value))
                    {
                        // Convert.ToInt32 rounds a fractional FloatFlag to a whole hour before the
                        // minus one is applied.
                        time2 = Convert.ToInt32(row[0]["FloatFlag"]) - 1;
                    }
                }

                row = dt.Select("ID=49");
                // A missing row or a null FloatFlag gives a charge of 0. If both charges are 0 the
                // amount stays 0 and the count is not filled.
                deliveryCharge1 = row.Length != 0 && !row[0]["FloatFlag"].Equals(System.DBNull.Value) ? Convert.ToDecimal(row[0]["FloatFlag"]) : 0;

                row = dt.Select("ID=50");
                // Config 50's charge applies outside the window, with the same fallback to 0.
                deliveryCharge2 = row.Length != 0 && !row[0]["FloatFlag"].Equals(System.DBNull.Value) ? Convert.ToDecimal(row[0]["FloatFlag"]) : 0;

                row = dt.Select("ID=51");
                // With config 51 IntFlag equal to 1, only orders with TypeString '2' are counted
                // and cancelled ones are included. Otherwise every non-cancelled delivery order is
                // counted, whatever its TypeString.
                if (row.Length != 0 && !row[0]["IntFlag"].Equals(System.DBNull.Value) && Convert.ToInt32(row[0]["IntFlag"]).Equals(1))
                {
                    // The {0} placeholders are filled with the ID list when the batch runs, while
                    // hours and charges go in as parameters. The first statement counts orders
                    // inside the window and the second those outside, so each matching order is
                    // counted once.
                    sql.Append("SELECT Count(ID) * @DeliveryCharge1 AS Amount,Count(ID) FROM Orders WHERE (OrderTypeID = 2) AND (DATEPART(Hour, CreatedTime) >= @Time1) AND (DATEPART(Hour, CreatedTime) < @Time2) AND (ShiftID IN ({0})) AND (TypeString='2');" +
                        "   SELECT Count(ID) * @DeliveryCharge2 AS Amount,Count(ID) FROM Orders WHERE (OrderTypeID = 2) AND ((DATEPART(Hour, CreatedTime) < @Time1) OR (DATEPART(Hour, CreatedTime) >= @Time2)) AND (ShiftID IN ({0})) AND (TypeString='2');");
                }
                else
                {
                    // The same two statements, with a cancellation filter in place of the
                    // TypeString filter.
                    sql.Append("SELECT Count(ID) * @DeliveryCharge1 AS Amount,Count(ID) FROM Orders WHERE (OrderTypeID = 2) AND (DATEPART(Hour, CreatedTime) >= @Time1) AND (DATEPART(Hour, CreatedTime) < @Time2) AND (IsCanceled = 'false') AND (ShiftID IN ({0}));" +
                        "   SELECT Count(ID) * @DeliveryCharge2 AS Amount,Count(ID) FROM Orders WHERE (OrderTypeID = 2) AND ((DATEPART(Hour, CreatedTime) < @Time1) OR (DATEPART(Hour, CreatedTime) >= @Time2)) AND (IsCanceled = 'false') AND (ShiftID IN ({0}));   ");
                }
            }
            // A window whose start hour is after its end hour wraps past midnight. Swapping both
            // the hours and the charges keeps each hour on its own charge. Example: IntFlag 21,
            // FloatFlag 6 give 20 and 5. After the swap, hours 5 to 19 use the ID 50 charge and
            // hours 20 to 4 keep the ID 49 charge.
            if (time1 > time2)
            {
                var tempTimeOne = time1;
                time1 = time2;
                time2 = tempTimeOne;
                var tempCost = deliveryCharge1;
                deliveryCharge1 = deliveryCharge2;
                deliveryCharge2 = tempCost;
            }
            // Both statements go to SqlQueryBySelect as one text and come back as a DataSet of two
            // tables. The parameters carry the values after any swap.
            using (var deliveryCounts = Common.Common.SqlQueryBySelect(string.Format(sql.ToString(), shiftid), new[] { new SqlParameter("@Time1", time1), new SqlParameter("@Time2", time2), new SqlParameter("@DeliveryCharge1", deliveryCharge1) , new SqlParameter("@DeliveryCharge2", deliveryCharge2)}))
            {
                // Both result sets are expected; the amount is the count times the charge.
                if (deliveryCounts.Tables.Count > 1)
                {
                    // Each first column is count times charge. Example: 6 orders at 2.50 inside
                    // the window and 3 at 3.00 outside give 15.00 + 9.00 = 24.00.
                    deliveryCost[0] += deliveryCounts.Tables[0].Rows[0][0].Equals(DBNull.Value) ? 0 : Convert.ToDecimal(deliveryCounts.Tables[0].Rows[0][0]);
                    deliveryCost[0] += deliveryCounts.Tables[1].Rows[0][0].Equals(DBNull.Value) ? 0 : Convert.ToDecimal(deliveryCounts.Tables[1].Rows[0][0]);
                }
                // The count is filled only when the amount is above zero, so charges of 0 report a
                // count of 0 even when delivery orders exist.
                if (deliveryCost[0] > 0)
                {
                    // The counts of both statements are added, giving 6 + 3 = 9 in the example
                    // above.
                    deliveryCost[1] = Convert.ToDecimal(deliveryCounts.Tables[0].Rows[0][1]) + Convert.ToDecimal(deliveryCounts.Tables[1].Rows[0][1]);
                }
            }
            return deliveryCost;
        }

        /// <summary>
        /// Gives the amount and count of delivery charges on TypeString '1' delivery orders for the
        /// listed shifts, amount in element 0 and count in element 1. The ID list goes through
        /// ToIdList, as in GetDeliveryByShop.
        /// </summary>
        public static decimal[] GetDeliveryToShopPaid(string shiftid)
        {
            shiftid = ToIdList(shiftid);
            // Element 0 is the amount and element 1 the count; both stay 0 unless set below.
            var deliveryCost = new decimal[2];
            // Only non-cancelled delivery orders with TypeString '1' are counted. The count is set
            // only when the summed charge is above zero.
            using (DataTable dt = Common.Common.SqlQuery(String.Format("SELECT Count(ID) AS Num, SUM(DeliveryCharge) AS Cost FROM Orders WHERE (OrderTypeID = 2) AND (TypeString = '1') AND (ShiftID IN ({0})) AND (IsCanceled = 'false')", shiftid)))
            {
                // The aggregate has one row. A null SUM when no order matches leaves the amount at
                // 0.
                if (dt.Rows.Count > 0 && !dt.Rows[0][1].Equals(DBNull.Value))
                {
                    deliveryCost[0] = Convert.ToDecimal(dt.Rows[0][1]);
                }
                if (deliveryCost[0] > 0)
                {
                    // Example: 4 orders with charges totalling 10.00 give [10.00, 4], and orders
                    // with only zero charges give [0, 0].
                    deliveryCost[1] = Convert.ToDecimal(dt.Rows[0][0]);
                }
            }
            return deliveryCost;
        }

        /// <summary>
        /// Counts every Orders row across all shifts and days, cancelled ones included. SqlGetId
        /// must return the count as integer text for int.Parse to succeed.
        /// </summary>
        internal static int GetOrderNum()
        {
            return int.Parse(Common.Common.SqlGetId("SELECT Count(ID) FROM Orders"));
        }

        /// <summary>
        /// Chooses the full Z-reading for a shift or a trading day. Both branches return the same
        /// five tables in the same order.
        /// </summary>
        internal static DataSet GetReport(int id, int type)
        {
            // Type 1 means a shift; any other value is taken as a trading day ID.
            if (type == 1)
            {
                // The int goes through the string overload, which parses it back, so a shift ID
                // passes the check there.
                return GetShiftReport(id.ToString());
            }
            else
            {
                // Calls the private overload; the public parameterless one only lists days.
                return GetBusinessReport(id);
            }
        }

        /// <summary>
        /// Builds the Z-reading for a whole trading day. It mirrors GetShiftReport but sums across
        /// all the day's shifts, takes the staff names from the day list, and gets the delivery
        /// figures from the day's shift list. It needs the day to have at least one shift, because
        /// the summary query inner-joins Shift and the code reads summary.Rows[0].
        /// </summary>
        private static DataSet GetBusinessReport(int id)
        {
            // Building the day list can close other open days that have no shifts before this
            // report is built.
            var dayList = GetBusinessReport();
            // Only the day total row matches ID 0. If the day is not in the list, which covers
            // only open days and the newest day, no row matches and the names become empty
            // strings.
            var dayRow = dayList == null ? new DataRow[0] : dayList.Select("ID=0 AND BusinessId=" + id);

            // The staff names come from this trading day's summary row in the day list, and are
            // empty when the day is not listed. Doubling ' keeps a name containing a quote a valid
            // SQL literal.
            var summary = Common.Common.SqlQuery(string.Format(@"SELECT '' AS ShopName, Business.ID, Business.StartTime, Business.EndTime, '{1}' AS SStaff, '{2}' AS EStaff, 0 AS TakeawayNum, 0.0 AS TakeawayCost, 0 AS DeliveryNum, 0.0 AS DeliveryCost, 0 AS CollectionNum, 0.0 AS CollectionCost, 0 AS QuickfoodNum, 0.0 AS QuickfoodCost, 0 AS DineinNum, 0.0 AS DineinCost, COUNT(CASE WHEN (OrderTransaction.PaidType = 1) THEN OrderTransaction.id END) AS CashNum, SUM(CASE WHEN OrderTransaction.PaidType = 1 THEN (OrderTransaction.Amount - OrderTransaction.Change) ELSE 0 END) AS CashCost, COUNT(CASE WHEN (OrderTransaction.PaidType = 5) THEN OrderTransaction.id END) AS CreditCardNum, SUM(CASE WHEN OrderTransaction.PaidType = 5 THEN (OrderTransaction.Amount - OrderTransaction.Change) ELSE 0 END) AS CreditCardCost, COUNT(CASE WHEN (OrderTransaction.PaidType = 4 and Orders.IsJusteat = 1) THEN OrderTransaction.id END) AS JustEatNum, SUM(CASE WHEN OrderTransaction.PaidType = 4 and Orders.IsJusteat = 1 THEN (OrderTransaction.Amount - OrderTransaction.Change) ELSE 0 END) AS JustEatCost, COUNT(CASE WHEN (OrderTransaction.PaidType = 3) THEN OrderTransaction.id END) AS VoucherNum, SUM(CASE WHEN OrderTransaction.PaidType = 3 THEN (OrderTransaction.Amount - OrderTransaction.Change) ELSE 0 END) AS VoucherCost, COUNT(CASE WHEN (OrderTransaction.PaidType = 4 and (Orders.IsJusteat is null or Orders.IsJusteat = 0)) THEN OrderTransaction.id END) AS CustomerCreditNum, SUM(CASE WHEN (OrderTransaction.PaidType = 4 and (Orders.IsJusteat is null or Orders.IsJusteat = 0)) THEN (OrderTransaction.Amount - OrderTransaction.Change) ELSE 0 END) AS CustomerCreditCost, SUM(CASE WHEN OrderTransaction.PaidType = 7 THEN (OrderTransaction.Amount - OrderTransaction.Change) ELSE 0 END) AS RechargeCardCost, COUNT(CASE WHEN (OrderTransaction.PaidType = 7) THEN OrderTransaction.id END) AS RechargeCardNum, 0 AS RechargeTopupNum, 0.0 AS RechargeTopupCost, COUNT(CASE WHEN (OrderTransaction.PaidType = 1 and Orders.IsJusteat = 1) THEN OrderTransaction.id END) AS JustEatCashNum, SUM(CASE WHEN OrderTransaction.PaidType = 1 and Orders.IsJusteat = 1 THEN (OrderTransaction.Amount - OrderTransaction.Change) ELSE 0 END) AS JustEatCashCost, COUNT(CASE WHEN (OrderTransaction.PaidType = 5 and Orders.IsJusteat = 1) THEN OrderTransaction.id END) AS JustEatCreditCardNum, SUM(CASE WHEN OrderTransaction.PaidType = 5 and Orders.IsJusteat = 1 THEN (OrderTransaction.Amount - OrderTransaction.Change) ELSE 0 END) AS JustEatCreditCardCost,  0 AS UnpaidNum, 0.0 AS UnpaidCost, 0 AS CustomerPaidNum, 0.0 AS CustomerPaidCost, 0 AS ShopPaidNum, 0.0 AS ShopPaidCost, 0 AS ShopPaidDeliveryNum, 0.0 AS ShopPaidDeliveryCost,0 AS ServiceFeeNum, 0.0 AS ServiceFeeCost,0 AS OnlinePaidServiceFeeNum, 0.0 AS OnlinePaidServiceFeeCost,0 AS DepositNum, 0.0 AS DepositCost,0 AS PaymentFeeNum, 0.0 AS PaymentFeeCost,0 AS OnlinePaidPaymentFeeNum, 0.0 AS OnlinePaidPaymentFeeCost, 0 AS VoidsOrdersNum, 0.0 AS VoidsOrdersCost, 0 AS DeletedDishNum, 0.0 AS DeletedDishCost, 0 AS DiscountDishNum, 0.0 AS DiscountDishCost, 0 AS DiscountOrderNum, 0.0 AS DiscountOrderCost, 0 AS CouponDiscountNum, 0.0 AS CouponDiscountCost,0 as NumOnlineTakeaway, 0.0 as InclCostTakeaway, 0.0 as ExclCostTakeaway, 0 as NumOnlineDelivery, 0.0 as InclCostDelivery, 0.0 as ExclCostDelivery, 0 as NumOnlineCollection, 0.0 as InclCostCollection, 0.0 as ExclCostCollection, 0 as NumOnlineQuickfood, 0.0 as InclCostQuickfood, 0.0 as ExclCostQuickfood, 0 as NumOnlineDineIn, 0.0 as InclCostDineIn, 0.0 as ExclCostDineIn, 0.0 as NumPaidCash, 0.0 as InclCash, 0.0 as ExclCash, 0 as  NumOnlinePayment, 0.0 as InclOnlinePayment, 0.0 as ExclOnlinePayment, 'true' as IsWebOrders FROM Business INNER JOIN Shift ON Business.ID = Shift.BusinessID LEFT OUTER JOIN Orders ON Orders.ShiftID = Shift.ID AND Orders.IsCanceled = 'false' LEFT OUTER JOIN OrderTransaction ON Orders.ID = OrderTransaction.OrderID AND (OrderTransaction.Amount <> 0 OR OrderTransaction.Change <> 0) WHERE (Business.ID = {0}) GROUP BY Business.ID, Business.StartTime, Business.EndTime", id, Convert.ToString(dayRow.Length == 0 ? null : dayRow[0]["StartStaff"]).Replace("'", "''"), Convert.ToString(dayRow.Length == 0 ? null : dayRow[0]["EndStaff"]).Replace("'", "''")));
            // Same two-row Redeem and Issue shape as the shift report's points, reached through
            // Shift.BusinessID.
            var points =
                Common.Common.SqlQuery(
                    string.Format(
                        @"SELECT 'Redeem' AS 'PointType',SUM(PointOrder.Redeem) AS 'Value',Count(PointOrder.ID) AS 'Transaction',SUM(PointOrder.Redeem) AS 'Amount' FROM Business INNER JOIN Shift ON Business.ID = Shift.BusinessID INNER JOIN Orders ON Orders.ShiftID = Shift.ID INNER JOIN PointOrder ON  Orders.ID=PointOrder.OrderId WHERE PointOrder.Redeem<>0 AND (Business.ID = {0}) UNION ALL SELECT 'Issue' AS 'PointType',SUM(PointOrder.Issue) AS 'Value',Count(PointOrder.ID) AS 'Transaction',SUM(PointOrder.Issue) AS 'Amount' FROM Business INNER JOIN Shift ON Business.ID = Shift.BusinessID INNER JOIN Orders ON Orders.ShiftID = Shift.ID INNER JOIN PointOrder ON Orders.ID=PointOrder.OrderId WHERE PointOrder.Issue<>0 AND (Business.ID = {0}) ", id));
            if (summary == null)
            {
                return null;
            }

            // Same result order as the shift report, with every table limited by Shift.BusinessID.
            using (var shiftDs = Common.Common.SqlQueryDs(string.Format(@"SELECT SUM(OrderDetail.Price*(OrderDetail.HisQuantity-OrderDetail.DishQuantity)) AS Cost, SUM(OrderDetail.HisQuantity-OrderDetail.DishQuantity) AS Num FROM Orders INNER JOIN OrderDetail ON Orders.ID=OrderDetail.OrderID INNER JOIN Shift ON Orders.ShiftID=Shift.ID WHERE (Orders.IsCanceled='false') AND (OrderDetail.HisQuantity > OrderDetail.DishQuantity) AND (OrderDetail.SuiteID=0) AND Shift.BusinessID={0} GROUP BY Shift.BusinessID;

SELECT (CASE WHEN SUM(OrderDetail.CountPrice*OrderDetail.DishQuantity) IS NULL THEN 0 ELSE SUM(OrderDetail.CountPrice*OrderDetail.DishQuantity) END) AS Cost, COUNT(OrderDetail.ID) AS Num FROM OrderDetail INNER JOIN Orders ON OrderDetail.OrderID=Orders.ID INNER JOIN Shift ON Orders.ShiftID=Shift.ID WHERE (Shift.BusinessID={0}) AND (Orders.IsCanceled=0) AND (OrderDetail.IsDeleted=0) AND (OrderDetail.OrderDetailID=0) AND (OrderDetail.CountPrice > 0);

SELECT SUM(Cost-PayCount) AS Cost, COUNT(ID) AS Num FROM (SELECT Orders.ID, Cost+(CASE WHEN Orders.OrderTypeID=5 THEN Orders.DeliveryCharge ELSE 0 END)+(CASE WHEN Orders.ServiceFee is null THEN 0 ELSE Orders.ServiceFee END)+(CASE WHEN Orders.PaymentFee is null THEN 0 ELSE Orders.PaymentFee END)+(CASE WHEN Orders.DepositPrice is null THEN 0 ELSE Orders.DepositPrice END) AS Cost,Shift.BusinessId AS ShiftId, CASE WHEN (SELECT SUM(Amount-Change) FROM OrderTransaction WHERE (OrderID=Orders.ID)) IS NULL THEN 0 ELSE (SELECT SUM(Amount-Change) FROM OrderTransaction WHERE (OrderID=Orders.ID)) END AS PayCount FROM Orders INNER JOIN Shift ON Orders.ShiftID=Shift.ID WHERE (Cost IS NOT NULL) AND (Orders.IsCanceled=0) and (Shift.BusinessID={0}) ) AS Tb1 WHERE (PayCount < Cost) GROUP BY ShiftID;

SELECT Count(Orders.ID) AS Num, SUM(Orders.DeliveryCharge) AS Cost FROM Orders INNER JOIN Shift ON Orders.ShiftID=Shift.ID WHERE (Orders.OrderTypeID=2) AND (Orders.IsCanceled='false') AND (Shift.BusinessID={0});

DEClARE @IsPaidWhenCancel int;
DECLARE @PayPerOrder money;
SELECT @IsPaidWhenCancel=IntFlag FROM GlobalConfig WHERE ID=51 SELECT @PayPerOrder=CAST(FloatFlag AS MONEY) FROM GlobalConfig WHERE ID=19 IF @PayPerOrder IS Null SET @PayPerOrder=0 IF @IsPaidWhenCancel=1 SELECT Count(Orders.ID) AS Num, SUM(CASE WHEN (TypeString='1') AND (IsCanceled='false')THEN DeliveryCharge ELSE @PayPerOrder END) AS Cost FROM Orders INNER JOIN Shift ON Orders.ShiftID=Shift.ID WHERE (Shift.BusinessID={0}) AND (OrderTypeID=2) AND (IsShipment=1) ElSE SELECT COUNT(Orders.ID) AS Num, SUM(CASE WHEN (TypeString='1') THEN DeliveryCharge ELSE @PayPerOrder END) AS Cost FROM Orders INNER JOIN Shift ON Orders.ShiftID=Shift.ID WHERE (Shift.BusinessID={0}) AND (OrderTypeID=2) AND (IsShipMent=1) AND (IsCanceled='false');

SELECT COUNT(Orders.ID) AS Num, SUM(Cost) AS Cost FROM Orders INNER JOIN Shift ON Orders.ShiftID=Shift.ID WHERE (Shift.BusinessID={0}) AND (IsCanceled=1) AND (Cost is not null);

SELECT COUNT(CASE WHEN orders.orderTypeid=1 THEN orders.id END) AS TakeawayNum,SUM(CASE WHEN orders.ordertypeid=1 THEN orders.cost ELSE 0 END) AS TakeawayCost,COUNT(CASE WHEN orders.orderTypeid=2 THEN orders.id END) AS DeliveryNum,SUM(CASE WHEN orders.ordertypeid=2 THEN orders.cost ELSE 0 END) AS DeliveryCost,COUNT(CASE WHEN orders.orderTypeid=3 THEN orders.id END) AS CollectionNum,SUM(CASE WHEN orders.ordertypeid=3 THEN orders.cost ELSE 0 END) AS CollectionCost,COUNT(CASE WHEN orders.orderTypeid=4 THEN orders.id END) AS QuickfoodNum,SUM(CASE WHEN orders.ordertypeid=4 THEN orders.cost ELSE 0 END) AS QuickfoodCost,COUNT(CASE WHEN orders.orderTypeid=5 THEN orders.id END) AS DineinNum,SUM(CASE WHEN orders.ordertypeid=5 THEN orders.cost ELSE 0 END) AS DineinCost FROM Orders INNER JOIN Shift ON Orders.ShiftID=Shift.ID INNER JOIN OrderType ON Orders.OrderTypeID=OrderType.ID WHERE (Shift.BusinessID={0})AND (Orders.IsCanceled=0);

SELECT Shift.BusinessID, VatConfig.Name, VatConfig.Rate, SUM(OrderVat.VatAmount) AS Amount, SUM(OrderVat.VatRevenue) AS Revenue FROM Orders INNER JOIN Shift ON Orders.ShiftID=Shift.ID INNER JOIN OrderVat ON Orders.ID=OrderVat.OrderID INNER JOIN VatConfig ON OrderVat.VatConfigID=VatConfig.ID WHERE (Orders.IsCanceled='false') AND Shift.BusinessID={0} GROUP BY Shift.BusinessID, VatConfig.Name, VatConfig.Rate;

SELECT (CASE WHEN SUM(Orders.CouponDiscount) IS NULL THEN 0 ELSE SUM(Orders.CouponDiscount) END) AS Cost, COUNT(Orders.ID) AS Num FROM Orders INNER JOIN Shift ON Orders.ShiftID=Shift.ID WHERE (Shift.BusinessID={0}) AND (Orders.IsCanceled=0) AND (Orders.CouponDiscount > 0);

SELECT (CASE WHEN SUM(Orders.CountPrice) IS NULL THEN 0 ELSE SUM(Orders.CountPrice) END) AS Cost, COUNT(Orders.ID) AS Num FROM Orders INNER JOIN Shift ON Orders.ShiftID=Shift.ID WHERE (Shift.BusinessID={0}) AND (Orders.IsCanceled=0) AND (Orders.CountPrice > 0);

SELECT (CASE WHEN SUM(Orders.ServiceFee) IS NULL THEN 0 ELSE SUM(Orders.ServiceFee) END) AS Cost, COUNT(Orders.ID) AS Num FROM Orders INNER JOIN Shift ON Orders.ShiftID=Shift.ID WHERE (Shift.BusinessID={0}) AND (Orders.IsCanceled=0) AND (Orders.ServiceFee > 0);

SELECT (CASE WHEN SUM(Orders.ServiceFee) IS NULL THEN 0 ELSE SUM(Orders.ServiceFee) END) AS Cost, COUNT(Orders.ID) AS Num FROM Orders INNER JOIN Shift ON Orders.ShiftID=Shift.ID INNER JOIN OrderTransaction on Orders.ID=OrderTransaction.OrderID WHERE (Shift.BusinessID={0}) AND (Orders.IsCanceled=0) AND (Orders.ServiceFee > 0) and (OrderTransaction.PaidType=4 and Amount>0);

select case when PaidType = 1 then 'Cash' when PaidType = 5 then 'Credit Card' else '' end as PaidType, Num, Cost from (
SELECT (case when PaidType is null then 1 else PaidType end) as PaidType,(CASE WHEN SUM(value) IS NULL THEN 0 ELSE SUM(value) END) AS Cost, COUNT(RechargeTopup.ID) AS Num FROM RechargeTopup inner join Shift on RechargeTopup.ShiftID=Shift.ID WHERE (Shift.BusinessID = {0}) group by (case when PaidType is null then 1 else PaidType end)
) as Topup

SELECT COUNT(CASE WHEN orders.orderTypeid = 1 THEN orders.id END) AS NumOnlineTakeaway,SUM(CASE WHEN orders.ordertypeid = 1 THEN orders.cost ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 1 THEN orders.DeliveryCharge ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 1 THEN (case when orders.ServiceFee is null then 0 else orders.ServiceFee end) ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 1 THEN (case when orders.PaymentFee is null then 0 else orders.PaymentFee end) ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 1 THEN (case when orders.DepositPrice is null then 0 else orders.DepositPrice end) ELSE 0 END)  AS InclCostTakeaway,SUM(CASE WHEN orders.ordertypeid = 1 THEN orders.cost ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 1 THEN orders.DeliveryCharge ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 1 THEN (case when orders.DepositPrice is null then 0 else orders.DepositPrice end) ELSE 0 END) AS ExclCostTakeaway,COUNT(CASE WHEN orders.orderTypeid = 2 THEN orders.id END) AS NumOnlineDelivery,SUM(CASE WHEN orders.ordertypeid = 2 THEN orders.cost ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 2 THEN orders.DeliveryCharge ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 2 THEN (case when orders.ServiceFee is null then 0 else orders.ServiceFee end) ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 2 THEN (case when orders.PaymentFee is null then 0 else orders.PaymentFee end) ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 2 THEN (case when orders.DepositPrice is null then 0 else orders.DepositPrice end) ELSE 0 END)  AS InclCostDelivery,SUM(CASE WHEN orders.ordertypeid = 2 THEN orders.cost ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 2 THEN orders.DeliveryCharge ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 2 THEN (case when orders.DepositPrice is null then 0 else orders.DepositPrice end) ELSE 0 END) AS ExclCostDelivery,COUNT(CASE WHEN orders.orderTypeid = 3 THEN orders.id END) AS NumOnlineCollection,SUM(CASE WHEN orders.ordertypeid = 3 THEN orders.cost ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 3 THEN orders.DeliveryCharge ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 3 THEN (case when orders.ServiceFee is null then 0 else orders.ServiceFee end) ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 3 THEN orders.PaymentFee ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 3 THEN (case when orders.DepositPrice is null then 0 else orders.DepositPrice end) ELSE 0 END)  AS InclCostCollection,SUM(CASE WHEN orders.ordertypeid = 3 THEN orders.cost ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 3 THEN orders.DeliveryCharge ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 3 THEN (case when orders.DepositPrice is null then 0 else orders.DepositPrice end) ELSE 0 END) AS ExclCostCollection,COUNT(CASE WHEN orders.orderTypeid = 4 THEN orders.id END) AS NumOnlineQuickfood,SUM(CASE WHEN orders.ordertypeid = 4 THEN orders.cost ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 4 THEN orders.DeliveryCharge ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 4 THEN (case when orders.ServiceFee is null then 0 else orders.ServiceFee end) ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 4 THEN (case when orders.PaymentFee is null then 0 else orders.PaymentFee end) ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 4 THEN (case when orders.DepositPrice is null then 0 else orders.DepositPrice end) ELSE 0 END)  AS InclCostQuickfood,SUM(CASE WHEN orders.ordertypeid = 4 THEN orders.cost ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 4 THEN orders.DeliveryCharge ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 4 THEN (case when orders.DepositPrice is null then 0 else orders.DepositPrice end) ELSE 0 END) AS ExclCostQuickfood,COUNT(CASE WHEN orders.orderTypeid = 5 THEN orders.id END) AS NumOnlineDineIn,SUM(CASE WHEN orders.ordertypeid = 5 THEN orders.cost ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 5 THEN orders.DeliveryCharge ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 5 THEN (case when orders.ServiceFee is null then 0 else orders.ServiceFee end) ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 5 THEN (case when orders.PaymentFee is null then 0 else orders.PaymentFee end) ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 5 THEN (case when orders.DepositPrice is null then 0 else orders.DepositPrice end) ELSE 0 END)  AS InclCostDineIn,SUM(CASE WHEN orders.ordertypeid = 5 THEN orders.cost ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 5 THEN orders.DeliveryCharge ELSE 0 END) + SUM(CASE WHEN orders.ordertypeid = 5 THEN (case when orders.DepositPrice is null then 0 else orders.DepositPrice end) ELSE 0 END) AS ExclCostDineIn FROM Orders INNER JOIN OrderType ON Orders.OrderTypeID = OrderType.ID INNER JOIN Shift ON Orders.ShiftID=Shift.ID WHERE (Shift.BusinessID = {0}) AND (Orders.IsCanceled = 0) and IsWebOrder = 1;

SELECT COUNT(orders.id) AS NumOnlinePayment,Sum(OrderTransaction.Amount - OrderTransaction.Change) AS OnlinePayment from Orders Inner Join OrderTransaction on Orders.ID = OrderTransaction.OrderID INNER JOIN Shift ON Orders.ShiftID=Shift.ID WHERE (Shift.BusinessID = {0}) and OrderTransaction.PaidType=4 and ((OrderTransaction.Amount <> 0) OR (OrderTransaction.Change <> 0)) and Orders.IsWebOrder = 1 AND (Orders.IsCanceled = 0);

SELECT (CASE WHEN SUM(Orders.PaymentFee) IS NULL THEN 0 ELSE SUM(Orders.PaymentFee) END) AS Cost, COUNT(Orders.ID) AS Num FROM Orders INNER JOIN Shift ON Orders.ShiftID=Shift.ID WHERE (Shift.BusinessID={0}) AND (Orders.IsCanceled=0) AND (Orders.PaymentFee > 0);

SELECT (CASE WHEN SUM(Orders.PaymentFee) IS NULL THEN 0 ELSE SUM(Orders.PaymentFee) END) AS Cost, COUNT(Orders.ID) AS Num FROM Orders INNER JOIN Shift ON Orders.ShiftID=Shift.ID INNER JOIN OrderTransaction on Orders.ID=OrderTransaction.OrderID WHERE (Shift.BusinessID={0}) AND (Orders.IsCanceled=0) AND (Orders.PaymentFee > 0) and ((OrderTransaction.PaidType=4 or OrderTransaction.PaidType=2) and Amount>0);

select DepositConfigId,DepositConfigPrice,sum(DishItem) as Num, sum(DishItem*DepositPrice) as Cost from (
SELECT 0 as OrderDetailBundleId,OrderDetail.ID,DepositConfigId, OrderDetail.DepositPrice, (case when SuiteID > 0 then (select DishQuantity from OrderDetail as b where b.ID=OrderDetail.SuiteID) else DishQuantity end) as DishItem, DepositConfig.DepositPrice as DepositConfigPrice FROM Orders INNER JOIN Shift ON Orders.ShiftID=Shift.ID INNER JOIN OrderDetail on Orders.ID=OrderDetail.OrderID and OrderDetail.Advanced not in (4,8) inner join DepositConfig on OrderDetail.DepositConfigId = DepositConfig.ID WHERE (Shift.BusinessID={0}) AND (Orders.IsCanceled=0) AND (Orders.DepositPrice > 0) and DishQuantity > 0 and OrderDetail.DepositConfigId > 0
union
select OrderDetailBundle.ID as OrderDetailBundleId,OrderDetail.ID,OrderDetailBundle.DepositConfigId, OrderDetailBundle.DepositPrice, OrderDetail.DishQuantity as DishItem, DepositConfig.DepositPrice as DepositConfigPrice from Orders INNER JOIN Shift ON Orders.ShiftID=Shift.ID inner join OrderDetail on Orders.ID = OrderDetail.OrderID inner join OrderDetailBundle on OrderDetail.ID = OrderDetailBundle.OrderDetailID inner join DepositConfig on OrderDetailBundle.DepositConfigId = DepositConfig.ID where (Shift.BusinessID={0}) AND (Orders.IsCanceled=0) AND (Orders.DepositPrice > 0) and DishQuantity > 0 and OrderDetailBundle.DepositConfigId > 0
) as DepositTable group by DepositConfigId,DepositConfigPrice;
", id)))
            {
                //订单金额
                if (shiftDs.Tables[6].Rows.Count != 0)
                {
                    // The figures cover every shift of the day, reached by joining Orders to
                    // Shift. A Cost column is still DBNull when the day has no non-cancelled
                    // orders.
                    summary.Rows[0]["TakeawayNum"] = shiftDs.Tables[6].Rows[0]["TakeawayNum"];
                    summary.Rows[0]["TakeawayCost"] = shiftDs.Tables[6].Rows[0]["TakeawayCost"];
                    summary.Rows[0]["DeliveryNum"] = shiftDs.Tables[6].Rows[0]["DeliveryNum"];
                    summary.Rows[0]["DeliveryCost"] = shiftDs.Tables[6].Rows[0]["DeliveryCost"];
                    summary.Rows[0]["CollectionNum"] = shiftDs.Tables[6].Rows[0]["CollectionNum"];
                    summary.Rows[0]["CollectionCost"] = shiftDs.Tables[6].Rows[0]["CollectionCost"];
                    summary.Rows[0]["QuickfoodNum"] = shiftDs.Tables[6].Rows[0]["QuickfoodNum"];
                    summary.Rows[0]["QuickfoodCost"] = shiftDs.Tables[6].Rows[0]["QuickfoodCost"];
                    summary.Rows[0]["DineinNum"] = shiftDs.Tables[6].Rows[0]["DineinNum"];
                    summary.Rows[0]["DineinCost"] = shiftDs.Tables[6].Rows[0]["DineinCost"];
                }

                //网络订单
                if (shiftDs.Tables[13].Rows.Count != 0)
                {
                    // Web order figures across all the day's shifts, with Incl and Excl built as
                    // in the shift report.
                    summary.Rows[0]["NumOnlineTakeaway"] = shiftDs.Tables[13].Rows[0]["NumOnlineTakeaway"];
                    summary.Rows[0]["InclCostTakeaway"] = shiftDs.Tables[13].Rows[0]["InclCostTakeaway"];
                    summary.Rows[0]["ExclCostTakeaway"] = shiftDs.Tables[13].Rows[0]["ExclCostTakeaway"];
                    summary.Rows[0]["NumOnlineDelivery"] = shiftDs.Tables[13].Rows[0]["NumOnlineDelivery"];
                    summary.Rows[0]["InclCostDelivery"] = shiftDs.Tables[13].Rows[0]["InclCostDelivery"];
                    summary.Rows[0]["ExclCostDelivery"] = shiftDs.Tables[13].Rows[0]["ExclCostDelivery"];
                    summary.Rows[0]["NumOnlineCollection"] = shiftDs.Tables[13].Rows[0]["NumOnlineCollection"];
                    summary.Rows[0]["InclCostCollection"] = shiftDs.Tables[13].Rows[0]["InclCostCollection"];
                    summary.Rows[0]["ExclCostCollection"] = shiftDs.Tables[13].Rows[0]["ExclCostCollection"];
                    summary.Rows[0]["NumOnlineQuickfood"] = shiftDs.Tables[13].Rows[0]["NumOnlineQuickfood"];
                    summary.Rows[0]["InclCostQuickfood"] = shiftDs.Tables[13].Rows[0]["InclCostQuickfood"];
                    summary.Rows[0]["ExclCostQuickfood"] = shiftDs.Tables[13].Rows[0]["ExclCostQuickfood"];
                    summary.Rows[0]["NumOnlineDineIn"] = shiftDs.Tables[13].Rows[0]["NumOnlineDineIn"];
                    summary.Rows[0]["InclCostDineIn"] = shiftDs.Tables[13].Rows[0]["InclCostDineIn"];
                    summary.Rows[0]["ExclCostDineIn"] = shiftDs.Tables[13].Rows[0]["ExclCostDineIn"];
                }

                // Table 13 has no GROUP BY, so row 0 exists, and its counts are 0 when the day has
                // no web orders.
                var numOnlineOrders = Convert.ToInt32(shiftDs.Tables[13].Rows[0]["NumOnlineTakeaway"]) + Convert.ToInt32(shiftDs.Tables[13].Rows[0]["NumOnlineDelivery"]) + Convert.ToInt32(shiftDs.Tables[13].Rows[0]["NumOnlineCollection"]) + Convert.ToInt32(shiftDs.Tables[13].Rows[0]["NumOnlineQuickfood"]) + Convert.ToInt32(shiftDs.Tables[13].Rows[0]["NumOnlineDineIn"]);
                // Null Incl sums count as 0, so a day with no web orders totals 0.
                var numInclCostOnlineOrders = Convert.ToDecimal(shiftDs.Tables[13].Rows[0]["InclCostTakeaway"].Equals(System.DBNull.Value) ? 0 : shiftDs.Tables[13].Rows[0]["InclCostTakeaway"]) + Convert.ToDecimal(shiftDs.Tables[13].Rows[0]["InclCostDelivery"].Equals(System.DBNull.Value) ? 0 : shiftDs.Tables[13].Rows[0]["InclCostDelivery"])
                + Convert.ToDecimal(shiftDs.Tables[13].Rows[0]["InclCostCollection"].Equals(System.DBNull.Value) ? 0 : shiftDs.Tables[13].Rows[0]["InclCostCollection"]) + Convert.ToDecimal(shiftDs.Tables[13].Rows[0]["InclCostQuickfood"].Equals(System.DBNull.Value) ? 0 : shiftDs.Tables[13].Rows[0]["InclCostQuickfood"])
                + Convert.ToDecimal(shiftDs.Tables[13].Rows[0]["InclCostDineIn"].Equals(System.DBNull.Value) ? 0 : shiftDs.Tables[13].Rows[0]["InclCostDineIn"]);

                // Hides the web order section for a day with none, as in the shift report.
                if (numOnlineOrders == 0)
                {
                    summary.Rows[0]["IsWebOrders"] = false;
                }
                else
                {
                    summary.Rows[0]["IsWebOrders"] = true;
                }

                //pay on site
                if (shiftDs.Tables[14].Rows.Count != 0)
                {
                    // The pay-on-site figures follow the shift report's arithmetic over all the
                    // day's shifts.
                    summary.Rows[0]["NumPaidCash"] = numOnlineOrders - Convert.ToInt32(shiftDs.Tables[14].Rows[0]["NumOnlinePayment"]);
                    summary.Rows[0]["InclCash"] = numInclCostOnlineOrders - (shiftDs.Tables[14].Rows[0]["OnlinePayment"].Equals(System.DBNull.Value) ? 0M : Convert.ToDecimal(shiftDs.Tables[14].Rows[0]["OnlinePayment"]));
                    // Example: Incl 400, 300 paid online and a service fee of 20, of which 15 was
                    // paid by PaidType 4, give 400 - 300 - 5 = 95.
                    summary.Rows[0]["ExclCash"] = numInclCostOnlineOrders - Convert.ToDecimal(shiftDs.Tables[14].Rows[0]["OnlinePayment"].Equals(System.DBNull.Value) ? 0d : shiftDs.Tables[14].Rows[0]["OnlinePayment"]) - (Convert.ToDecimal(shiftDs.Tables[10].Rows[0]["Cost"]) - Convert.ToDecimal(shiftDs.Tables[11].Rows[0]["Cost"]));

                    summary.Rows[0]["NumOnlinePayment"] = shiftDs.Tables[14].Rows[0]["NumOnlinePayment"];
                    summary.Rows[0]["InclOnlinePayment"] = shiftDs.Tables[14].Rows[0]["OnlinePayment"].Equals(System.DBNull.Value) ? 0d : shiftDs.Tables[14].Rows[0]["OnlinePayment"];
                    // Example: 300 paid online less 15 of service fee from table 11 gives 285.
                    summary.Rows[0]["ExclOnlinePayment"] = (shiftDs.Tables[14].Rows[0]["OnlinePayment"].Equals(System.DBNull.Value) ? 0d : Convert.ToDouble(shiftDs.Tables[14].Rows[0]["OnlinePayment"]) - Convert.ToDouble(shiftDs.Tables[11].Rows[0]["Cost"]));
                }

                //订单作废
                if (shiftDs.Tables[5].Rows.Count != 0)
                {
                    // Cancelled orders of all the day's shifts that have a Cost.
                    summary.Rows[0]["VoidsOrdersNum"] = shiftDs.Tables[5].Rows[0]["Num"];
                    summary.Rows[0]["VoidsOrdersCost"] = shiftDs.Tables[5].Rows[0]["Cost"];
                }
                //pay by online
                if (shiftDs.Tables[3].Rows.Count != 0)
                {
                    // Table 3 holds the day's non-cancelled delivery orders with their summed
                    // DeliveryCharge.
                    summary.Rows[0]["CustomerPaidNum"] = shiftDs.Tables[3].Rows[0]["Num"];
                    summary.Rows[0]["CustomerPaidCost"] = shiftDs.Tables[3].Rows[0]["Cost"];
                }
                //Coupon Discount
                if (shiftDs.Tables[8].Rows.Count != 0)
                {
                    // Coupon discounts of the day's non-cancelled orders.
                    summary.Rows[0]["CouponDiscountNum"] = shiftDs.Tables[8].Rows[0]["Num"];
                    summary.Rows[0]["CouponDiscountCost"] = shiftDs.Tables[8].Rows[0]["Cost"];
                }
                //配送费
                if (shiftDs.Tables[4].Rows.Count != 0)
                {
                    // GetShiftList always starts with -1, so the IN list is never empty even for a
                    // day with no shifts.
                    var deliveryCost = GetDeliveryByShop(GetShiftList(id));
                    // The day's shifts are read straight from Shift here, so shifts that the day
                    // list leaves out for lack of a Staff or POS match are still counted.
                    summary.Rows[0]["ShopPaidNum"] = Convert.ToInt32(deliveryCost[1]);
                    summary.Rows[0]["ShopPaidCost"] = deliveryCost[0];
                }
                //Show Delivery Paid to Shop
                if (shiftDs.Tables[4].Rows.Count != 0)
                {
                    // GetShiftList runs a second time for this call.
                    var deliveryCostIfpaidtoShop = GetDeliveryToShopPaid(GetShiftList(id));
                    summary.Rows[0]["ShopPaidDeliveryNum"] = Convert.ToInt32(deliveryCostIfpaidtoShop[1]);
                    summary.Rows[0]["ShopPaidDeliveryCost"] = deliveryCostIfpaidtoShop[0];
                }
                //Due
                if (shiftDs.Tables[2].Rows.Count != 0)
                {
                    // Table 2 is grouped by the day ID, aliased ShiftID in the SQL, so one row
                    // carries every unpaid order of the day. There is no row when nothing is due.
                    summary.Rows[0]["UnpaidNum"] = shiftDs.Tables[2].Rows[0]["Num"];
                    summary.Rows[0]["UnpaidCost"] = shiftDs.Tables[2].Rows[0]["Cost"];
                }
                //打折
                if (shiftDs.Tables[1].Rows.Count != 0)
                {
                    // Discounted item lines across all the day's shifts.
                    summary.Rows[0]["DiscountDishNum"] = shiftDs.Tables[1].Rows[0]["Num"];
                    summary.Rows[0]["DiscountDishCost"] = shiftDs.Tables[1].Rows[0]["Cost"];
                }
                if (shiftDs.Tables[9].Rows.Count != 0)
                {
                    // Order-level discounts across all the day's shifts.
                    summary.Rows[0]["DiscountOrderNum"] = shiftDs.Tables[9].Rows[0]["Num"];
                    summary.Rows[0]["DiscountOrderCost"] = shiftDs.Tables[9].Rows[0]["Cost"];
                }
                //取消菜式
                if (shiftDs.Tables[0].Rows.Count != 0)
                {
                    // Table 0 is grouped by Shift.BusinessID, so it has one row or none.
                    summary.Rows[0]["DeletedDishNum"] = shiftDs.Tables[0].Rows[0]["Num"];
                    summary.Rows[0]["DeletedDishCost"] = shiftDs.Tables[0].Rows[0]["Cost"];
                }
                //Service Fee
                if (shiftDs.Tables[10].Rows.Count != 0)
                {
                    // Day-wide service fees; the PaidType 4 part follows in table 11.
                    summary.Rows[0]["ServiceFeeNum"] = shiftDs.Tables[10].Rows[0]["Num"];
                    summary.Rows[0]["ServiceFeeCost"] = shiftDs.Tables[10].Rows[0]["Cost"];
                }
                //Online Paid Service Fee
                if (shiftDs.Tables[11].Rows.Count != 0)
                {
                    summary.Rows[0]["OnlinePaidServiceFeeNum"] = shiftDs.Tables[11].Rows[0]["Num"];
                    summary.Rows[0]["OnlinePaidServiceFeeCost"] = shiftDs.Tables[11].Rows[0]["Cost"];
                }
                //Payment Fee
                if (shiftDs.Tables[15].Rows.Count != 0)
                {
                    // Day-wide payment fees; table 16 holds the part paid by PaidType 4 or 2.
                    summary.Rows[0]["PaymentFeeNum"] = shiftDs.Tables[15].Rows[0]["Num"];
                    summary.Rows[0]["PaymentFeeCost"] = shiftDs.Tables[15].Rows[0]["Cost"];
                }
                //Online Paid Payment Fee
                if (shiftDs.Tables[16].Rows.Count != 0)
                {
                    summary.Rows[0]["OnlinePaidPaymentFeeNum"] = shiftDs.Tables[16].Rows[0]["Num"];
                    summary.Rows[0]["OnlinePaidPaymentFeeCost"] = shiftDs.Tables[16].Rows[0]["Cost"];
                }
                //Deposit
                if (shiftDs.Tables[17].Rows.Count != 0)
                {
                    // Deposits are summed across config rows for the whole day, as in the shift
                    // report.
                    var depositNum = 0;
                    decimal depositAmount = 0;
                    foreach (DataRow dr in shiftDs.Tables[17].Rows)
                    {
                        depositNum += Common.Common.ToInt32(dr["Num"]);
                        depositAmount += Common.Common.ToDecimal(dr["Cost"]);
                    }
                    summary.Rows[0]["DepositNum"] = depositNum;
                    summary.Rows[0]["DepositCost"] = depositAmount;
                }

                summary.Rows[0]["ShopName"] = GetShopName();

                // Same five tables in the same order as GetShiftReport, so callers read either
                // result the same way.
                return new DataSet()
                {
                    Tables =
                    {
                        summary,
                        shiftDs.Tables[7].Copy(),
                        points,
                        shiftDs.Tables[17].Copy(),
                        shiftDs.Tables[12].Copy()
                    }
                };
            }
        }

        /// <summary>
        /// Both delivery helpers use this to normalise the comma-separated ID list before it is
        /// placed into an IN clause.
        /// </summary>
        private static string ToIdList(string ids)
        {
            // Every element must parse as an integer, or a FormatException is thrown. This applies
            // to an empty string too. Surrounding spaces are allowed and dropped, e.g. "-1, 4"
            // becomes "-1,4".
            return string.Join(",", ids.Split(',').Select(s => int.Parse(s, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Lists a day's shift IDs as text for the delivery helpers. It reads Shift directly, not
        /// through the report's joins.
        /// </summary>
        private static string GetShiftList(int id)
        {
            // id is an int, so the text added to the SQL is a plain number.
            using (var dt = Common.Common.SqlQuery("SELECT ID FROM Shift WHERE BusinessId=" + id))
            {
                // Example: a day with shifts 4 and 5 gives "-1,4,5".
                var sb = new StringBuilder("-1");
                foreach (DataRow dr in dt.Rows)
                {
                    // Each ID is appended after a comma, with the leading -1 kept as the first
                    // element.
                    sb.Append("," + dr["ID"]);
                }
                return sb.ToString();
            }

        }

        /// <summary>
        /// Lists ended trading days that have no DataSync row with TableName 'Business'.
        /// DATEADD(day,0,GETDATE()) is the current time, so a day ended a moment ago already
        /// qualifies. Days with a null EndTime fail the comparison and are left out.
        /// </summary>
        public static DataTable GetBusiness()
        {
            // Trading days that have ended and have no 'Business' entry in DataSync.
            return Common.Common.SqlQuery("SELECT ID FROM Business WHERE EndTime<DATEADD(day,0,GETDATE()) AND ID NOT IN (SELECT DataID FROM DataSync WHERE TableName='Business')");
        }

        /// <summary>
        /// Gives one row of service totals for a shift (type 1) or a trading day.
        /// </summary>
        public static DataTable GetServiceCharge(int id, int type)
        {
            // Type 1 means a shift; any other value is taken as a trading day ID.
            if (type == 1)
                return GetShiftService(id);
            else
                return GetBusinessService(id);
        }

        /// <summary>
        /// 获取服务费
        /// </summary>
        /// <param name="id">营业Id</param>
        /// <returns></returns>
        public static DataTable GetBusinessService(int id)
        {
            // Only non-cancelled order type 5 orders count. ServiceNum counts transactions with a
            // non-zero Amount, ServiceQty sums CustomerNum, and ServiceCharge sums DeliveryCharge.
            // The null checks make it one row of zeros when nothing matches.
            return Common.Common.SqlQuery(string.Format(@" SELECT case when sum(OrderData.TransactionNum) is null then 0 else sum(OrderData.TransactionNum) end as ServiceNum,case when sum(OrderData.CustomerNum) is null then 0 else sum(OrderData.CustomerNum) end as ServiceQty,case when sum(OrderData.DeliveryCharge) is null then 0 else sum(OrderData.DeliveryCharge) end as ServiceCharge FROM (select (select count(id) as Num from OrderTransaction where OrderID=Orders.ID and OrderTransaction.Amount <> 0) as TransactionNum,Orders.CustomerNum,Orders.DeliveryCharge,Orders.ShiftID from orders inner join Shift on orders.ShiftID=Shift.ID where Orders.OrderTypeID=5 AND Orders.IsCanceled='false' and (Shift.BusinessID = {0})) as OrderData ", id));
        }
        /// <summary>
        /// Same query as GetBusinessService, limited to one Shift.ID, and a shift with no matching
        /// orders gives one row of zeros. Example: two type 5 orders with CustomerNum 4 and 2,
        /// DeliveryCharge 3 and 1.50, and one non-zero transaction each give ServiceNum 2,
        /// ServiceQty 6 and ServiceCharge 4.50.
        /// </summary>
        public static DataTable GetShiftService(int id)
        {
            return Common.Common.SqlQuery(string.Format(@" SELECT case when sum(OrderData.TransactionNum) is null then 0 else sum(OrderData.TransactionNum) end as ServiceNum,case when sum(OrderData.CustomerNum) is null then 0 else sum(OrderData.CustomerNum) end as ServiceQty,case when sum(OrderData.DeliveryCharge) is null then 0 else sum(OrderData.DeliveryCharge) end as ServiceCharge FROM (select (select count(id) as Num from OrderTransaction where OrderID=Orders.ID and OrderTransaction.Amount <> 0) as TransactionNum,Orders.CustomerNum,Orders.DeliveryCharge,Orders.ShiftID from orders inner join Shift on orders.ShiftID=Shift.ID where Orders.OrderTypeID=5 AND Orders.IsCanceled='false' and (Shift.ID = {0})) as OrderData ", id));
        }

        /// <summary>
        /// 删除当班同步数据
        /// </summary>
        public static void DeleteShiftOrder(int businessId)
        {
            // The whole day is cleared in one batch, always children before the rows they point
            // to: coupon retry rows, then OrderDetail's topping, comment and bundle rows, then
            // OrderDetail, then the order-level tables (web orders, trace, table status, kitchen,
            // driver, VAT, transactions), then Orders, then the unsynced shifts and finally the
            // Business row.
            Common.Common.Sqlexec(string.Format(@"--查询出需要删除的订单，和网络订单号
SELECT Orders.ID,Orders.WebOrderID,ShiftID into #Orders  
FROM Orders inner join (
select Shift.ID 
 from Shift left join DataSync on Shift.id=DataSync.DataID 
 and DataSync.TableName='Shift'
 where Shift.BusinessID={0} and
  DataSync.DataID is  null ) as Shift
  on Orders.ShiftID=Shift.id 
  left join DataSync 
  on Orders.id=DataSync.DataID 
 and DataSync.TableName='Orders'
 or Orders.ShiftID IS NULL 
 AND Orders.IsCanceled=1 
 AND Orders.IsWebOrder=1
 and DataSync.DataID is null

 --删除代币券的重试记录
 delete from CouponIssueByPOS where ShiftID in (select ShiftID from #Orders);
 delete from CouponUseByPOS where ShiftID in (select ShiftID from #Orders);

 --删除OrderDetail子表附属表数据
		--删除OrderDetail子表下的OrderDetailToppingDetail
		  DELETE OrderDetailToppingDetail FROM OrderDetailToppingDetail inner join (SELECT OrderDetail.ID FROM OrderDetail inner join  #Orders on OrderDetail.OrderId=#Orders.ID)
		 as OrderDetail on OrderDetailToppingDetail.OrderDetailID= OrderDetail.id 
		 --删除OrderDetail子表下的OrderDetailComment
		 DELETE  OrderDetailComment FROM OrderDetailComment inner join (SELECT OrderDetail.ID FROM OrderDetail inner join  #Orders on OrderDetail.OrderId=#Orders.ID)
		 as OrderDetail on OrderDetailComment.OrderDetailID= OrderDetail.id 
		  --删除OrderDetail子表下的OrderDetailBundle
		 DELETE  OrderDetailBundle FROM OrderDetailBundle inner join (SELECT OrderDetail.ID FROM OrderDetail inner join  #Orders on OrderDetail.OrderId=#Orders.ID)
		 as OrderDetail on OrderDetailBundle.OrderDetailID= OrderDetail.id 
 --插入备份
  INSERT INTO TempDataSync(TableName,DataID) 
 SELECT 'OrderDetail',OrderDetail.ID FROM OrderDetail inner join  #Orders on OrderDetail.OrderId=#Orders.ID
 --删除OrderDetail子表
DELETE OrderDetail FROM OrderDetail inner join  #Orders on OrderDetail.OrderId=#Orders.ID


  --删除上传同步表
  DELETE DataSync FROM DataSync inner join TempDataSync on DataSync.TableName=TempDataSync.TableName
  and DataSync.DataID =TempDataSync.DataID


--删除Orders主表附属表数据
		--删除Orders主表下的WebOrders
		 DELETE WebOrders FROM WebOrders inner join  #Orders on WebOrders.WebOrderID=#Orders.WebOrderID 
		--删除Orders主表下的Trace
		 DELETE  Trace from Trace inner join  #Orders on Trace.OrderId=#Orders.ID 
		--删除Orders主表下的TableOrderStatu
		 DELETE  TableOrderStatu from TableOrderStatu inner join  #Orders on TableOrderStatu.OrderId=#Orders.ID 
		 --删除Orders主表下的KitchenOrderDetail
		  DELETE  KitchenOrderDetail from KitchenOrderDetail inner join  #Orders on KitchenOrderDetail.OrderId=#Orders.ID
		  --删除Orders主表下的KitchenOrder
		 DELETE  KitchenOrder from KitchenOrder inner join  #Orders on KitchenOrder.OrderId=#Orders.ID 
		  --删除Orders主表下的DriverSendOrder
		DELETE  DriverSendOrder from DriverSendOrder inner join  #Orders on DriverSendOrder.OrderId=#Orders.ID 
		 --删除Orders主表下的OrderVat
		DELETE OrderVat from  OrderVat inner join  #Orders on OrderVat.OrderId=#Orders.ID 

		--插入Orders主表下的OrderTransaction 备份
		INSERT INTO TempDataSync(TableName,DataID) 
		select 'OrderTransaction',OrderTransaction.ID 
		from OrderTransaction inner join  #Orders 
		on OrderTransaction.OrderId=#Orders.ID 
		--删除Orders主表下的OrderTransaction
		DELETE  OrderTransaction FROM OrderTransaction inner join  #Orders 
		on OrderTransaction.OrderId=#Orders.ID 

  --删除上传同步表
  DELETE DataSync FROM DataSync inner join TempDataSync on DataSync.TableName=TempDataSync.TableName
  and DataSync.DataID =TempDataSync.DataID

--插入到零时删除表做备份
 INSERT INTO TempDataSync(TableName,DataID) 
 select 'Orders',id from #Orders
 --删除Orders主表
 DELETE Orders FROM Orders inner join  #Orders 
on Orders.ID=#Orders.ID 


  --删除上传同步表
  DELETE DataSync FROM DataSync inner join TempDataSync on DataSync.TableName=TempDataSync.TableName
  and DataSync.DataID =TempDataSync.DataID

--删除Shift表
DELETE Shift  FROM Shift inner join (select Shift.ID 
 from Shift left join DataSync on Shift.id=DataSync.DataID 
 and DataSync.TableName='Shift'
 where Shift.BusinessID={0} and
  DataSync.DataID is  null) as shi
	on Shift.id=shi.id


--删除Business表
 DELETE FROM Business WHERE ID={0}

--删除TempOrders表
delete from TempOrderDetail
delete from TempOrders

--删除LogDetails
delete from LogDetails where id not in (select DataID from DataSync where TableName='LogDetails')

  --删除上传同步表
  DELETE DataSync FROM DataSync inner join TempDataSync on DataSync.TableName=TempDataSync.TableName
  and DataSync.DataID =TempDataSync.DataID
  --清空临时表
  TRUNCATE TABLE TempDataSync", businessId));
        }

        /// <summary>
        /// 清理DataSync表
        /// </summary>
        private static void DeleteDataSync()
        {
            //先查询出临时备份记录，然后逐条删除对应的同步记录
            var sqlList = new List<SqlStruct>();
            // Each TempDataSync row gives two deletes, one on DataSync and one on TempDataSync,
            // both passed to SqlExectran together. An empty table passes an empty list.
            using (DataTable dt = Common.Common.SqlQuery("SELECT ID,TableName,DataID FROM TempDataSync"))
            {
                // A null or empty table leaves sqlList empty.
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (var i = 0; i < dt.Rows.Count; i++)
                    {
                        // TableName is quoted and DataID placed bare into the statement. For
                        // example, Orders and 12 give DELETE FROM DataSync WHERE
                        // TableName='Orders' AND DataID=12.
                        sqlList.Add(new SqlStruct()
                        {
                            SqlText = string.Format("DELETE FROM DataSync WHERE TableName='{0}' AND DataID={1}", dt.Rows[i]["TableName"], dt.Rows[i]["DataID"])
                        });
                        // Deletes the matching TempDataSync row by the same pair, not by the ID
                        // column the query read.
                        sqlList.Add(new SqlStruct()
                        {
                            SqlText = string.Format("DELETE FROM TempDataSync WHERE TableName='{0}' AND DataID={1}", dt.Rows[i]["TableName"], dt.Rows[i]["DataID"])
                        });
                    }
                }
            }
            // Every statement is handed over in one call, and SqlExectran is called even when the
            // list is empty.
            Common.Common.SqlExectran(sqlList, 1);
        }

        /// <summary>
        /// 清楚数据库日志
        /// </summary>
        public static void ClearDataLog()
        {
            // The database name is the second ';'-separated part of the connection string with
            // "database=" removed, e.g. "server=.;database=Pos" gives "Pos". Other key order or
            // casing gives a wrong name.
            var conn = Common.Common.GetStrConn.Split(new[] { (';') })[1];
            var databaseName = conn.Replace("database=", "");
            // An exception from the lookup or the shrink is caught and ignored, so the method
            // returns quietly either way.
            try
            {
                // The name is wrapped in brackets for sp_helpdb, so a name with spaces still forms
                // one argument.
                using (var ds = Common.Common.SqlQueryDs(string.Format("sp_helpdb [{0}]", databaseName)))
                {
                    // A null DataSet, or any count other than exactly two result sets, skips the
                    // shrink.
                    if (ds != null && ds.Tables.Count == 2)
                    {
                        // sp_helpdb returns two result sets, the second listing the files. Row 1
                        // of the second set is taken as the log file.
                        var logName = ds.Tables[1].Rows[1]["name"].ToString();

                        // The database is switched to SIMPLE recovery to shrink the log and files,
                        // then back to FULL. Log backups taken afterwards need a new full backup
                        // to start a chain.
                        Common.Common.SqlQuery(String.Format(
                            @"USE [master]  
  ALTER DATABASE [{0}] SET RECOVERY SIMPLE WITH NO_WAIT     
   ALTER DATABASE [{0}] SET RECOVERY SIMPLE     
   USE [{0}]     
   DBCC SHRINKFILE (N'{1}' , 0,TRUNCATEONLY)    
   DBCC SHRINKDATABASE ([{0}])     
   USE [master]     
   ALTER DATABASE [{0}] SET RECOVERY FULL WITH NO_WAIT     
   ALTER DATABASE [{0}] SET RECOVERY FULL   
   ", databaseName, logName));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Chooses the cash report for a shift or a trading day; both return one summary table.
        /// </summary>
        public static DataSet GetCashReport(int id, int type)
        {
            // Type 1 means a shift; any other value is taken as a trading day ID.
            if (type == 1)
            {
                // The shift ID is formatted and then parsed back inside the string overload, as in
                // GetReport.
                return GetShiftCashReport(id.ToString());
            }
            else
            {
                // Day IDs go straight through as int.
                return GetBusinessCashReport(id);
            }
        }

        /// <summary>
        /// Builds the one-row cash summary for a shift: cash taken, opening balance, unpaid and
        /// delivery figures, and the shop name. CashCost adds net cash transactions to top-ups
        /// whose PaidType is 1 or null; for example, net cash 200 and cash top-ups 30 give 230. The
        /// summary query inner-joins Business, so the shift must belong to an existing day, and the
        /// code reads summary.Rows[0].
        /// </summary>
        public static DataSet GetShiftCashReport(string shiftid)
        {
            int shiftNo;
            // Same parsing as GetShiftReport, so only the canonical integer text reaches the SQL.
            if (!int.TryParse(shiftid, NumberStyles.Integer, CultureInfo.InvariantCulture, out shiftNo))
            {
                return null;
            }
            shiftid = shiftNo.ToString(CultureInfo.InvariantCulture);
            #region 获取当班说需要的数据
            //获取现金总额
            var summary = Common.Common.SqlQuery(string.Format(@"SELECT '' AS ShopName, Shift.ID, Shift.StartTime, Shift.EndTime, Staff.Name AS SStaff, staff1.Name AS EStaff, (SUM(CASE WHEN OrderTransaction.PaidType = 1 THEN (OrderTransaction.Amount - OrderTransaction.Change) ELSE 0 END) + (SELECT CASE WHEN SUM(value) IS NULL THEN 0 ELSE SUM(value) END AS Cost FROM RechargeTopup inner join Shift on RechargeTopup.ShiftID=Shift.ID WHERE (Shift.ID = {0}) and (PaidType is null or PaidType=1))) AS CashCost, 0.0 AS UnpaidCost, 0.0 AS CustomerPaidCost, 0.0 AS ShopPaidCost, 0.0 AS ShopPaidDeliveryCost, 0.0 as DeliveryOnlinePaidCost, (case when Shift.OpeningBalance is null then 0.0 else Shift.OpeningBalance end) as OpeningBalance FROM Business INNER JOIN Shift ON Business.ID = Shift.BusinessID LEFT OUTER JOIN Staff ON Shift.StaffId = Staff.ID LEFT OUTER JOIN Staff AS staff1 ON Shift.EndStaffID = staff1.ID LEFT OUTER JOIN Orders ON Orders.ShiftID = Shift.ID AND Orders.IsCanceled = 'false' LEFT OUTER JOIN OrderTransaction ON Orders.ID = OrderTransaction.OrderID AND (OrderTransaction.Amount <> 0 OR OrderTransaction.Change <> 0) WHERE (Shift.ID = {0}) GROUP BY Shift.ID, Shift.StartTime, Shift.EndTime, Shift.OpeningBalance, Staff.Name, staff1.Name", shiftid));
            #endregion
            // A null summary gives null, and the batch is not run.
            if (summary == null)
            {
                return null;
            }

            #region 获取当班所需的其他数据
            // Read by position: 0 unpaid orders (no row when none), 1 delivery charges, 2 charges
            // on TypeString '1' delivery orders that have a PaidType 4 transaction with Amount >
            // 0, 3 shop delivery settings. Table 3 always has one row.
            using (var shiftDs = Common.Common.SqlQueryDs(string.Format(@"
SELECT SUM(Cost - PayCount) AS Cost, COUNT(ID) AS Num FROM (SELECT ID, Cost+(CASE WHEN Orders.OrderTypeID=5 THEN Orders.DeliveryCharge ELSE 0 END)+(CASE WHEN Orders.ServiceFee is null THEN 0 ELSE Orders.ServiceFee END)+(CASE WHEN Orders.PaymentFee is null THEN 0 ELSE Orders.PaymentFee END)+(CASE WHEN Orders.DepositPrice is null THEN 0 ELSE Orders.DepositPrice END) AS Cost, ShiftID, CASE WHEN (SELECT SUM(Amount - Change) FROM OrderTransaction WHERE (OrderID = Orders.ID)) IS NULL THEN 0 ELSE (SELECT SUM(Amount - Change) FROM OrderTransaction WHERE (OrderID = Orders.ID)) END AS PayCount FROM Orders WHERE (Cost IS NOT NULL) AND (IsCanceled = 0) and shiftid={0} ) AS Tb1 WHERE (PayCount < Cost) GROUP BY ShiftID;

SELECT Count(ID) AS Num, SUM(DeliveryCharge) AS Cost FROM Orders WHERE (OrderTypeID = 2) AND (IsCanceled = 'false') AND (ShiftID = {0});

SELECT Count(ID) AS Num, SUM(DeliveryCharge) AS Cost FROM Orders WHERE (OrderTypeID = 2) AND (IsCanceled = 'false') AND (ShiftID = {0}) AND (TypeString = '1') AND ((select count(id) from OrderTransaction where OrderID=Orders.ID and PaidType=4 and Amount>0) >0)

DEClARE @IsPaidWhenCancel int;
DECLARE @PayPerOrder money;
SELECT @IsPaidWhenCancel = IntFlag FROM GlobalConfig WHERE ID = 51 SELECT @PayPerOrder = CAST(FloatFlag AS MONEY) FROM GlobalConfig WHERE ID = 19 IF @PayPerOrder IS Null SET @PayPerOrder = 0 IF @IsPaidWhenCancel = 1 SELECT Count(ID) AS Num, SUM(CASE WHEN (TypeString = '1') AND (IsCanceled = 'false')THEN DeliveryCharge ELSE @PayPerOrder END) AS Cost FROM Orders WHERE (ShiftID ={0}) AND (OrderTypeID = 2) AND (IsShipment = 1) ElSE SELECT COUNT(ID) AS Num, SUM(CASE WHEN (TypeString = '1') THEN DeliveryCharge ELSE @PayPerOrder END) AS Cost FROM Orders WHERE (ShiftID = {0}) AND (OrderTypeID = 2) AND (IsShipMent = 1) AND (IsCanceled = 'false');
", shiftid)))
            #endregion
            {
                // Table 0 is grouped by ShiftID, so there is no row when nothing is due and
                // UnpaidCost stays 0.0.
                if (shiftDs.Tables[0].Rows.Count != 0)
                {
                    summary.Rows[0]["UnpaidCost"] = shiftDs.Tables[0].Rows[0]["Cost"];
                }

                if (shiftDs.Tables[1].Rows.Count != 0)
                {
                    // Table 1, the DeliveryCharge of every non-cancelled delivery order, is stored
                    // as CustomerPaidCost. It is DBNull when there are no such orders.
                    summary.Rows[0]["CustomerPaidCost"] = shiftDs.Tables[1].Rows[0]["Cost"];
                }
                if (shiftDs.Tables[2].Rows.Count != 0)
                {
                    // Table 2 is the part of those charges on TypeString '1' orders that have at
                    // least one PaidType 4 transaction above 0. Example: three such orders at 2.00
                    // each give 6.00.
                    summary.Rows[0]["DeliveryOnlinePaidCost"] = shiftDs.Tables[2].Rows[0]["Cost"];
                }

                if (shiftDs.Tables[3].Rows.Count != 0)
                {
                    // Only the amount is used, because the cash summary has no column for the
                    // count in element 1.
                    var deliveryCost = GetDeliveryByShop(shiftid);
                    summary.Rows[0]["ShopPaidCost"] = deliveryCost[0];
                }

                if (shiftDs.Tables[3].Rows.Count != 0)
                {
                    // Only the amount is taken here as well.
                    var deliveryCostIfpaidtoShop = GetDeliveryToShopPaid(shiftid);
                    summary.Rows[0]["ShopPaidDeliveryCost"] = deliveryCostIfpaidtoShop[0];
                }

                summary.Rows[0]["ShopName"] = GetShopName();
                // The cash report has one table, unlike the five of the Z-reading.
                return new DataSet() { Tables = { summary } };
            }
        }

        /// <summary>
        /// Builds the cash summary for a trading day. Cash is every cash transaction of the day's
        /// non-cancelled orders plus the cash top-ups. OpeningBalance is summed over all the day's
        /// shifts, with a null balance taken as 0. SStaff is the start staff of the
        /// earliest-started shift and EStaff the end staff of the latest-ended one. Example: two
        /// shifts with opening balances 50 and 30 and cash of 420 and 180 give OpeningBalance 80
        /// and CashCost 600.
        /// </summary>
        public static DataSet GetBusinessCashReport(int id)
        {
            //店名、营业时间、班次开始员工、班次完结员工、现金总额
            var summary = Common.Common.SqlQuery(string.Format(@"SELECT '' AS ShopName, Business.ID, Business.StartTime, Business.EndTime, (SELECT TOP 1 Staff.Name FROM Shift INNER JOIN Staff ON Shift.StaffId = Staff.ID WHERE Shift.BusinessID = Business.ID ORDER BY Shift.StartTime) AS SStaff, (SELECT TOP 1 Staff.Name FROM Shift INNER JOIN Staff ON Shift.EndStaffID = Staff.ID WHERE Shift.BusinessID = Business.ID ORDER BY Shift.EndTime DESC) AS EStaff, (SUM(CASE WHEN OrderTransaction.PaidType = 1 THEN (OrderTransaction.Amount - OrderTransaction.Change) ELSE 0 END) + (SELECT CASE WHEN SUM(value) IS NULL THEN 0 ELSE SUM(value) END AS Cost FROM RechargeTopup inner join Shift on RechargeTopup.ShiftID=Shift.ID WHERE (Shift.BusinessID = {0}) and (PaidType is null or PaidType=1))) AS CashCost, 0.0 AS UnpaidCost, 0.0 AS CustomerPaidCost, 0.0 AS ShopPaidCost, 0.0 AS ShopPaidDeliveryCost, 0.0 as DeliveryOnlinePaidCost, (SELECT sum(case when Shift.OpeningBalance is null then 0.0 else Shift.OpeningBalance end) FROM Shift where BusinessId = {0}) as OpeningBalance FROM Business INNER JOIN Shift ON Business.ID = Shift.BusinessID LEFT OUTER JOIN Orders ON Orders.ShiftID = Shift.ID AND Orders.IsCanceled = 'false' LEFT OUTER JOIN OrderTransaction ON Orders.ID = OrderTransaction.OrderID AND (OrderTransaction.Amount <> 0 OR OrderTransaction.Change <> 0) WHERE (Business.ID = {0}) GROUP BY Business.ID, Business.StartTime, Business.EndTime", id));
            // The query inner-joins Shift, so a day without shifts yields no rows rather than
            // null, and row 0 is needed below.
            if (summary == null)
            {
                return null;
            }

            // Table 0 is grouped per trading day, so UnpaidCost covers the unpaid orders of every
            // shift.
            using (var ds = Common.Common.SqlQueryDs(string.Format(@"
SELECT SUM(Cost - PayCount) AS Cost, COUNT(ID) AS Num FROM (SELECT Orders.ID, Cost+(CASE WHEN Orders.OrderTypeID=5 THEN Orders.DeliveryCharge ELSE 0 END)+(CASE WHEN Orders.ServiceFee is null THEN 0 ELSE Orders.ServiceFee END)+(CASE WHEN Orders.PaymentFee is null THEN 0 ELSE Orders.PaymentFee END)+(CASE WHEN Orders.DepositPrice is null THEN 0 ELSE Orders.DepositPrice END) AS Cost, Shift.BusinessId AS ShiftID, CASE WHEN (SELECT SUM(Amount - Change) FROM OrderTransaction WHERE (OrderID = Orders.ID)) IS NULL THEN 0 ELSE (SELECT SUM(Amount - Change) FROM OrderTransaction WHERE (OrderID = Orders.ID)) END AS PayCount FROM Orders INNER JOIN Shift ON Orders.ShiftID=Shift.ID WHERE (Cost IS NOT NULL) AND (IsCanceled = 0) and Shift.BusinessID={0}) AS Tb1 WHERE (PayCount < Cost) GROUP BY ShiftID;

SELECT Count(Orders.ID) AS Num, SUM(DeliveryCharge) AS Cost FROM Orders INNER JOIN Shift ON Orders.ShiftID=Shift.ID WHERE (OrderTypeID = 2) AND (IsCanceled = 'false') AND (Shift.BusinessID={0});

SELECT Count(Orders.ID) AS Num, SUM(DeliveryCharge) AS Cost FROM Orders INNER JOIN Shift ON Orders.ShiftID=Shift.ID WHERE (OrderTypeID = 2) AND (IsCanceled = 'false') AND (Shift.BusinessID={0}) AND (TypeString = '1') AND ((select count(id) from OrderTransaction where OrderID=Orders.ID and PaidType=4 and Amount>0) >0)

DEClARE @IsPaidWhenCancel int;
DECLARE @PayPerOrder money;
SELECT @IsPaidWhenCancel=IntFlag FROM GlobalConfig WHERE ID=51 SELECT @PayPerOrder=CAST(FloatFlag AS MONEY) FROM GlobalConfig WHERE ID=19 IF @PayPerOrder IS Null SET @PayPerOrder=0 IF @IsPaidWhenCancel=1 SELECT Count(Orders.ID) AS Num, SUM(CASE WHEN (TypeString='1') AND (IsCanceled='false')THEN DeliveryCharge ELSE @PayPerOrder END) AS Cost FROM Orders INNER JOIN Shift ON Orders.ShiftID=Shift.ID WHERE (Shift.BusinessID={0}) AND (OrderTypeID=2) AND (IsShipment=1) ElSE SELECT COUNT(Orders.ID) AS Num, SUM(CASE WHEN (TypeString='1') THEN DeliveryCharge ELSE @PayPerOrder END) AS Cost FROM Orders INNER JOIN Shift ON Orders.ShiftID=Shift.ID WHERE (Shift.BusinessID={0}) AND (OrderTypeID=2) AND (IsShipMent=1) AND (IsCanceled='false');
", id)))
            {
                if (ds.Tables[0].Rows.Count != 0)
                {
                    summary.Rows[0]["UnpaidCost"] = ds.Tables[0].Rows[0]["Cost"];
                }
                if (ds.Tables[1].Rows.Count != 0)
                {
                    // Day-wide delivery charges of non-cancelled type 2 orders.
                    summary.Rows[0]["CustomerPaidCost"] = ds.Tables[1].Rows[0]["Cost"];
                }
                if (ds.Tables[2].Rows.Count != 0)
                {
                    // Day-wide charges on TypeString '1' delivery orders that have a positive
                    // PaidType 4 transaction.
                    summary.Rows[0]["DeliveryOnlinePaidCost"] = ds.Tables[2].Rows[0]["Cost"];
                }

                if (ds.Tables[3].Rows.Count != 0)
                {
                    // Table 3 has one row, so the shop delivery amount is always taken from
                    // GetDeliveryByShop over the day's shifts.
                    var deliveryCost = GetDeliveryByShop(GetShiftList(id));
                    summary.Rows[0]["ShopPaidCost"] = deliveryCost[0];
                }

                if (ds.Tables[3].Rows.Count != 0)
                {
                    // GetShiftList runs again for the second helper.
                    var deliveryCostIfpaidtoShop = GetDeliveryToShopPaid(GetShiftList(id));
                    summary.Rows[0]["ShopPaidDeliveryCost"] = deliveryCostIfpaidtoShop[0];
                }

                summary.Rows[0]["ShopName"] = GetShopName();
                return new DataSet() { Tables = { summary } };
            }
        }

        /// <summary>
        /// 获取当前班次是否已设定备用金
        /// </summary>
        /// <returns>True of False</returns>
        public static bool IsSetOpeningBalance(int shiftId)
        {
            // Returns true only when SetBalanceTime is set; a skipped shift stays false.
            return Common.Common.ToInt32(Common.Common.SqlGetId("select case when SetBalanceTime is null then 0 else 1 end from Shift where id=@shiftId",new[] { new SqlParameter("@shiftId", shiftId) }, false)) == 1;
        }

        /// <summary>
        /// 设定备用金
        /// </summary>
        /// <returns>True of False</returns>
        public static bool SetOpeingBalance(int shiftId,decimal balance)
        {
            // Sets the balance and its time together, which makes IsSetOpeningBalance true and
            // removes the shift from GetShiftData.
            return Common.Common.Sqlexec("update Shift set OpeningBalance=@balance,SetBalanceTime=GETDATE() where id=@shiftId", new[] { new SqlParameter("@shiftId", shiftId), new SqlParameter("@balance", balance) });
        }

        /// <summary>
        /// 跳过设置备用金
        /// </summary>
        /// <returns>True of False</returns>
        public static bool SkipOpeingBalance(int shiftId)
        {
            // Skipping sets only SetSkipTime and leaves SetBalanceTime null, so
            // IsSetOpeningBalance stays false and GetShiftData still lists the shift.
            return Common.Common.Sqlexec("update Shift set SetSkipTime=GETDATE() where id=@shiftId", new[] { new SqlParameter("@shiftId", shiftId) });
        }

        /// <summary>
        /// 获取班次信息
        /// </summary>
        /// <param name="businessId"></param>
        /// <returns></returns>
        public static DataTable GetShiftData(int businessId)
        {
            // Lists every shift of the day whose opening balance was never set, including shifts
            // where it was skipped.
            return Common.Common.SqlQuery("select * from Shift where SetBalanceTime is null and BusinessId="+businessId);
        }
    }
}
