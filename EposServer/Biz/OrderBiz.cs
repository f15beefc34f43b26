/*
 * Renders a stored order as an HTML fragment and carries out the database steps that cancel a web
 * order. BuildOrderInfo2 runs one batch that returns eight result sets. It walks the dish lines
 * and passes their comments, pizza toppings, combo contents and side dishes to the private render
 * helpers, then appends a charge list. That list's sub-total and total come from the order's
 * single totals row. CancelWebOrder reads a temp order and turns it into a real order through
 * PayOrders and InsertOrderTransaction when it has none. It then adjusts the customer counters,
 * undoes the coupon, which rebuilds OrderVat, marks the order cancelled and relinks its Trace
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EposServer.Common;
using System.Data.SqlClient;
using System.Data;
using System.Net;

namespace EposServer.Biz
{
   /// <summary>
   /// All members are static. No method writes a field, so the only shared data are the HTML
   /// template constants and the NewPartName label table, which are read and never changed.
   /// </summary>
   internal static class OrderBiz
    {
        /// <summary>
        /// Opens a four-column table for quantity, description, unit price and amount, with a 2px
        /// rule row inside the header, and leaves tbody open. InfoButtom closes tbody and the
        /// table, so the two must be emitted as a pair around the body rows.
        /// </summary>
        private const string InfoTop = "<table     style=' border-collapse: collapse;" +
                                       "width:100%;color:gray;text-align: left;' > " +
                                       "<thead><tr><th style='width: 70px; text-align:left;'>Quantity " +
                                       "</th><th style='width: 530px ;padding-left:20px;text-align:left;'>Description" +
                                       "</th><th style='width: 80px; padding-right:10px;text-align:right;'>Unit Price" +
                                       "</th> <th style='width: 80px; text-align: right;'> Amount " +
                                       "</th>    </tr>           " +
                                       "<tr style='height:2px;line-height:2px;'><td colspan='4' style='padding-left: 0px; padding-right: 0px;'>" +
                                       "<div style='width:100%;height:2px;border-bottom:2px solid #a4a4a4;'></div></td></tr>" +
                                       " </thead>   <tbody>";

        private const string InfoButtom = "</tbody></table>";

        /// <summary>
        /// Wrapper used by the ICollection overload of AddCommentDiv. $Comment$ receives the
        /// already encoded '&gt;&gt;name' lines, and each of them ends in a &lt;br /&gt;.
        /// </summary>
        private const string InfoComment = "<div style='font-weight:500;font-size:12px; margin-left:20px;'>$Comment$</div>";

        private const string InfoSpecialInstruction = "<div style='font-weight:500;font-size:12px;font-style:italic'>Note:   $SpecialInstruction$</div>";

        private const string InfoHr = "<div style='margin:5px 0 5px 5px;text-align: left; width:160px;height:2px; background:#e4e4e4;'></div>";

        /// <summary>
        /// Starts a body row and its first, centred quantity cell holding $Number$. The row stays
        /// open until InfoPriceAndCost appends the two money cells and the closing &lt;/tr&gt;.
        /// </summary>
        private const string InfoNum = "<tr style='font-size:14px;font-weight:700;min-height:40px;_height:40px;'>" +
                                       "<td style='border:1px solid #e4e4e4; width:80px;text-align: center;vertical-align: top;'>" +
                                       "<div style='top:0;margin-top:10px;height:100%;'>$Number$</div></td>";

        /// <summary>
        /// Opens the description cell and an inner div after $DishName$ and leaves both open, so
        /// extra lines can be appended inside before InfoDishButtom closes them. It differs from
        /// InfoDishTop only in the inner div's line height.
        /// </summary>
        private const string InfoDishNewTop = "<td style='border-bottom:1px solid #e4e4e4;width:530px;line-height:23px;'>" +
                                              "<div style='margin-left:10px;'>$DishName$";

        private const string InfoDishTop = "<td style='border-bottom:1px solid #e4e4e4;width:530px;line-height:23px;'>" +
                                           "<div style='margin-left:10px;line-height:28px;'>$DishName$";

        private const string InfoDishButtom = "</div></td>";

        /// <summary>
        /// InfoMealTop opens a left-aligned block and InfoMealButtom closes it. Any content
        /// appended between the two is indented 10px as one group.
        /// </summary>
        private const string InfoMealTop = "<div style='margin-left:10px;text-align: left;'>";

        private const string InfoMealButtom = "</div>";

        /// <summary>
        /// One topping row. $Split$ receives a side label from NewPartName, such as 'Side A:', and
        /// $Topping$ receives the comma-joined names. The inner div indents the names 50px and
        /// wraps long lists within 350px.
        /// </summary>
        private const string InfoPizzaTopping =
            "<div style='margin-left:0; font-weight:700; font-size:12px;'>$Split$" +
            "<div style='margin-left:50px; font-weight:500; font-size:12px;width:350px;word-break: keep-all; word-wrap: break-word;'>" +
            "$Topping$</div></div>";

        /// <summary>
        /// $SplitNum$ receives the raw SplitNum column text, so a value of 2 prints 'Split to 2
        /// Sides'.
        /// </summary>
        private const string InfoPizzaSplit = "<div style='margin-left:0; font-weight:700; font-size:12px;'>Split to $SplitNum$ Sides</div>";

        /// <summary>
        /// Leaves its div open after $BaseSauceCheese$. The topping rows the private AddPizzaDiv
        /// appends afterwards therefore sit inside this div until InfoMealButtom closes it at the
        /// end.
        /// </summary>
        private const string InfoPizzaSauceBaseCheeseTop = "<div style='margin-left:15px; font-weight:500; font-size:12px;'>$BaseSauceCheese$";

        /// <summary>
        /// Ends the row opened by InfoNum with two right-aligned, top-aligned cells: $Price$ for
        /// the unit price and $Cost$ for the line amount.
        /// </summary>
        private const string InfoPriceAndCost = "<td style='border:1px solid #e4e4e4;width:100px;text-align: right;vertical-align: top;'>" +
                                                "<div style='margin-right:10px;'><div style='top:0;margin-top:10px;height:100%;'>" +
                                                "$Price$</div></div></td><td style='text-align: right;border:1px solid #e4e4e4;vertical-align: top;'>" +
                                                "<div style='margin-right:10px;'><div style='top:0;margin-top:10px;height:100%;'>" +
                                                "$Cost$</div></div></td></tr>";

        /// <summary>
        /// Opens a full-width row whose right-floated div collects InfoCharge lines.
        /// InfoTotalButtom later closes that div, the cell and the row.
        /// </summary>
        private const string InfoTotalTop = " <tr style='font-size:14px;font-weight:700;min-height:40px;_height:40px;'><td colspan='4' style='text-align: right;'>" +
                                            "<div style='float:right; margin-right:10px;margin-top:10px;'>";

        /// <summary>
        /// One charge line with a 160px label and a right-floated euro amount. The template has no
        /// sign of its own, so a discount must arrive in $ChargePrice$ already carrying its minus.
        /// </summary>
        private const string InfoCharge = "<div style='width:230px;'><div style='width:160px; float:left;'>$ChargeType$</div>" +
                                          "<div style='float:right;'>€ $ChargePrice$</div></div>";

        /// <summary>
        /// Draws a rule, then the total in red at 125% size from $TotalCost$. It then closes the
        /// div, cell and row that InfoTotalTop opened.
        /// </summary>
        private const string InfoTotalButtom = "<hr style='width:230px; padding-left:10px; float:left;'/>" +
                                               "<div style='font-size:125%;color:Red;width:230px;height:25px;'>" +
                                               "<div style='float:right;margin-top:5px;margin-bottom:10px;'>" +
                                               "Total:&nbsp;&nbsp;&nbsp;€ $TotalCost$</div></div></div><br /></td></tr>";

        #region sqlText
        /// <summary>
        /// Looks the order up by WebOrderID in Orders first and falls back to TempOrders. Real
        /// orders keep only lines with quantity &gt; 0, while temp orders keep any non-zero
        /// quantity. Both branches must return the same eight result sets in the same order.
        /// </summary>
        private const string OrderByWebOrderIdSql = @"
DECLARE @OrderID int
SELECT @OrderID = ID FROM Orders WHERE WebOrderID = {0};
IF @OrderID IS NOT NULL
BEGIN
SELECT OrderDetail.ID,OrderDetail.OrderID, OrderDetail.DishID, OrderDetail.NameLanguage1 AS DishName,OrderDetail.Items, OrderDetail.DishQuantity AS Quantity,OrderDetail.Price  AS Price ,OrderDetail.Vat, OrderDetail.SuiteID AS OrderDetailID,OrderDetail.SuiteIndex,OrderDetail.Advanced, OrderDetail.PizzaSplit AS SplitNum,PizzaBase.Name AS BaseName,PizzaCheese.Name AS CheeseName,PizzaSauce.Name AS SauceName, OrderDetail.CountPrice,OrderDetail.DishComment,OrderDetail.PrintSeparate,OrderDetail.SeparateStr 
FROM OrderDetail LEFT JOIN Dish ON OrderDetail.DishID=Dish.ID LEFT JOIN PizzaBase ON OrderDetail.PizzaBaseID=PizzaBase.ID LEFT JOIN PizzaCheese ON OrderDetail.PizzaCheeseID=PizzaCheese.ID LEFT JOIN PizzaSauce ON OrderDetail.PizzaSauceID=PizzaSauce.ID
WHERE OrderID=@OrderID and DishQuantity > 0 
ORDER BY OrderDetail.DishIndex;

SELECT OrderDetailComment.ID,OrderDetailComment.OrderDetailID, CASE WHEN OrderDetailComment.CommentActionID <> 0 AND 
OrderDetailComment.CommentID <> 0 THEN CommentAction.NameLanguage1 + ' ' + Comment.NameLanguage1 WHEN OrderDetailComment.CommentActionID
 <> 0 AND 
OrderDetailComment.TempCommentID <> 0 THEN CommentAction.NameLanguage1 + ' ' + TempComment.NameLanguage1
 WHEN OrderDetailComment.CommentActionID = 0 AND 
OrderDetailComment.CommentID <> 0 THEN Comment.NameLanguage1 ELSE OrderDetailComment.NameLanguage1 END AS Name,
 OrderDetailComment.CommentPrice AS Price
FROM OrderDetail INNER JOIN
OrderDetailComment ON OrderDetail.ID = OrderDetailComment.OrderDetailID LEFT OUTER JOIN
Comment ON OrderDetailComment.CommentID = Comment.ID LEFT OUTER JOIN
CommentAction ON OrderDetailComment.CommentActionID = CommentAction.ID LEFT OUTER JOIN
TempComment ON OrderDetailComment.TempCommentID = TempComment.ID
WHERE OrderDetail.OrderID=@OrderID
ORDER BY OrderDetail.DishIndex;

SELECT OrderDetailToppingDetail.ID,OrderDetailToppingDetail.OrderDetailID,OrderDetailToppingDetail.ToppingID,OrderDetailToppingDetail.Name,OrderDetailToppingDetail.Position,OrderDetailToppingDetail.IsBaseTopping,OrderDetailToppingDetail.IsMinus
FROM OrderDetail INNER JOIN OrderDetailToppingDetail ON OrderDetail.ID=OrderDetailToppingDetail.OrderDetailID
WHERE OrderDetail.OrderID=@OrderID;

SELECT OrderDetailBundle.ID,OrderDetailBundle.OrderDetailID,OrderDetailBundle.NameLanguage1 AS Name,OrderDetailBundle.Price,OrderDetailBundle.Vat,OrderDetailBundle.BundleIndex, OrderDetailBundle.DishCombinationId, OrderDetailBundle.BundleIndex as PartId
FROM OrderDetail INNER JOIN OrderDetailBundle ON OrderDetail.ID=OrderDetailBundle.OrderDetailID
WHERE OrderDetail.OrderID=@OrderID and (OrderDetailBundle.IsDefault=0 or OrderDetailBundle.IsDefault is null or OrderDetailBundle.isMinus=1)

SELECT distinct OrderDetailBundle.OrderDetailId, OrderDetailBundle.ModuleId, OrderDetailBundle.ModuleName1, OrderDetailBundle.ModuleName2, OrderDetailBundle.DishCombinationId, OrderDetailBundle.PrintSeparate, OrderDetailBundle.SeparateStr, OrderDetailBundle.IsDisplayTitle
FROM OrderDetail INNER JOIN OrderDetailBundle ON OrderDetail.ID=OrderDetailBundle.OrderDetailID
WHERE OrderDetail.OrderID=@OrderID and (OrderDetailBundle.IsDefault=0 or OrderDetailBundle.IsDefault is null or OrderDetailBundle.isMinus=1)

SELECT distinct PartSequence, OrderDetailBundle.OrderDetailId, OrderDetailBundle.ModuleId,OrderDetailBundle.DishCombinationId, OrderDetailBundle.PartName1, OrderDetailBundle.PartName2, OrderDetailBundle.PrintTitle, OrderDetailBundle.PartPrintSeparate, OrderDetailBundle.PartSeparateStr, OrderDetailBundle.BundleIndex as PartId
FROM OrderDetail INNER JOIN OrderDetailBundle ON OrderDetail.ID=OrderDetailBundle.OrderDetailID
WHERE OrderDetail.OrderID=@OrderID and (OrderDetailBundle.IsDefault=0 or OrderDetailBundle.IsDefault is null or OrderDetailBundle.isMinus=1)

SELECT Cost,DeliveryCharge,CountPrice,CouponDiscount,PaymentFee,ServiceFee, DepositPrice,WebCost, (select SUM(CountPrice*DishQuantity) from OrderDetail where OrderID=@OrderID and SuiteIndex=0) as DishCountPrice FROM Orders WHERE ID = @OrderID

SELECT OrderDetail.ID,OrderDetail.OrderID, OrderDetail.DishID, OrderDetail.NameLanguage1 AS DishName, OrderDetail.DishQuantity AS Quantity,OrderDetail.Price  AS Price ,OrderDetail.Vat, OrderDetail.OrderDetailID AS OrderDetailID,OrderDetail.SuiteIndex,Dish.Advanced, OrderDetail.PizzaSplit AS SplitNum,PizzaBase.Name AS BaseName,PizzaCheese.Name AS CheeseName,PizzaSauce.Name AS SauceName, OrderDetail.CountPrice,OrderDetail.DishComment,OrderDetail.PrintSeparate,OrderDetail.SeparateStr
FROM OrderDetail LEFT JOIN Dish ON OrderDetail.DishID=Dish.ID LEFT JOIN PizzaBase ON OrderDetail.PizzaBaseID=PizzaBase.ID LEFT JOIN PizzaCheese ON OrderDetail.PizzaCheeseID=PizzaCheese.ID LEFT JOIN PizzaSauce ON OrderDetail.PizzaSauceID=PizzaSauce.ID
WHERE OrderID=@OrderID and Dish.Advanced=2 and DishQuantity <> 0
ORDER BY OrderDetail.DishIndex;--side dish
END
ELSE
BEGIN
SELECT @OrderID = ID FROM TempOrders WHERE WebOrderID = {0};

SELECT TempOrderDetail.ID,TempOrderDetail.OrderId, TempOrderDetail.DishID, TempOrderDetail.NameLanguage1 AS DishName,TempOrderDetail.Items, TempOrderDetail.DishQuantity AS Quantity,TempOrderDetail.Price  AS Price ,TempOrderDetail.Vat, TempOrderDetail.SuiteID AS OrderDetailID,TempOrderDetail.SuiteIndex,Dish.Advanced, TempOrderDetail.PizzaSplit AS SplitNum,PizzaBase.Name AS BaseName,PizzaCheese.Name AS CheeseName,PizzaSauce.Name AS SauceName, TempOrderDetail.CountPrice,TempOrderDetail.DishComment,TempOrderDetail.PrintSeparate,TempOrderDetail.SeparateStr 
FROM TempOrderDetail LEFT JOIN Dish ON TempOrderDetail.DishID=Dish.ID LEFT JOIN PizzaBase ON TempOrderDetail.PizzaBaseID=PizzaBase.ID LEFT JOIN PizzaCheese ON TempOrderDetail.PizzaCheeseID=PizzaCheese.ID LEFT JOIN PizzaSauce ON TempOrderDetail.PizzaSauceID=PizzaSauce.ID
WHERE OrderId=@OrderId and DishQuantity <> 0
Order BY TempOrderDetail.DishIndex;

SELECT TempOrderDetailComment.ID,TempOrderDetailComment.OrderDetailID, CASE WHEN TempOrderDetailComment.CommentActionID <> 0 AND 
TempOrderDetailComment.CommentID <> 0 THEN CommentAction.NameLanguage1 + ' ' + Comment.NameLanguage1 WHEN TempOrderDetailComment.CommentActionID
 <> 0 AND 
TempOrderDetailComment.TempCommentID <> 0 THEN CommentAction.NameLanguage1 + ' ' + TempComment.NameLanguage1
 WHEN TempOrderDetailComment.CommentActionID = 0 AND 
TempOrderDetailComment.CommentID <> 0 THEN Comment.NameLanguage1 ELSE TempOrderDetailComment.NameLanguage1 END AS Name,
 TempOrderDetailComment.CommentPrice AS Price
FROM TempOrderDetail INNER JOIN
TempOrderDetailComment ON TempOrderDetail.ID = TempOrderDetailComment.OrderDetailID LEFT OUTER JOIN
Comment ON TempOrderDetailComment.CommentID = Comment.ID LEFT OUTER JOIN
CommentAction ON TempOrderDetailComment.CommentActionID = CommentAction.ID LEFT OUTER JOIN
TempComment ON TempOrderDetailComment.TempCommentID = TempComment.ID
WHERE TempOrderDetail.OrderId=@OrderId
Order BY TempOrderDetail.DishIndex;

SELECT TempOrderDetailToppingDetail.ID,TempOrderDetailToppingDetail.OrderDetailID,TempOrderDetailToppingDetail.ToppingID,TempOrderDetailToppingDetail.Name,TempOrderDetailToppingDetail.Position,TempOrderDetailToppingDetail.IsBaseTopping,TempOrderDetailToppingDetail.IsMinus
FROM TempOrderDetail INNER JOIN TempOrderDetailToppingDetail ON TempOrderDetail.ID=TempOrderDetailToppingDetail.OrderDetailID
WHERE TempOrderDetail.OrderId=@OrderId;

SELECT TempOrderDetailBundle.ID,TempOrderDetailBundle.OrderDetailID,TempOrderDetailBundle.NameLanguage1 AS Name,TempOrderDetailBundle.Price,TempOrderDetailBundle.Vat,TempOrderDetailBundle.BundleIndex, TempOrderDetailBundle.DishCombinationId, TempOrderDetailBundle.BundleIndex as PartId
FROM TempOrderDetail INNER JOIN TempOrderDetailBundle ON TempOrderDetail.ID=TempOrderDetailBundle.OrderDetailID
WHERE TempOrderDetail.OrderID=@OrderID and (TempOrderDetailBundle.IsDefault=0 or TempOrderDetailBundle.IsDefault is null or TempOrderDetailBundle.isMinus=1)

SELECT distinct TempOrderDetailBundle.OrderDetailId, TempOrderDetailBundle.ModuleId, TempOrderDetailBundle.ModuleName1, TempOrderDetailBundle.ModuleName2, TempOrderDetailBundle.DishCombinationId, TempOrderDetailBundle.PrintSeparate, TempOrderDetailBundle.SeparateStr, TempOrderDetailBundle.IsDisplayTitle
FROM TempOrderDetail INNER JOIN TempOrderDetailBundle ON TempOrderDetail.ID=TempOrderDetailBundle.OrderDetailID
WHERE TempOrderDetail.OrderID=@OrderID and (TempOrderDetailBundle.IsDefault=0 or TempOrderDetailBundle.IsDefault is null or TempOrderDetailBundle.isMinus=1)

SELECT distinct PartSequence, TempOrderDetailBundle.OrderDetailId, TempOrderDetailBundle.ModuleId,TempOrderDetailBundle.DishCombinationId, TempOrderDetailBundle.PartName1, TempOrderDetailBundle.PartName2, TempOrderDetailBundle.PrintTitle, TempOrderDetailBundle.PartPrintSeparate, TempOrderDetailBundle.PartSeparateStr, TempOrderDetailBundle.BundleIndex as PartId
FROM TempOrderDetail INNER JOIN TempOrderDetailBundle ON TempOrderDetail.ID=TempOrderDetailBundle.OrderDetailID
WHERE TempOrderDetail.OrderID=@OrderID and (TempOrderDetailBundle.IsDefault=0 or TempOrderDetailBundle.IsDefault is null or TempOrderDetailBundle.isMinus=1)

SELECT Cost,DeliveryCharge,CountPrice,CouponDiscount,PaymentFee,ServiceFee, DepositPrice,WebCost,(select SUM(CountPrice*DishQuantity) from TempOrderDetail where OrderID=@OrderID and SuiteIndex=0) as DishCountPrice FROM TempOrders WHERE ID = @OrderId

SELECT TempOrderDetail.ID,TempOrderDetail.OrderId, TempOrderDetail.DishID, TempOrderDetail.NameLanguage1 AS DishName, TempOrderDetail.DishQuantity AS Quantity,TempOrderDetail.Price  AS Price ,TempOrderDetail.Vat, TempOrderDetail.OrderDetailID AS OrderDetailID,TempOrderDetail.SuiteIndex,Dish.Advanced, TempOrderDetail.PizzaSplit AS SplitNum,PizzaBase.Name AS BaseName,PizzaCheese.Name AS CheeseName,PizzaSauce.Name AS SauceName, TempOrderDetail.CountPrice,TempOrderDetail.DishComment,TempOrderDetail.PrintSeparate,TempOrderDetail.SeparateStr 
FROM TempOrderDetail LEFT JOIN Dish ON TempOrderDetail.DishID=Dish.ID LEFT JOIN PizzaBase ON TempOrderDetail.PizzaBaseID=PizzaBase.ID LEFT JOIN PizzaCheese ON TempOrderDetail.PizzaCheeseID=PizzaCheese.ID LEFT JOIN PizzaSauce ON TempOrderDetail.PizzaSauceID=PizzaSauce.ID
WHERE OrderId=@OrderId and Dish.Advanced=2 and DishQuantity <> 0
ORDER BY TempOrderDetail.DishIndex;-- side dish
END
";

        /// <summary>
        /// Temp-order-only variant with the same eight result sets. When no temp order matches,
        /// nothing is returned and the caller gets an empty string.
        /// </summary>
        private const string TempOrderByWebOrderIdSql =
            @"
DECLARE @OrderId int
SELECT @OrderId = ID FROM TempOrders WHERE WebOrderID = {0};
IF @OrderId IS NOT NULL
BEGIN
SELECT TempOrderDetail.ID,TempOrderDetail.OrderId, TempOrderDetail.DishID, TempOrderDetail.NameLanguage1 AS DishName,TempOrderDetail.Items, TempOrderDetail.DishQuantity AS Quantity,TempOrderDetail.Price AS Price ,TempOrderDetail.Vat, TempOrderDetail.SuiteID AS OrderDetailID,TempOrderDetail.SuiteIndex,TempOrderDetail.Advanced, TempOrderDetail.PizzaSplit AS SplitNum,PizzaBase.Name AS BaseName,PizzaCheese.Name AS CheeseName,PizzaSauce.Name AS SauceName, TempOrderDetail.CountPrice,TempOrderDetail.DishComment,TempOrderDetail.PrintSeparate,TempOrderDetail.SeparateStr 
FROM TempOrderDetail LEFT JOIN Dish ON TempOrderDetail.DishID=Dish.ID LEFT JOIN PizzaBase ON TempOrderDetail.PizzaBaseID=PizzaBase.ID LEFT JOIN PizzaCheese ON TempOrderDetail.PizzaCheeseID=PizzaCheese.ID LEFT JOIN PizzaSauce ON TempOrderDetail.PizzaSauceID=PizzaSauce.ID
WHERE OrderId=@OrderId and DishQuantity > 0 
Order BY TempOrderDetail.DishIndex;

SELECT TempOrderDetailComment.ID,TempOrderDetailComment.OrderDetailID, CASE WHEN TempOrderDetailComment.CommentActionID <> 0 AND 
TempOrderDetailComment.CommentID <> 0 THEN CommentAction.NameLanguage1 + ' ' + Comment.NameLanguage1 WHEN TempOrderDetailComment.CommentActionID
 <> 0 AND 
TempOrderDetailComment.TempCommentID <> 0 THEN CommentAction.NameLanguage1 + ' ' + TempComment.NameLanguage1
 WHEN TempOrderDetailComment.CommentActionID = 0 AND 
TempOrderDetailComment.CommentID <> 0 THEN Comment.NameLanguage1 ELSE TempOrderDetailComment.NameLanguage1 END AS Name,
 TempOrderDetailComment.CommentPrice AS Price
FROM TempOrderDetail INNER JOIN
TempOrderDetailComment ON TempOrderDetail.ID = TempOrderDetailComment.OrderDetailID LEFT OUTER JOIN
Comment ON TempOrderDetailComment.CommentID = Comment.ID LEFT OUTER JOIN
CommentAction ON TempOrderDetailComment.CommentActionID = CommentAction.ID LEFT OUTER JOIN
TempComment ON TempOrderDetailComment.TempCommentID = TempComment.ID
WHERE TempOrderDetail.OrderId=@OrderId
Order BY TempOrderDetail.DishIndex;

SELECT TempOrderDetailToppingDetail.ID,TempOrderDetailToppingDetail.OrderDetailID,TempOrderDetailToppingDetail.ToppingID,TempOrderDetailToppingDetail.Name,TempOrderDetailToppingDetail.Position,TempOrderDetailToppingDetail.IsBaseTopping,TempOrderDetailToppingDetail.IsMinus
FROM TempOrderDetail INNER JOIN TempOrderDetailToppingDetail ON TempOrderDetail.ID=TempOrderDetailToppingDetail.OrderDetailID
WHERE TempOrderDetail.OrderId=@OrderId;

SELECT TempOrderDetailBundle.ID,TempOrderDetailBundle.OrderDetailID,TempOrderDetailBundle.NameLanguage1 AS Name,TempOrderDetailBundle.Price,TempOrderDetailBundle.Vat,TempOrderDetailBundle.BundleIndex, TempOrderDetailBundle.DishCombinationId, TempOrderDetailBundle.BundleIndex as PartId
FROM TempOrderDetail INNER JOIN TempOrderDetailBundle ON TempOrderDetail.ID=TempOrderDetailBundle.OrderDetailID
WHERE TempOrderDetail.OrderID=@OrderID and (TempOrderDetailBundle.IsDefault=0 or TempOrderDetailBundle.IsDefault is null or TempOrderDetailBundle.isMinus=1)

SELECT distinct TempOrderDetailBundle.OrderDetailId, TempOrderDetailBundle.ModuleId, TempOrderDetailBundle.ModuleName1, TempOrderDetailBundle.ModuleName2, TempOrderDetailBundle.DishCombinationId, TempOrderDetailBundle.PrintSeparate, TempOrderDetailBundle.SeparateStr, TempOrderDetailBundle.IsDisplayTitle
FROM TempOrderDetail INNER JOIN TempOrderDetailBundle ON TempOrderDetail.ID=TempOrderDetailBundle.OrderDetailID
WHERE TempOrderDetail.OrderID=@OrderID and (TempOrderDetailBundle.IsDefault=0 or TempOrderDetailBundle.IsDefault is null or TempOrderDetailBundle.isMinus=1)

SELECT distinct PartSequence, TempOrderDetailBundle.OrderDetailId, TempOrderDetailBundle.ModuleId,TempOrderDetailBundle.DishCombinationId, TempOrderDetailBundle.PartName1, TempOrderDetailBundle.PartName2, TempOrderDetailBundle.PrintTitle, TempOrderDetailBundle.PartPrintSeparate, TempOrderDetailBundle.PartSeparateStr, TempOrderDetailBundle.BundleIndex as PartId
FROM TempOrderDetail INNER JOIN TempOrderDetailBundle ON TempOrderDetail.ID=TempOrderDetailBundle.OrderDetailID
WHERE TempOrderDetail.OrderID=@OrderID and (TempOrderDetailBundle.IsDefault=0 or TempOrderDetailBundle.IsDefault is null or TempOrderDetailBundle.isMinus=1)

SELECT Cost,DeliveryCharge,CountPrice,CouponDiscount,PaymentFee,ServiceFee, DepositPrice,WebCost,(select SUM(CountPrice*DishQuantity) from TempOrderDetail where OrderID=@OrderID and SuiteIndex=0) as DishCountPrice FROM TempOrders WHERE ID = @OrderId

SELECT TempOrderDetail.ID,TempOrderDetail.OrderId, TempOrderDetail.DishID, TempOrderDetail.NameLanguage1 AS DishName, TempOrderDetail.DishQuantity AS Quantity,TempOrderDetail.Price  AS Price ,TempOrderDetail.Vat, TempOrderDetail.OrderDetailID AS OrderDetailID,TempOrderDetail.SuiteIndex,Dish.Advanced, TempOrderDetail.PizzaSplit AS SplitNum,PizzaBase.Name AS BaseName,PizzaCheese.Name AS CheeseName,PizzaSauce.Name AS SauceName, TempOrderDetail.CountPrice,TempOrderDetail.DishComment,TempOrderDetail.PrintSeparate,TempOrderDetail.SeparateStr 
FROM TempOrderDetail LEFT JOIN Dish ON TempOrderDetail.DishID=Dish.ID LEFT JOIN PizzaBase ON TempOrderDetail.PizzaBaseID=PizzaBase.ID LEFT JOIN PizzaCheese ON TempOrderDetail.PizzaCheeseID=PizzaCheese.ID LEFT JOIN PizzaSauce ON TempOrderDetail.PizzaSauceID=PizzaSauce.ID
WHERE OrderId=@OrderId and Dish.Advanced=2 and DishQuantity <> 0
Order BY TempOrderDetail.DishIndex;--side dish
END";
        /// <summary>
        /// Same result-set layout as OrderByWebOrderIdSql, but the first lookup treats the number as Orders.ID.
        /// The fallback still treats it as a TempOrders WebOrderID.
        /// </summary>
        private const string OrderByIdSql =
            @"
DECLARE @OrderID int
SELECT @OrderID = ID FROM Orders WHERE ID = {0};
IF @OrderID IS NOT NULL
BEGIN
SELECT OrderDetail.ID,OrderDetail.OrderID, OrderDetail.DishID, OrderDetail.NameLanguage1 AS DishName,OrderDetail.Items, OrderDetail.DishQuantity AS Quantity,OrderDetail.Price  AS Price ,OrderDetail.Vat, OrderDetail.SuiteID AS OrderDetailID,OrderDetail.SuiteIndex,OrderDetail.Advanced, OrderDetail.PizzaSplit AS SplitNum,PizzaBase.Name AS BaseName,PizzaCheese.Name AS CheeseName,PizzaSauce.Name AS SauceName, OrderDetail.CountPrice,OrderDetail.DishComment,OrderDetail.PrintSeparate,OrderDetail.SeparateStr 
FROM OrderDetail LEFT JOIN Dish ON OrderDetail.DishID=Dish.ID LEFT JOIN PizzaBase ON OrderDetail.PizzaBaseID=PizzaBase.ID LEFT JOIN PizzaCheese ON OrderDetail.PizzaCheeseID=PizzaCheese.ID LEFT JOIN PizzaSauce ON OrderDetail.PizzaSauceID=PizzaSauce.ID
WHERE OrderID=@OrderID and DishQuantity > 0 
ORDER BY OrderDetail.DishIndex;

SELECT OrderDetailComment.ID,OrderDetailComment.OrderDetailID, CASE WHEN OrderDetailComment.CommentActionID <> 0 AND 
OrderDetailComment.CommentID <> 0 THEN CommentAction.NameLanguage1 + ' ' + Comment.NameLanguage1 WHEN OrderDetailComment.CommentActionID
 <> 0 AND 
OrderDetailComment.TempCommentID <> 0 THEN CommentAction.NameLanguage1 + ' ' + TempComment.NameLanguage1
 WHEN OrderDetailComment.CommentActionID = 0 AND 
OrderDetailComment.CommentID <> 0 THEN Comment.NameLanguage1 ELSE OrderDetailComment.NameLanguage1 END AS Name,
 OrderDetailComment.CommentPrice AS Price
FROM OrderDetail INNER JOIN
OrderDetailComment ON OrderDetail.ID = OrderDetailComment.OrderDetailID LEFT OUTER JOIN
Comment ON OrderDetailComment.CommentID = Comment.ID LEFT OUTER JOIN
CommentAction ON OrderDetailComment.CommentActionID = CommentAction.ID LEFT OUTER JOIN
TempComment ON OrderDetailComment.TempCommentID = TempComment.ID
WHERE OrderDetail.OrderID=@OrderID
ORDER BY OrderDetail.DishIndex;

SELECT OrderDetailToppingDetail.ID,OrderDetailToppingDetail.OrderDetailID,OrderDetailToppingDetail.ToppingID,OrderDetailToppingDetail.Name,OrderDetailToppingDetail.Position,OrderDetailToppingDetail.IsBaseTopping,OrderDetailToppingDetail.IsMinus
FROM OrderDetail INNER JOIN OrderDetailToppingDetail ON OrderDetail.ID=OrderDetailToppingDetail.OrderDetailID
WHERE OrderDetail.OrderID=@OrderID;

SELECT OrderDetailBundle.ID,OrderDetailBundle.OrderDetailID,OrderDetailBundle.NameLanguage1 AS Name,OrderDetailBundle.Price,OrderDetailBundle.Vat,OrderDetailBundle.BundleIndex, OrderDetailBundle.DishCombinationId,OrderDetailBundle.BundleIndex as PartId
FROM OrderDetail INNER JOIN OrderDetailBundle ON OrderDetail.ID=OrderDetailBundle.OrderDetailID
WHERE OrderDetail.OrderID=@OrderID and (OrderDetailBundle.IsDefault=0 or OrderDetailBundle.IsDefault is null or OrderDetailBundle.isMinus=1)

SELECT distinct OrderDetailBundle.OrderDetailId, OrderDetailBundle.ModuleId, OrderDetailBundle.ModuleName1, OrderDetailBundle.ModuleName2, OrderDetailBundle.DishCombinationId, OrderDetailBundle.PrintSeparate, OrderDetailBundle.SeparateStr, OrderDetailBundle.IsDisplayTitle
FROM OrderDetail INNER JOIN OrderDetailBundle ON OrderDetail.ID=OrderDetailBundle.OrderDetailID
WHERE OrderDetail.OrderID=@OrderID and (OrderDetailBundle.IsDefault=0 or OrderDetailBundle.IsDefault is null or OrderDetailBundle.isMinus=1)

SELECT distinct PartSequence, OrderDetailBundle.OrderDetailId, OrderDetailBundle.ModuleId,OrderDetailBundle.DishCombinationId, OrderDetailBundle.PartName1, OrderDetailBundle.PartName2, OrderDetailBundle.PrintTitle, OrderDetailBundle.PartPrintSeparate, OrderDetailBundle.PartSeparateStr, OrderDetailBundle.BundleIndex as PartId
FROM OrderDetail INNER JOIN OrderDetailBundle ON OrderDetail.ID=OrderDetailBundle.OrderDetailID
WHERE OrderDetail.OrderID=@OrderID and (OrderDetailBundle.IsDefault=0 or OrderDetailBundle.IsDefault is null or OrderDetailBundle.isMinus=1)

SELECT Cost,DeliveryCharge,CountPrice,CouponDiscount,PaymentFee,ServiceFee, DepositPrice,WebCost,(select SUM(CountPrice*DishQuantity) from OrderDetail where OrderID=@OrderID and SuiteIndex=0) as DishCountPrice FROM Orders WHERE ID = @OrderID

SELECT OrderDetail.ID,OrderDetail.OrderID, OrderDetail.DishID, OrderDetail.NameLanguage1 AS DishName, OrderDetail.DishQuantity AS Quantity,OrderDetail.Price  AS Price ,OrderDetail.Vat, OrderDetail.OrderDetailID AS OrderDetailID,OrderDetail.SuiteIndex,Dish.Advanced, OrderDetail.PizzaSplit AS SplitNum,PizzaBase.Name AS BaseName,PizzaCheese.Name AS CheeseName,PizzaSauce.Name AS SauceName, OrderDetail.CountPrice,OrderDetail.DishComment,OrderDetail.PrintSeparate,OrderDetail.SeparateStr 
FROM OrderDetail LEFT JOIN Dish ON OrderDetail.DishID=Dish.ID LEFT JOIN PizzaBase ON OrderDetail.PizzaBaseID=PizzaBase.ID LEFT JOIN PizzaCheese ON OrderDetail.PizzaCheeseID=PizzaCheese.ID LEFT JOIN PizzaSauce ON OrderDetail.PizzaSauceID=PizzaSauce.ID
WHERE OrderID=@OrderID and Dish.Advanced=2 and DishQuantity <> 0
ORDER BY OrderDetail.DishIndex;--side dish
END
ELSE
BEGIN
SELECT @OrderID = ID FROM TempOrders WHERE WebOrderID = {0};

SELECT TempOrderDetail.ID,TempOrderDetail.OrderId, TempOrderDetail.DishID, TempOrderDetail.NameLanguage1 AS DishName,TempOrderDetail.Items, TempOrderDetail.DishQuantity AS Quantity,TempOrderDetail.Price AS Price ,TempOrderDetail.Vat, TempOrderDetail.SuiteID AS OrderDetailID,TempOrderDetail.SuiteIndex,Dish.Advanced, TempOrderDetail.PizzaSplit AS SplitNum,PizzaBase.Name AS BaseName,PizzaCheese.Name AS CheeseName,PizzaSauce.Name AS SauceName, TempOrderDetail.CountPrice,TempOrderDetail.DishComment,TempOrderDetail.PrintSeparate,TempOrderDetail.SeparateStr 
FROM TempOrderDetail LEFT JOIN Dish ON TempOrderDetail.DishID=Dish.ID LEFT JOIN PizzaBase ON TempOrderDetail.PizzaBaseID=PizzaBase.ID LEFT JOIN PizzaCheese ON TempOrderDetail.PizzaCheeseID=PizzaCheese.ID LEFT JOIN PizzaSauce ON TempOrderDetail.PizzaSauceID=PizzaSauce.ID
WHERE OrderId=@OrderId and DishQuantity <> 0
Order BY TempOrderDetail.DishIndex;

SELECT TempOrderDetailComment.ID,TempOrderDetailComment.OrderDetailID, CASE WHEN TempOrderDetailComment.CommentActionID <> 0 AND 
TempOrderDetailComment.CommentID <> 0 THEN CommentAction.NameLanguage1 + ' ' + Comment.NameLanguage1 WHEN TempOrderDetailComment.CommentActionID
 <> 0 AND 
TempOrderDetailComment.TempCommentID <> 0 THEN CommentAction.NameLanguage1 + ' ' + TempComment.NameLanguage1
 WHEN TempOrderDetailComment.CommentActionID = 0 AND 
TempOrderDetailComment.CommentID <> 0 THEN Comment.NameLanguage1 ELSE TempOrderDetailComment.NameLanguage1 END AS Name,
 TempOrderDetailComment.CommentPrice AS Price
FROM TempOrderDetail INNER JOIN
TempOrderDetailComment ON TempOrderDetail.ID = TempOrderDetailComment.OrderDetailID LEFT OUTER JOIN
Comment ON TempOrderDetailComment.CommentID = Comment.ID LEFT OUTER JOIN
CommentAction ON TempOrderDetailComment.CommentActionID = CommentAction.ID LEFT OUTER JOIN
TempComment ON TempOrderDetailComment.TempCommentID = TempComment.ID
WHERE TempOrderDetail.OrderId=@OrderId
Order BY TempOrderDetail.DishIndex;

SELECT TempOrderDetailToppingDetail.ID,TempOrderDetailToppingDetail.OrderDetailID,TempOrderDetailToppingDetail.ToppingID,TempOrderDetailToppingDetail.Name,TempOrderDetailToppingDetail.Position,TempOrderDetailToppingDetail.IsBaseTopping,TempOrderDetailToppingDetail.IsMinus
FROM TempOrderDetail INNER JOIN TempOrderDetailToppingDetail ON TempOrderDetail.ID=TempOrderDetailToppingDetail.OrderDetailID
WHERE TempOrderDetail.OrderId=@OrderId;

SELECT TempOrderDetailBundle.ID,TempOrderDetailBundle.OrderDetailID,TempOrderDetailBundle.NameLanguage1 AS Name,TempOrderDetailBundle.Price,TempOrderDetailBundle.Vat,TempOrderDetailBundle.BundleIndex, TempOrderDetailBundle.DishCombinationId, TempOrderDetailBundle.BundleIndex as PartId
FROM TempOrderDetail INNER JOIN TempOrderDetailBundle ON TempOrderDetail.ID=TempOrderDetailBundle.OrderDetailID
WHERE TempOrderDetail.OrderID=@OrderID and (TempOrderDetailBundle.IsDefault=0 or TempOrderDetailBundle.IsDefault is null or TempOrderDetailBundle.isMinus=1)

SELECT distinct TempOrderDetailBundle.OrderDetailId, TempOrderDetailBundle.ModuleId, TempOrderDetailBundle.ModuleName1, TempOrderDetailBundle.ModuleName2, TempOrderDetailBundle.DishCombinationId, TempOrderDetailBundle.PrintSeparate, TempOrderDetailBundle.SeparateStr, TempOrderDetailBundle.IsDisplayTitle
FROM TempOrderDetail INNER JOIN TempOrderDetailBundle ON TempOrderDetail.ID=TempOrderDetailBundle.OrderDetailID
WHERE TempOrderDetail.OrderID=@OrderID and (TempOrderDetailBundle.IsDefault=0 or TempOrderDetailBundle.IsDefault is null or TempOrderDetailBundle.isMinus=1)

SELECT distinct PartSequence, TempOrderDetailBundle.OrderDetailId, TempOrderDetailBundle.ModuleId,TempOrderDetailBundle.DishCombinationId, TempOrderDetailBundle.PartName1, TempOrderDetailBundle.PartName2, TempOrderDetailBundle.PrintTitle, TempOrderDetailBundle.PartPrintSeparate, TempOrderDetailBundle.PartSeparateStr, TempOrderDetailBundle.BundleIndex as PartId
FROM TempOrderDetail INNER JOIN TempOrderDetailBundle ON TempOrderDetail.ID=TempOrderDetailBundle.OrderDetailID
WHERE TempOrderDetail.OrderID=@OrderID and (TempOrderDetailBundle.IsDefault=0 or TempOrderDetailBundle.IsDefault is null or TempOrderDetailBundle.isMinus=1)

SELECT Cost,DeliveryCharge,CountPrice,CouponDiscount,PaymentFee,ServiceFee, DepositPrice,WebCost,(select SUM(CountPrice*DishQuantity) from TempOrderDetail where OrderID=@OrderID and SuiteIndex=0) as DishCountPrice FROM TempOrders WHERE ID = @OrderId

SELECT TempOrderDetail.ID,TempOrderDetail.OrderId, TempOrderDetail.DishID, TempOrderDetail.NameLanguage1 AS DishName, TempOrderDetail.DishQuantity AS Quantity,TempOrderDetail.Price  AS Price ,TempOrderDetail.Vat, TempOrderDetail.OrderDetailID AS OrderDetailID,TempOrderDetail.SuiteIndex,Dish.Advanced, TempOrderDetail.PizzaSplit AS SplitNum,PizzaBase.Name AS BaseName,PizzaCheese.Name AS CheeseName,PizzaSauce.Name AS SauceName, TempOrderDetail.CountPrice,TempOrderDetail.DishComment,TempOrderDetail.PrintSeparate,TempOrderDetail.SeparateStr 
FROM TempOrderDetail LEFT JOIN Dish ON TempOrderDetail.DishID=Dish.ID LEFT JOIN PizzaBase ON TempOrderDetail.PizzaBaseID=PizzaBase.ID LEFT JOIN PizzaCheese ON TempOrderDetail.PizzaCheeseID=PizzaCheese.ID LEFT JOIN PizzaSauce ON TempOrderDetail.PizzaSauceID=PizzaSauce.ID
WHERE OrderId=@OrderId and Dish.Advanced=2 and DishQuantity <> 0
ORDER BY TempOrderDetail.DishIndex;-- side dish
END
";
        #endregion

        /// <summary>
        /// Result sets by index: 0 dish lines, 1 comments, 2 pizza toppings, 3 combo items, 4 combo
        /// modules, 5 combo parts, 6 the single totals row, 7 side dishes. Every helper below
        /// relies on this order.
        /// </summary>
        internal static string BuildOrderInfo2(int webOrderId, bool isTempOrder, bool isWebOrderID, decimal CouponDiscount)
        {
            // Holds a composite format string. Every {0} in the chosen SQL receives the same id
            // when string.Format runs below.
            string sqltext = "";
            // Item count shown in the 'Item n' heading. It is built from the Items column of the
            // dish lines in the first loop.
            int Num = 0;
            // isTempOrder only picks the starting text here. The two checks further down can still
            // replace it.
            if (isTempOrder)
            {
                sqltext = TempOrderByWebOrderIdSql;
            }
            else
            {

                sqltext = OrderByWebOrderIdSql;
            }
            // When isWebOrderID is false, the id is matched against Orders.ID first and then
            // against TempOrders.WebOrderID. When it is true, the final choice is always OrderByWebOrderIdSql,
            // whatever isTempOrder says.
            if (!isWebOrderID) {
                sqltext = OrderByIdSql;
            }
            if (isWebOrderID && isTempOrder)
            {
                sqltext = OrderByWebOrderIdSql;
            }
            // Writes the id and the full SQL text to BuildOrderInfo2.log before every query. The
            // log therefore grows by one large entry per call.
            Common.Common.SaveLog("step2:"+webOrderId.ToString()+","+sqltext, "BuildOrderInfo2.log");
            // The integer id is formatted straight into the batch. Because webOrderId is an int,
            // only digits and a leading minus can appear in that spot. The using block disposes
            // the DataSet on every exit, including the early empty-string return.
            using (
            DataSet dsOrderDetail = Common.Common.SqlQueryDs(string.Format(sqltext, webOrderId))
            )
            {
                // An empty string is returned when the query fails or when the totals table (index
                // 6) does not hold exactly one row, for example when no order matches the id.
                if (dsOrderDetail == null || dsOrderDetail.Tables.Count < 6 || dsOrderDetail.Tables[6].Rows.Count != 1)
                {
                    return "";
                }

                // Outer layout. {ShopCartList} receives the markup from sb, {ItemNum} receives Num
                // and {ChargeList} receives the charge lines. They are replaced on the finished
                // text at the very end, so none of these three tokens may appear in the dish
                // templates written into sb.
                const string orderTemplate = @"
<div style='margin:0;padding:0; padding-bottom:15px;border-bottom:1px dashed #000;font-size:0.9em'><br/>{ShopCartList}</div>
<div style='color: #666;font-weight: bold;margin-top: 10px'>Item {ItemNum}</div>
<div style='font-size:0.9em'>{ChargeList}</div>
";

                // Collects the markup for every printed dish line and top-level side dish. Its
                // content becomes {ShopCartList} in orderTemplate.
                StringBuilder sb = new StringBuilder();
           
                //Cost
                decimal Cost = (dsOrderDetail.Tables[6].Rows[0]["Cost"].Equals(DBNull.Value) ? 0 : Convert.ToDecimal(dsOrderDetail.Tables[6].Rows[0]["Cost"]));
                // Each totals column comes from the single row of result set 6. A NULL becomes 0
                // here so that every charge line below can be switched on or off by comparing
                // against zero.
                decimal CountPrice = (dsOrderDetail.Tables[6].Rows[0]["CountPrice"].Equals(DBNull.Value) ? 0 : Convert.ToDecimal(dsOrderDetail.Tables[6].Rows[0]["CountPrice"]));
                decimal CouponPrice = (dsOrderDetail.Tables[6].Rows[0]["CouponDiscount"].Equals(DBNull.Value) ? 0 : Convert.ToDecimal(dsOrderDetail.Tables[6].Rows[0]["CouponDiscount"]));
                decimal DishCountPrice = (dsOrderDetail.Tables[6].Rows[0]["DishCountPrice"].Equals(DBNull.Value) ? 0 : Convert.ToDecimal(dsOrderDetail.Tables[6].Rows[0]["DishCountPrice"]));

                var WebCost = (dsOrderDetail.Tables[6].Rows[0]["WebCost"].Equals(DBNull.Value) ? 0 : Convert.ToDecimal(dsOrderDetail.Tables[6].Rows[0]["WebCost"]));
                decimal Vat = 0;
                decimal DeliveryCharge = (dsOrderDetail.Tables[6].Rows[0]["DeliveryCharge"].Equals(DBNull.Value) ? 0 : Convert.ToDecimal(dsOrderDetail.Tables[6].Rows[0]["DeliveryCharge"]));
                decimal PaymentFee = (dsOrderDetail.Tables[6].Rows[0]["PaymentFee"].Equals(DBNull.Value) ? 0 : Convert.ToDecimal(dsOrderDetail.Tables[6].Rows[0]["PaymentFee"]));
                decimal ServiceFee = (dsOrderDetail.Tables[6].Rows[0]["ServiceFee"].Equals(DBNull.Value) ? 0 : Convert.ToDecimal(dsOrderDetail.Tables[6].Rows[0]["ServiceFee"]));
                // Read through the ToDecimal extension from EposServer.Common rather than the
                // explicit DBNull test used for the other totals columns.
                decimal depositPrice = dsOrderDetail.Tables[6].Rows[0]["DepositPrice"].ToDecimal();
                if (isTempOrder)
                {
                    // For temp orders the delivery charge is folded into Cost before the sub-total
                    // is computed, and the total line below still adds DeliveryCharge separately.
                    Cost = Cost + DeliveryCharge;
                }
                // The sub-total adds the order discount, coupon and dish discounts back onto the
                // stored Cost, so it shows the price before reductions; the total line takes them
                // off again. For example, Cost 18.00, CountPrice 2.00, CouponDiscount 1.00 and
                // DishCountPrice 0.50 give a sub-total of 21.50. It is worked out before the
                // coupon fallback below, so a coupon passed in by the caller changes only the
                // coupon line and the total, never the sub-total.
                decimal TotalCost = Cost + CountPrice + CouponPrice + DishCountPrice;

                // The caller's coupon amount is used only when the stored order carries none, so a
                // non-zero stored value always wins.
                if (CouponPrice == decimal.Zero && CouponDiscount > decimal.Zero) {
                    CouponPrice = CouponDiscount;
                }
                // Rows arrive in DishIndex order. Every row is visited here, so child lines of
                // combos count towards Num. Only top-level lines are printed by this loop, and
                // children are printed through their parent's Select.
                foreach (DataRow drs in dsOrderDetail.Tables[0].Rows)
                {
                    //菜品列表
                    if (!drs["Advanced"].Equals(6) && !drs["Advanced"].Equals(3))
                    {
                        // Item count sums the Items column over all lines, including child lines,
                        // but excludes Advanced 6 and 3. A null Items value counts as 0.
                        Num += (drs["Items"] != DBNull.Value ? Convert.ToInt32(drs["Items"]) : 0);
                    }
                    // Only top-level lines are printed here. OrderDetailID is the SuiteID alias,
                    // and "0" means the line is not a child of a combo. DishID -2 lines, rows with
                    // a null Advanced, and side dishes (Advanced 2, printed in the later loop) are
                    // skipped.
                    if (!drs["DishID"].Equals(-2) && !drs["Advanced"].Equals(DBNull.Value) && !drs["Advanced"].Equals(2) && drs["OrderDetailID"].ToString().Equals("0"))
                    {
                        // Each dish header floats the encoded name left at 60% width, with
                        // '×quantity' and the euro amount on the right. All three placeholders are
                        // replaced immediately after each Append.
                        const string dishTemplate = @"
                <div style='position: relative;padding: 5px 0;overflow: hidden;color: #666666;'>
					<p  style='float:left;font-weight:bold;width:60%;word-break:break-all;margin:0px'>{DishName}</p>
                    <div style='float:right;min-width:20%;'>
					<span style='float: left;'>×{Num}</span>
					<span style='float: right;'>€ {Price}</span>
                    </div>
				</div>";

                        // Filter text built from this line's numeric ID. It is reused against
                        // comments (set 1), combo items, modules and parts (sets 3 to 5), side
                        // dishes (set 7) and child lines (set 0). Each of those sets exposes an
                        // OrderDetailId column.
                        var detailFilter = "OrderDetailId=" + drs["ID"];
                        // The line amount is the unit price times the quantity, e.g. 7.50 × 2 =
                        // 15.00, shown with "N2" formatting.
                        var dishcost = Convert.ToDecimal(drs["Price"]) * Convert.ToInt32(drs["Quantity"]);

                        // VAT is accumulated per top-level line as the unit VAT times the
                        // quantity.
                        Vat += Convert.ToDecimal(drs["Vat"]) * Convert.ToInt32(drs["Quantity"]);
                        // Advanced decides how the line is rendered. A value that matches no case
                        // below still adds to Vat and can still print the discount line, but it
                        // gets no header.
                        var advType = Convert.ToInt16(drs["Advanced"]);
                        switch (advType)
                        {
                            case (Int16)(DishType.Normal):
                                // StringBuilder.Replace rewrites the whole builder, not just the
                                // template just appended. Each template's placeholders must
                                // therefore be filled right after it is appended and before any
                                // other template with the same placeholder is added.
                                sb.Append(dishTemplate)
                                    .Replace("{DishName}", HtmlText(drs["DishName"].ToString()))
                                    .Replace("{Num}", drs["Quantity"].ToString())
                                    .Replace("{Price}", dishcost.ToString("N2"));

                                // Level 1 places the comments and the first attached side dish at
                                // a 15px indent under the header. The special-instruction note,
                                // when present, comes last.
                                sb.Append(AddCommentDiv(dsOrderDetail.Tables[1].Select(detailFilter), 1));
                                sb.Append(AddSideDishDiv(dsOrderDetail.Tables[7].Select(detailFilter), 1));
                                if (!drs["DishComment"].Equals(DBNull.Value) && drs["DishComment"].ToString().Length > 0)
                                {
                                    // Free text from the database passes through HtmlText so it
                                    // cannot break out of the surrounding markup.
                                    sb.Append("<div><p style='padding-left:15px;color:#666;padding-bottom:5px;margin:0px'>Note: {SpecialInstruction}</p></div>").Replace("{SpecialInstruction}", HtmlText(drs["DishComment"].ToString()));
                                }
                                break;

                            // An ExpressionPlus line prints only its header and level-1 comments.
                            // No side dish and no special-instruction note are added for it.
                            case (Int16)(DishType.ExpressionPlus):
                                sb.Append(dishTemplate)
                                    .Replace("{DishName}", HtmlText(drs["DishName"].ToString()))
                                    .Replace("{Num}", drs["Quantity"].ToString())
                                    .Replace("{Price}", dishcost.ToString("N2"));
                                sb.Append(AddCommentDiv(dsOrderDetail.Tables[1].Select(detailFilter), 1));
                                break;

                            // Both minus types render as a set built from child dish lines. The
                            // output is the header and its own comments, then each child with
                            // toppings or comments and its note, and finally the side dish.
                            case (Int16)(DishType.ExpressionMinus):
                            case (Int16)(DishType.NewExpressionMinus):
                                sb.Append(dishTemplate)
                                    .Replace("{DishName}", HtmlText(drs["DishName"].ToString()))
                                    .Replace("{Num}", drs["Quantity"].ToString())
                                    .Replace("{Price}", dishcost.ToString("N2"));

                                sb.Append(AddCommentDiv(dsOrderDetail.Tables[1].Select(detailFilter), 1));
                                
                                // Selecting table 0 with OrderDetailId equal to this line's ID
                                // returns the child lines of the combo, because OrderDetailID is
                                // aliased from SuiteID in the query.
                                foreach (DataRow drCombinnation in dsOrderDetail.Tables[0].Select(detailFilter))
                                {
                                    // Child names are bold at a 15px indent. Their comments and
                                    // notes go one level deeper, at 25px.
                                    sb.Append("<div><p  style='padding-left:15px;color:#666;font-weight:bold;padding-bottom:5px;margin:0px'>{DishName}</p></div>").Replace("{DishName}", HtmlText(drCombinnation["DishName"].ToString()));
                                    // advType is reused to hold the child's type. The outer switch
                                    // has already chosen its case, so this assignment does not
                                    // change which case runs.
                                    advType = Convert.ToInt16(drCombinnation["Advanced"]);
                                    if (advType == (Int16)(DishType.Pizza))
                                    {
                                        // A pizza child gets its base and toppings at level 2
                                        // instead of comments. Comments attached to a pizza child
                                        // are therefore not printed here.
                                        sb.Append(AddPizzaDiv(drCombinnation, dsOrderDetail.Tables[2], 2));
                                    }
                                    else
                                    {
                                        sb.Append(AddCommentDiv(dsOrderDetail.Tables[1].Select("OrderDetailId=" + drCombinnation["ID"]), 2));
                                    }

                                    if (!drCombinnation["DishComment"].Equals(DBNull.Value) && drCombinnation["DishComment"].ToString().Length > 0)
                                    {
                                        sb.Append("<div><p style='padding-left:25px;color:#666;padding-bottom:5px;margin:0px'>Note: {SpecialInstruction}</p></div>").Replace("{SpecialInstruction}", HtmlText(drCombinnation["DishComment"].ToString()));
                                    }
                                }
                                sb.Append(AddSideDishDiv(dsOrderDetail.Tables[7].Select(detailFilter), 1));
                                break;

                            // A Meal line renders in the same sequence as a Normal one: header,
                            // level-1 comments, the first side dish, then the note.
                            case (Int16)(DishType.Meal):
                                sb.Append(dishTemplate)
                                    .Replace("{DishName}", HtmlText(drs["DishName"].ToString()))
                                    .Replace("{Num}", drs["Quantity"].ToString())
                                    .Replace("{Price}", dishcost.ToString("N2"));

                                sb.Append(AddCommentDiv(dsOrderDetail.Tables[1].Select(detailFilter), 1));
                                sb.Append(AddSideDishDiv(dsOrderDetail.Tables[7].Select(detailFilter), 1));
                                if (!drs["DishComment"].Equals(DBNull.Value) && drs["DishComment"].ToString().Length > 0)
                                {
                                    sb.Append("<div><p style='padding-left:15px;color:#666;padding-bottom:5px;margin:0px'>Note: {SpecialInstruction}</p></div>").Replace("{SpecialInstruction}", HtmlText(drs["DishComment"].ToString()));
                                }
                                break;

                            // A Pizza line shows its base, split and toppings through the public
                            // AddPizzaDiv instead of comments, and it gets no side-dish line.
                            case (Int16)(DishType.Pizza):
                                sb.Append(dishTemplate)
                                    .Replace("{DishName}", HtmlText(drs["DishName"].ToString()))
                                    .Replace("{Num}", drs["Quantity"].ToString())
                                    .Replace("{Price}", dishcost.ToString("N2"));

                                sb.Append(AddPizzaDiv(drs, dsOrderDetail.Tables[2], 1));
                                if (!drs["DishComment"].Equals(DBNull.Value) && drs["DishComment"].ToString().Length > 0)
                                {
                                    sb.Append("<div><p style='padding-left:15px;color:#666;padding-bottom:5px;margin:0px'>Note: {SpecialInstruction}</p></div>").Replace("{SpecialInstruction}", HtmlText(drs["DishComment"].ToString()));
                                }
                                break;

                            // A Combination passes the parent row together with its chosen items
                            // (set 3), modules (set 4) and parts (set 5), each narrowed to this
                            // line by detailFilter. GetCombinationDiv then decides how they are
                            // grouped.
                            case (Int16)(DishType.Combination):

                                sb.Append(dishTemplate)
                                     .Replace("{DishName}", HtmlText(drs["DishName"].ToString()))
                                     .Replace("{Num}", drs["Quantity"].ToString())
                                     .Replace("{Price}", dishcost.ToString("N2"));

                                sb.Append(AddCommentDiv(dsOrderDetail.Tables[1].Select(detailFilter), 1));
                                sb.Append(GetCombinationDiv(drs, dsOrderDetail.Tables[3].Select(detailFilter), dsOrderDetail.Tables[4].Select(detailFilter), dsOrderDetail.Tables[5].Select(detailFilter)));
                                sb.Append(AddSideDishDiv(dsOrderDetail.Tables[7].Select(detailFilter), 1));
                                if (!drs["DishComment"].Equals(DBNull.Value) && drs["DishComment"].ToString().Length > 0)
                                {
                                    sb.Append("<div><p style='padding-left:15px;color:#666;padding-bottom:5px;margin:0px'>Note: {SpecialInstruction}</p></div>").Replace("{SpecialInstruction}", HtmlText(drs["DishComment"].ToString()));
                                }
                                break;
                        }
                        // A per-line discount is printed only when the line's CountPrice is
                        // positive, formatted with two decimals and wrapped as "(-x.xx)".
                        if (!drs["CountPrice"].Equals(DBNull.Value) && Convert.ToDecimal(drs["CountPrice"]) > decimal.Zero)
                        {
                            // F2 always gives two decimals. For example, a CountPrice of 1.5
                            // prints as 'Discount: (-1.50)'.
                            sb.Append("<div><p  style='padding-left:15px;color:#666;padding-bottom:5px;margin:0px'>Discount: {SpecialInstruction}</p></div>").Replace("{SpecialInstruction}", "(-" + string.Format("{0:F2}", Convert.ToDecimal(drs["CountPrice"])) + ")");
                        }
                    }
                }
                // Side dishes print only when they are top-level (OrderDetailID "0"), have
                // Advanced 2 and have SuiteIndex 0. Side dishes belonging to a dish are shown
                // under that dish by AddSideDishDiv.
                foreach (DataRow dr in dsOrderDetail.Tables[7].Rows)
                {
                    // Same layout as dishTemplate: the encoded name on the left, quantity and euro
                    // amount on the right.
                    const string sideDishTemplate = @"
                <div style='position: relative;padding: 5px 0;overflow: hidden;color: #666666;'>
					<p  style='float:left;font-weight:bold;width:60%;word-break:break-all;margin:0px'>{DishName}</p>
                    <div style='float:right;min-width:20%;'>
					<span style='float:left'>×{Num}</span>
					<span style='float: right;'>€ {Price}</span>
                    </div>
				</div>";
                    // Matches comments and side dishes attached to this side-dish line through
                    // their OrderDetailId.
                    string detailFilter = "OrderDetailId=" + dr["ID"];
                    decimal s1 = 0;
                    foreach (DataRow tmpdr in dsOrderDetail.Tables[1].Select(detailFilter)) {
                        s1 += Convert.ToDecimal(tmpdr["Price"]);
                    }
                    decimal s2 = 0;
                    foreach (DataRow tmpdr in dsOrderDetail.Tables[7].Select(detailFilter)) {
                        s2 += Convert.ToDecimal(tmpdr["Price"]);
                    }
                    // Line amount computed as in the main loop. For example, a unit price of 1.20
                    // and a quantity of 3 give 3.60, printed with N2.
                    var dishcost = Convert.ToDecimal(dr["Price"]) * Convert.ToInt32(dr["Quantity"]);
                    if (dr["OrderDetailID"].ToString().Equals("0") && dr["Advanced"].Equals(2) && dr["SuiteIndex"].Equals(0))
                    {
                        sb.Append(sideDishTemplate)
                            .Replace("{DishName}", HtmlText(dr["DishName"].ToString()))
                            .Replace("{Num}", dr["Quantity"].ToString()).Replace("{Price}", dishcost.ToString("N2"));
                        // Only comments follow a top-level side dish. Further side dishes attached
                        // to it are not printed.
                        sb.Append(AddCommentDiv(dsOrderDetail.Tables[1].Select(detailFilter), 1));
                    }
                }

                //收费项目
                const string szParOrderFirst = "<div  style='padding-top: 8px !important;position:relative;padding:10px 0;color:#666666'><div style='overflow: hidden; float: right; clear: both; min-width: 220px; width: 20%;'><span style='float: left;'>{ChargeType}</span><span style='float: right;'>€ {ChargePrice}</span></div></div>";
                // Template for every middle charge line. szParOrderTotal differs only by bold
                // text, and szParOrderFirst only by its !important padding.
                string szParOrder = "<div  style='padding-top: 8px;position:relative;padding:10px 0;color:#666666'><div style='overflow: hidden; float: right; clear: both; min-width: 220px; width: 20%;'><span style='float: left;'>{ChargeType}</span><span style='float: right;'>€ {ChargePrice}</span></div></div>";
                const string szParOrderTotal = "<div  style='padding-top: 8px;position:relative;padding:10px 0;color:#666666;font-weight:bold'><div style='overflow: hidden; float: right; clear: both; min-width: 220px; width: 20%;'><span style='float: left;'>{ChargeType}</span><span style='float: right;'>€ {ChargePrice}</span></div></div>";
                //Sub-Total
                string ChargeInfo = "";
                // The first charge row uses the template with !important padding, so the sub-total
                // keeps its spacing.
                ChargeInfo += szParOrderFirst.Replace("{ChargeType}", "Sub-Total:").Replace("{ChargePrice}", String.Format("{0:F2}", TotalCost));
                
                //OrderDiscount
                if (!CountPrice.Equals(decimal.Zero))
                {
                    // Discount lines put a '-' in the format string, so a CountPrice of 2 prints
                    // '€ -2.00'. Added charges print without a sign.
                    ChargeInfo += szParOrder.Replace("{ChargeType}", "Order Discount:")
                   .Replace("{ChargePrice}", String.Format("-{0:F2}", CountPrice));
                }
                //DeliveryCharge
                if (!DeliveryCharge.Equals(decimal.Zero))
                {
                    // Delivery is printed and added to the total for every order. For a temp order
                    // the sub-total already contains it through Cost.
                    ChargeInfo += szParOrder.Replace("{ChargeType}", "Delivery Charge:").Replace("{ChargePrice}", String.Format("{0:F2}", DeliveryCharge));
                }
                //deposit
                if (!depositPrice.Equals(decimal.Zero))
                {
                    // The deposit is added in the total, so it prints without a minus sign.
                    ChargeInfo += szParOrder.Replace("{ChargeType}", "Deposit Return Scheme:").Replace("{ChargePrice}", string.Format("{0:F2}", depositPrice));
                }

                //优惠编号
                if (!CouponPrice.Equals(decimal.Zero))
                {
                    // CouponPrice may hold the caller's CouponDiscount here, but only when the
                    // stored order had no coupon amount.
                    ChargeInfo += szParOrder.Replace("{ChargeType}", "Coupon Discount:").Replace("{ChargePrice}", String.Format("-{0:F2}", CouponPrice));
                }
                //PaymentFee
                if (!PaymentFee.Equals(decimal.Zero))
                {
                    // The payment and service fees print unsigned and are both added in the total.
                    ChargeInfo += szParOrder.Replace("{ChargeType}", "Online Payment Fee:").Replace("{ChargePrice}", String.Format("{0:F2}", PaymentFee));
                }
                //ServiceFee
                if (!ServiceFee.Equals(decimal.Zero))
                {
                    ChargeInfo += szParOrder.Replace("{ChargeType}", "Online Service Fee:").Replace("{ChargePrice}", String.Format("{0:F2}", ServiceFee));
                }
                // Dish discounts were added into the sub-total. Printing them here and subtracting
                // them in the total brings the total back to the reduced price.
                if (!DishCountPrice.Equals(decimal.Zero))
                {
                    ChargeInfo += szParOrder.Replace("{ChargeType}", "Discount on dish:").Replace("{ChargePrice}", String.Format("-{0:F2}", DishCountPrice));
                }
                //Total
                ChargeInfo += szParOrderTotal.Replace("{ChargeType}", "Total:").Replace("{ChargePrice}", String.Format("{0:F2}", TotalCost-CountPrice+DeliveryCharge-CouponPrice+PaymentFee+ServiceFee+depositPrice-DishCountPrice));
                // Worked total for the line just appended: sub-total 21.50, order discount 2.00,
                // delivery 2.50, coupon 1.00, payment fee 0.30, service fee 0.20, deposit 0 and
                // dish discount 0.50. These give 21.50 − 2.00 + 2.50 − 1.00 + 0.30 + 0.20 − 0.50 =
                // 21.00. The three outer placeholders are filled last.
                return orderTemplate.Replace("{ShopCartList}", sb.ToString()).Replace("{ChargeList}", ChargeInfo).Replace("{ItemNum}", Num.ToString());
            }

        }

        /// <summary>
        /// Builds the combo contents. PrintSeparate 2 on the dish puts every chosen item on one
        /// line joined by SeparateStr. Otherwise each module is rendered on its own, either joined
        /// on one line or broken into parts.
        /// </summary>
        private static string GetCombinationDiv(DataRow drDish, DataRow[] drCombinationDetail, DataRow[] drCombinationModule, DataRow[] drCombinationPart)
        {
            StringBuilder sb = new StringBuilder();
            // PrintSeparate and SeparateStr come from the dish's own row in result set 0, not from
            // the bundle rows.
            int PrintSeparate = Common.Common.ToInt32(drDish["PrintSeparate"]);
            string SeparateStr = Common.Common.ToString(drDish["SeparateStr"]);
            // A PrintSeparate of 2 ignores modules and parts entirely. It joins every chosen item
            // in the row order of result set 3.
            if (PrintSeparate == 2)
            {
                string dishName = "";
                foreach (DataRow drCombinnation in drCombinationDetail)
                {
                    // Names are encoded as they are added. An empty SeparateStr joins them with
                    // nothing in between, so 'Chips' and 'Cola' become 'ChipsCola'.
                    dishName = dishName.Length > 0 ? dishName + SeparateStr + HtmlText(Common.Common.ToString(drCombinnation["Name"])) : dishName = HtmlText(Common.Common.ToString(drCombinnation["Name"]));
                }
                // One paragraph at a 15px indent holds the joined text. Each name was encoded as
                // it was added, so the whole text is not encoded again.
                sb.Append("<div><p style='padding-left:15px;color:#666;padding-bottom:5px'>{DishName}</p></div>").Replace("{DishName}", dishName);
            }
            else
            {
                // Modules come from result set 4, which is DISTINCT over the module and display
                // columns. There is one row per distinct module setting of this combo line, in the
                // order the query returns them.
                foreach (DataRow drModule in drCombinationModule)
                {
                    // DishCombinationId ties this module to its chosen items in set 3 and to its
                    // parts in set 5.
                    int DishCombinationId = Common.Common.ToInt32(drModule["DishCombinationId"]);
                    int ModulePrintSeparate = Common.Common.ToInt32(drModule["PrintSeparate"]);
                    string ModuleSeparateStr = Common.Common.ToString(drModule["SeparateStr"]);
                    // An empty module separator becomes a single space, so joined names never run
                    // together.
                    ModuleSeparateStr = ModuleSeparateStr.Length > 0 ? ModuleSeparateStr : " ";
                    bool IsDisplayTitle = Common.Common.ToBoolean(drModule["IsDisplayTitle"]);
                    string ModuleName1 = Common.Common.ToString(drModule["ModuleName1"]);
                    string ModuleName2 = Common.Common.ToString(drModule["ModuleName2"]);
                    #region print

                    #region
                    // ModulePrintSeparate 2 joins all items of this module (same
                    // DishCombinationId) on one line.
                    if (ModulePrintSeparate == 2)
                    {
                        string dishName = "";
                        foreach (DataRow drCombinnation in drCombinationDetail)
                        {
                            if (Common.Common.ToInt32(drCombinnation["DishCombinationId"]) == DishCombinationId)
                            {
                                // For example, a module separator of ' / ' with the items Burger
                                // and Fries in this module gives 'Burger / Fries'. Items of other
                                // modules are skipped by the DishCombinationId test.
                                dishName = dishName.Length > 0 ? dishName + ModuleSeparateStr + HtmlText(Common.Common.ToString(drCombinnation["Name"])) : HtmlText(Common.Common.ToString(drCombinnation["Name"]));
                            }
                        }
                        sb.Append("<div><p style='padding-left:15px;color:#666;padding-bottom:5px'>{DishName}</p></div>").Replace("{DishName}", dishName);
                    }
                    #endregion

                    #region
                    else
                    {
                        // Parts come from result set 5, where PartId is the BundleIndex alias. An
                        // item in set 3 belongs to a part when both its DishCombinationId and its
                        // PartId match, and set 3 also aliases BundleIndex as PartId.
                        foreach (DataRow drPart in drCombinationPart)
                        {
                            if (Common.Common.ToInt32(drPart["DishCombinationId"]) == DishCombinationId)
                            {
                                // PartId comes from BundleIndex, so items are grouped by their
                                // bundle index within the module.
                                int PartId = Common.Common.ToInt32(drPart["PartId"]);

                                int PartPrintSeparate = Common.Common.ToInt32(drPart["PartPrintSeparate"]);
                                string PartSeparateStr = Common.Common.ToString(drPart["PartSeparateStr"]);
                                bool PrintTitle = Common.Common.ToBoolean(drPart["PrintTitle"]);
                                string PartName1 = Common.Common.ToString(drPart["PartName1"]);
                                string PartName2 = Common.Common.ToString(drPart["PartName2"]);

                                // When the module shows titles, each part gets a "===PartName==="
                                // heading.
                                if (IsDisplayTitle)
                                {
                                    // The heading wraps the encoded PartName1, so a part named
                                    // Drinks prints '===Drinks==='.
                                    sb.Append("<div><p style='padding-left:10px;color:#666;font-weight:bold;padding-bottom:5px'>{DishName}</p></div>").Replace("{DishName}", "===" + HtmlText(PartName1) + "===");
                                }

                                // First-option and all-option display both print one line per
                                // chosen item of the part. Specify-display joins them with the
                                // part separator. Any other value prints nothing for the part.
                                switch (PartPrintSeparate)
                                {
                                    case (int)CmdNumbers.FirstOptionDisplay:
                                    case (int)CmdNumbers.AllOptionDisplay:
                                        foreach (DataRow dr in drCombinationDetail)
                                        {
                                            if (Common.Common.ToInt32(dr["DishCombinationId"]) == DishCombinationId
                                                && Common.Common.ToInt32(dr["PartId"]) == PartId)
                                            {
                                                sb.Append("<div><p style='padding-left:15px;color:#666;padding-bottom:5px'>{DishName}</p></div>").Replace("{DishName}", HtmlText(Common.Common.ToString(dr["Name"])));
                                            }
                                        }
                                        break;
                                    case (int)CmdNumbers.SpecifyDisplay:
                                        // Joins this part's items with PartSeparateStr, so a
                                        // separator of ', ' gives 'Cola, Fanta'. When no item
                                        // matches, the paragraph is still appended, with empty
                                        // text.
                                        string name = "";
                                        foreach (DataRow dr in drCombinationDetail)
                                        {
                                            if (Common.Common.ToInt32(dr["DishCombinationId"]) == DishCombinationId
                                                && Common.Common.ToInt32(dr["PartId"]) == PartId)
                                            {
                                                name = name.Length > 0
                                                    ? name + PartSeparateStr + HtmlText(Common.Common.ToString(dr["Name"]))
                                                    : HtmlText(Common.Common.ToString(dr["Name"]));
                                            }
                                        }
                                        sb.Append("<div><p style='padding-left:15px;color:#666;padding-bottom:5px'>{DishName}</p></div>").Replace("{DishName}", name);
                                        break;
                                }
                            }
                        }
                    }
                    #endregion

                    #endregion
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns "entityId,discount", e.g. "0,0" when no row is found. Orders is used when it
        /// holds a non-null coupon entity for this web order; otherwise TempOrders is read.
        /// </summary>
        internal static string GetCptId(int webOrderId)
        {
            // Both values start at zero, so a missing row or NULL columns still produce a two-part
            // result.
            long cptid = 0;
            decimal cptVal = 0;
            // The id is formatted in as an integer. The batch reads Orders first, and when no
            // Orders row exists or its CouponEntityID is NULL, the TempOrders row is returned
            // instead.
            using (DataTable dt = Common.Common.SqlQuery(string.Format("DECLARE @CouponEntityID bigint;"
                + "select @CouponEntityID=CouponEntityID from Orders where WebOrderID={0}; "
                + "if @CouponEntityID is not null select CouponEntityID,CouponDiscount from Orders where WebOrderID={0} else select CouponEntityID,CouponDiscount from TempOrders where WebOrderID={0}", webOrderId)))
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Both values are parsed from their string form. For example, entity 4021 with
                    // a discount of 2.50 returns '4021,2.50'.
                    cptid = dt.Rows[0]["CouponEntityID"].Equals(DBNull.Value) ? 0 : long.Parse(dt.Rows[0]["CouponEntityID"].ToString());
                    cptVal = dt.Rows[0]["CouponDiscount"].Equals(DBNull.Value) ? decimal.Zero : decimal.Parse(dt.Rows[0]["CouponDiscount"].ToString());
                }
            }
            return cptid + "," + cptVal;
        }

        /// <summary>
        /// Renders comments into the $Comment$ template, one "&gt;&gt;name(price)" per line. The
        /// price appears only when it is positive.
        /// </summary>
        private static string AddCommentDiv(ICollection<DataRow> drComment)
        {
            // Returns an empty string for an empty collection. Otherwise it returns one
            // InfoComment block holding every comment.
            StringBuilder sb = new StringBuilder();
            if (drComment.Count > 0)
            {
                string comment = "";
                foreach (DataRow drs in drComment)
                {
                    // The price is appended through decimal's default ToString, which keeps the
                    // stored scale, so 0.5 and 0.50 print differently. The array overload formats
                    // with F2 instead.
                    comment += ">>" + HtmlText(Convert.ToString(drs["Name"])) + (Convert.ToDecimal(drs["Price"]) > 0 ? "(" + Convert.ToDecimal(drs["Price"]) + ")" : "") + "<br />";
                }
                sb.Append(InfoComment).Replace("$Comment$", comment);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Only the first side-dish row is rendered. Its price is shown in brackets only when
        /// positive.
        /// </summary>
        private static string AddSideDishDiv(DataRow[] drDish, int lvl)
        {
            string str = "";
            if (drDish.Length != 0) {
                // Uses the encoded DishName plus, for a positive price, '(€x)' formatted with N.
                // Under a culture with two default decimals, 1.5 gives '(€1.50)', and a zero or
                // negative price adds nothing.
                str =  "<div><p  style='padding-left:15px;color:#666;font-weight:bold;padding-bottom:5px;margin:0px'>{DishName}{Price}</p></div>".Replace("{DishName}", HtmlText(drDish[0]["DishName"].ToString())).Replace("{Price}", Convert.ToDecimal(drDish[0]["Price"]) > decimal.Zero ? String.Format("(€{0:N})", drDish[0]["Price"]) : "");
            }
            return str;
        }
        /// <summary>
        /// lvl 1 indents 15px and lvl 2 indents 25px. Any other level yields an empty string even
        /// when comments exist.
        /// </summary>
        private static string AddCommentDiv(DataRow[] drComment, int lvl) {
            string str = "";
            if (drComment.Length != 0)
            {
                string comment = "";
                foreach (DataRow drs in drComment)
                {
                    // For example, the comments 'Extra cheese' priced 1 and 'No onion' priced 0
                    // build '>>Extra cheese(1.00)<br />>>No onion<br />'.
                    comment += ">>" + HtmlText(Convert.ToString(drs["Name"])) + (Convert.ToDecimal(drs["Price"]) > decimal.Zero ? "(" + String.Format("{0:F2}", Convert.ToDecimal(drs["Price"])) + ")" : "") + "<br />";
                }
                string comment1="";
                if (lvl == 1)
                {
                    comment1 = "<div><p  style='padding-left:15px;color:#999;padding-bottom:5px;font-style:italic;margin:0px'>{Comment}</p></div>";
                }
                else if (lvl == 2)
                {
                    comment1 = "<div><p  style='padding-left:25px;color:#999;padding-bottom:5px;font-style:italic;margin:0px'>{Comment}</p></div>";
                }
                str = comment1.Replace("{Comment}", comment);
            }
            return str;
        }
        /// <summary>
        /// Template-based pizza rendering. It builds a base/sauce/cheese line, an optional split
        /// line and one labelled row per position that has toppings in result set 2.
        /// </summary>
        private static string AddPizzaDiv(DataRow drs, DataTable dt) {
            StringBuilder sb = new StringBuilder();
            string sauceBaseCheese=HtmlText(Convert.ToString(drs["BaseName"]))+" / "+HtmlText(Convert.ToString(drs["SauceName"]))+" / "+HtmlText(Convert.ToString(drs["CheeseName"]));
            // The "base / sauce / cheese" line is shown only when the text has more than three
            // characters once spaces are removed. The two slashes already count for two, so "A / /
            // " ("A//", 3) is hidden.
            sb.Append(InfoPizzaSauceBaseCheeseTop).Replace("$BaseSauceCheese$", sauceBaseCheese.Replace(" ","").Length>3?sauceBaseCheese:"");

            // A SplitNum of 1 means the whole pizza, so no split line is printed.
            if (Convert.ToInt32(drs["SplitNum"]) != 1) {
                sb.Append(InfoPizzaSplit).Replace("$SplitNum$", drs["SplitNum"].ToString());
            }

            // Positions run from 1 to SplitNum+1. Position 1 maps to "All Over:" and position n
            // maps to side n−1, so SplitNum must stay at or below 8 or NewPartName is indexed out
            // of range.
            for (int i = 1; i < Convert.ToInt32(drs["SplitNum"]) + 2; i++)
            {
                // 'Position in (i)' matches exactly position i for this line's numeric ID.
                // Toppings come back in the table's row order.
                var drs1 = dt.Select(string.Format("OrderDetailId={0} AND Position in ({1})", drs["ID"], i));
                string str = "";
                foreach (DataRow dr in drs1) {
                    str += HtmlText(Convert.ToString(dr["Name"])) + ", ";
                }

                // Drops the trailing ', ', so 'Ham, Olives, ' becomes 'Ham, Olives'. An empty
                // string is left as it is.
                if (str.Length>2) str = str.Remove(str.Length - 2, 2);
                // With a SplitNum of 2, i runs from 1 to 3. Position 1 maps to 'All Over:', 2 to
                // 'Side A:' and 3 to 'Side B:', and a position without toppings prints nothing.
                if (Convert.ToInt32(drs["SplitNum"]) != 1 && drs1.Length != 0) {
                    sb.Append(InfoPizzaTopping).Replace("$Split$", NewPartName[i - 1]).Replace("$Topping$", str);
                }
                // With no split, every position is labelled "All Over:".
                if (Convert.ToInt32(drs["SplitNum"]) == 1 && drs1.Length != 0)
                {
                    sb.Append(InfoPizzaTopping).Replace("$Split$", NewPartName[0]).Replace("$Topping$", str);
                }
            }
            // A "! FREE" marker in topping names (only these three casings) becomes a green FREE
            // badge.
            sb.Replace("! FREE", "<span style='color:#fff;font-size: 12px;font-weight: 700;background:Green;'>FREE</span>").Replace("! free", "<span style='color:#fff;font-size: 12px;font-weight: 700;background:Green;'>FREE</span>").Replace("! Free", "<span style='color:#fff;font-size: 12px;font-weight: 700;background:Green;'>FREE</span>");
            // InfoMealButtom closes the div that InfoPizzaSauceBaseCheeseTop left open. It must
            // stay the last part appended.
            return sb.Append(InfoMealButtom).ToString();
        }
        /// <summary>
        /// Public variant that builds plain paragraphs instead of the $-templates. lvl 1 indents
        /// 15px and any other level indents 25px.
        /// </summary>
        public static string AddPizzaDiv(DataRow drs, DataTable dt,int lvl) {
            // Unlike the private overload, the base/sauce/cheese line is always printed. When all
            // three names are empty it reads ' /  / '.
            string valu = "";

            string sauceBaseCheese = HtmlText(Convert.ToString(drs["BaseName"])) + " / " + HtmlText(Convert.ToString(drs["SauceName"])) + " / " + HtmlText(Convert.ToString(drs["CheeseName"]));
            valu += (lvl == 1
                ? "<div><p  style='padding-left:15px;color:#999;padding-bottom:5px;font-style:italic;margin:0px'>{Base}</p></div>"
                : "<div><p style='padding-left:25px;color:#999;padding-bottom:5px;font-style:italic;margin:0px'>{Base}</p></div>").Replace("{Base}", sauceBaseCheese);
            // A SplitNum of 0 also passes this test and prints 'Split to 0 Sides'. The loop below
            // then checks only position 1.
            if (Convert.ToInt32(drs["SplitNum"]) != 1)
            {
                valu += (lvl == 1
                    ? "<div><p  style='padding-left:15px;color:#999;padding-bottom:5px;font-style:italic;margin:0px'>Split to {SplitNum} Sides</p></div>"
                    : "<div><p  style='padding-left:25px;color:#999;padding-bottom:5px;font-style:italic;margin:0px'>Split to {SplitNum} Sides</p></div>").Replace("{SplitNum}", drs["SplitNum"].ToString());
            }

            // A SplitNum of 1 runs i over 1 and 2, and toppings found at either position are
            // labelled with NewPartName[0]. With any other SplitNum, position i uses NewPartName[i
            // − 1].
            for (int i = 1; i < Convert.ToInt32(drs["SplitNum"]) + 2; i++)
            {
                var drs1 = dt.Select(string.Format("OrderDetailId={0} AND Position in ({1})", drs["ID"], i));
                string str = "";
                foreach (DataRow dr in drs1)
                {
                    str += HtmlText(Convert.ToString(dr["Name"])) + ", ";
                }

                if (str.Length > 2) str = str.Remove(str.Length - 2, 2);
                if (Convert.ToInt32(drs["SplitNum"]) != 1 && drs1.Length != 0)
                {
                    valu += (lvl == 1
                        ? "<div><p  style='padding-left:15px;color:#999;padding-bottom:5px;font-style:italic;margin:0px'>{Split}:{Topping}</p></div>"
                        : "<div><p  style='padding-left:25px;color:#999;padding-bottom:5px;font-style:italic;margin:0px'>{Split}:{Topping}</p></div>").Replace("{Split}", NewPartName[i - 1]).Replace("{Topping}", str);

                }
                if (Convert.ToInt32(drs["SplitNum"]) == 1 && drs1.Length != 0)
                {
                    valu += (lvl == 1
                        ? "<div><p  style='padding-left:15px;color:#999;padding-bottom:5px;font-style:italic;margin:0px'>{Split}:{Topping}</p></div>"
                        : "<div><p  style='padding-left:25px;color:#999;padding-bottom:5px;font-style:italic;margin:0px'>{Split}:{Topping}</p></div>").Replace("{Split}", NewPartName[0]).Replace("{Topping}", str);
                }
            }
            return valu;
        }
        /// <summary>
        /// WebUtility.HtmlEncode turns characters such as &lt;, &gt;, &amp; and quotes into
        /// entities. Dish, comment, topping and part names pass through it before they enter
        /// markup.
        /// </summary>
        private static string HtmlText(string value)
        {
            return WebUtility.HtmlEncode(value);
        }

        /// <summary>
        /// Index 0 is the whole pizza and indices 1–8 are sides A–H, matching the topping Position
        /// minus one.
        /// </summary>
        private static readonly string[] NewPartName = new[]
        {
            "All Over:", "Side A:", "Side B:", "Side C:", "Side D:","Side E:", "Side F:", "Side G:", "Side H:"
        };

        /// <summary>
        /// Sends one trace notification for the first matching row only. The message fields carry
        /// other data: Phone holds the trace number, StaffId holds the web order id, EmailText is
        /// "cost&amp;delivery&amp;name", and the code is "5" with plan -2.
        /// </summary>
        public static void DeleteTrace(int orderId, bool isWeb)
        {
            // The web-id lookup yields constant zeros, so EmailText becomes '0&0&0'. The order-id
            // lookup carries the real cost, delivery charge and customer name.
            using (DataTable dt = isWeb ? GetTraceNumByWebId(orderId.ToString()) : GetTraceNumByOrderId(orderId.ToString()))
            {
                // No Trace row means no notification is sent.
                if (dt.Rows.Count == 0) return;
                StMessage message = new StMessage();
                message.Email = dt.Rows[0]["Email"].ToString();
                message.EmailText = dt.Rows[0]["Cost"] + "&" + dt.Rows[0]["DeliveryCharge"] + "&" + dt.Rows[0]["Name"];
                message.MessagText = "5";
                message.OrderId = Convert.ToInt32(dt.Rows[0]["OrderID"]);
                message.Phone = dt.Rows[0]["TraceNum"].ToString();
                message.PlanId = -2;
                message.StaffId = Convert.ToInt32(dt.Rows[0]["WebOrderID"]);
                MessageBiz.SendMessage(message);
            }
        }

        /// <summary>
        /// Keeps only the entries that parse as long, trimmed. For example, "1, x,3" becomes "1,3".
        /// Null or empty input gives "".
        /// </summary>
        private static string ToSafeIdList(string idlist)
        {
            // Callers in this class pass a single int rendered as text, which always parses.
            if (string.IsNullOrEmpty(idlist)) return "";
            return string.Join(",", idlist.Split(',').Select(x => x.Trim()).Where(x => { long id; return long.TryParse(x, out id); }));
        }

        /// <summary>
        /// The web-id lookup has no order row, so Cost, DeliveryCharge, Name and Email come back as
        /// constant 0.
        /// </summary>
        public static DataTable GetTraceNumByWebId(string idlist)
        {
            return
                Common.Common.SqlQuery(string.Format(
                    "Select TraceNum,0 as Cost,0 as DeliveryCharge,Trace.WebOrderID,Trace.OrderID,0 as Name,0 as Email from " +
                                         " Trace where Trace.WebOrderID in ({0})", ToSafeIdList(idlist)));
        }
        public static DataTable GetTraceNumByOrderId(string idlist)
        {
            // Trace is inner-joined, so an order with no trace row returns nothing. Customer is
            // left-joined, so Name and Email are NULL without a customer, and DeleteTrace's
            // ToString turns them into empty text.
            return Common.Common.SqlQuery(string.Format("Select TraceNum,Orders.Cost,Orders.DeliveryCharge,Trace.WebOrderID,Trace.OrderID,Customer.Name,Customer.Email from " +
                                                         " Orders inner join Trace on Orders.ID=Trace.OrderId left join Customer on Orders.CustomerID=Customer.ID where Orders.ID in ({0})", ToSafeIdList(idlist)));
        }
        public static string GetShopNotRespondTimeByShopId(int shopid)
        {
            // Reads NotRespondTime from the Shop table through SqlGetId and returns it as text.
            return Common.Common.SqlGetId(string.Format("Select NotRespondTime From Shop", shopid));
        }
        public static DataTable GetTempPayTransaction(int orderId)
        {
            // Returns every column of the temp order's payment rows. InsertOrderTransaction uses
            // their Amount and PayType.
            return Common.Common.SqlQuery("select * from TempPayTransaction where OrderID=" + orderId);
        }
        /// <summary>
        /// Each temp payment is copied with zero change. The insert is skipped when the last 5
        /// seconds already hold more payments of the same order, type, amount and staff than the
        /// table lists equal ones before it, so a repeated call does not double the payments while
        /// equal payments of one call are all kept.
        /// </summary>
        public static void InsertOrderTransaction(int orderId, int staffId, DataTable dtOrderTransaction)
        {
            List<SqlList> arlSql = new List<SqlList>();
            if (dtOrderTransaction.Rows.Count > 0)
            {
                // For example, two rows each with PayType 1 and Amount 10: the first gets @Earlier
                // 0 and inserts only when no matching payment exists in the last 5 seconds. The
                // second gets 1 and inserts while at most one exists, which is the first. A repeat
                // within 5 seconds finds 2 for both and skips them.
                for (int i = 0; i < dtOrderTransaction.Rows.Count; i++)
                {
                    // The row is captured so that the @Earlier lambda compares earlier rows
                    // against this row's PayType and Amount.
                    var row = dtOrderTransaction.Rows[i];
                    // Change is always stored as 0, so the duplicate check matches only earlier
                    // inserts with zero change by the same staff id.
                    arlSql.Add(new SqlList
                    {
                        SqlArr = new[] { "if (select count(id) from OrderTransaction where OrderID=@OrderId and PaidType=@PayType and Amount = @Amount and Change=@payChange and DATEADD(SS, 5, PaidTime)>=GETDATE() and StaffID=@staffId)<=@Earlier begin INSERT INTO OrderTransaction (orderId, PaidType, Amount, Change, PaidTime, StaffID) VALUES (@OrderId, @PayType, @Amount, @payChange, GetDate(), @staffId) end; ", "", "" },
                        Spar = new[]{
						new SqlParameter("@OrderId", orderId),
						new SqlParameter("@Amount",dtOrderTransaction.Rows[i]["Amount"].ToDecimal()),
                        new SqlParameter("@payChange",0m),
						new SqlParameter("@PayType", dtOrderTransaction.Rows[i]["PayType"]),
						new SqlParameter("@staffId",staffId),
						new SqlParameter("@Earlier", dtOrderTransaction.Rows.Cast<DataRow>().Take(i).Count(r => r["PayType"].Equals(row["PayType"]) && r["Amount"].ToDecimal() == row["Amount"].ToDecimal())),
					}
                    });
                }
            }
            if (arlSql.Count > 0)
            {
                // All inserts go to SqlExecBatch in one call. Nothing is executed when the table
                // is empty.
                Common.Common.SqlExecBatch(arlSql);

            }
        }
        /// <summary>
        /// Cancels a web order. A temp order is first turned into a real one carrying its payments
        /// and coupon, and then the real order is cancelled. couponDiscount is returned to the
        /// caller from the temp order.
        /// </summary>
        public static void CancelWebOrder(int orderId, ref decimal couponDiscount)
        {
            // orderId is a TempOrders ID. When no row is found the method returns and leaves the
            // caller's couponDiscount unchanged.
            DataTable dt = GetOrderDetail(orderId);
            if (dt.Rows.Count > 0) {
                string PhoneNumber = Common.Common.CheckCellPhone(dt.Rows[0]["PhoneNumber"].ToString());
                if (PhoneNumber.Length > 0)
                {
                    // Issued coupons are undone only when the phone number passes the cell-phone
                    // check.
                    MarketingBiz.NcCouponIssueUndo(PhoneNumber, orderId);
                }
                // RealOrderID and WebOrderID are converted without a DBNull check, so the query
                // must return values for both.
                int RealOrderID = Convert.ToInt32(dt.Rows[0]["RealOrderID"]);
                int WebOrderId = Convert.ToInt32(dt.Rows[0]["webOrderId"]);
                string BusinessId = GetBusinessID();
                // Each remaining money or id column falls back to 0 when it is NULL.
                var Cost = (dt.Rows[0]["Cost"].Equals(DBNull.Value) ? 0 : Convert.ToDecimal(dt.Rows[0]["Cost"]));
                var Vat = (dt.Rows[0]["Vat"].Equals(DBNull.Value) ? 0 : Convert.ToDecimal(dt.Rows[0]["Vat"]));
                var DeliveryCharge = (dt.Rows[0]["DeliveryCharge"].Equals(DBNull.Value) ? 0 : Convert.ToDecimal(dt.Rows[0]["DeliveryCharge"]));
                //PayOrders用到优惠金额
                couponDiscount = (dt.Rows[0]["CouponDiscount"].Equals(DBNull.Value) ? 0 : Convert.ToDecimal(dt.Rows[0]["CouponDiscount"]));
                var CouponDiscountRate = (dt.Rows[0]["CouponDiscountRate"].Equals(DBNull.Value) ? 0 : Convert.ToDecimal(dt.Rows[0]["CouponDiscountRate"]));
                var CouponId = (dt.Rows[0]["CouponId"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dt.Rows[0]["CouponId"]));
            
                var CouponEntityID = (dt.Rows[0]["CouponEntityID"].Equals(DBNull.Value) ? 0 : Convert.ToInt64(dt.Rows[0]["CouponEntityID"]));
                var CouponDiscountValue = (dt.Rows[0]["CouponDiscountValue"].Equals(DBNull.Value) ? 0 : Convert.ToDecimal(dt.Rows[0]["CouponDiscountValue"]));
                // OrderType falls back to 0 when NULL. PayOrders indexes its per-type array with
                // OrderType − 1.
                var OrderType = (dt.Rows[0]["OrdertypeID"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dt.Rows[0]["OrdertypeID"]));
                var CustomerID = (dt.Rows[0]["CustomerID"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dt.Rows[0]["CustomerID"]));
                // Cost includes delivery from here on, both for PayOrders and for the customer's
                // expenditure correction.
                Cost += DeliveryCharge;
                //动态表中无记录，订单为临时订单
                if (RealOrderID == 0) {
                    // The order is released from its terminal and shift before conversion.
                    CheckOutWebOrders(orderId);
                    //获取支付交易
                    DataTable dtOrderTransaction = GetTempPayTransaction(orderId);
                    // An empty business id is passed as 0.
                    RealOrderID = PayOrders(orderId, Cost, decimal.Zero, decimal.Zero, Vat, Common.Common.StaffId, DeliveryCharge, "", BusinessId.Length > 0 ? Convert.ToInt32(BusinessId) : 0, 0, 0, couponDiscount, CouponDiscountRate, CouponId, CouponEntityID, CouponDiscountValue, OrderType);
                    //生成动态表订单交易
                    if (dtOrderTransaction.Rows.Count > 0) {
                        // Payments are copied only after PayOrders returns, because they are
                        // written against the new real order id.
                        InsertOrderTransaction(RealOrderID, Common.Common.StaffId, dtOrderTransaction);
                    }
                    //客户订单次数
                    if (CustomerID != 0)
                    {
                        // The order count is raised here and lowered again by
                        // CancelCustomerOrderQty below, so a converted-then-cancelled order leaves
                        // the count unchanged.
                        UpdateCustomerOrderQty(CustomerID);
                    }
                }
                // RealOrderID 0 here means the conversion produced no order, and the cancel steps
                // are skipped.
                if (RealOrderID != 0) {
                    if (CustomerID != 0)
                    {
                       // Removes one order from the count and subtracts Cost, which already
                       // includes delivery. For example, a cost of 18.00 plus delivery of 2.50
                       // takes 20.50 off Expenditure.
                       CancelCustomerOrderQty(CustomerID, Cost);
                    }
                    // Type 2 undoes the coupon on the real order. It runs before the cancel so
                    // that Cost and VAT are corrected first.
                    UndoCouponUse(RealOrderID, 2,CouponEntityID,RealOrderID,Common.Common.StaffId);
                    // Resolves to the (int, int) overload, not this method. That overload flags
                    // the real order cancelled and stamps WebOrders.ReadyTime.
                    CancelWebOrder(RealOrderID, Common.Common.StaffId);
                    // Points the web order's Trace rows at the real order id, so later trace
                    // lookups by order id find them.
                    UpdateTrace(RealOrderID, WebOrderId);
                }
            }
        }

        /// <summary>
        /// Returns the newest open business (EndTime null) or an empty string. TABLOCKX takes an
        /// exclusive table lock for the statement.
        /// </summary>
        public static string GetBusinessID()
        {
            return Common.Common.SqlGetId("SELECT TOP 1 ID FROM Business WITH (TABLOCKX) WHERE EndTime IS NULL ORDER BY ID DESC", null, false);
        }
        /// <summary>
        /// customer订单次数--
        /// </summary>
        /// <param name="customerId"></param>
        internal static void CancelCustomerOrderQty(int customerId,decimal orderCost)
        {
            // OrderQty never goes below 0. Expenditure stays 0 when null or 0; otherwise the cost
            // is subtracted even if the result becomes negative.
            string sqlStr = "Update Customer SET OrderQty = (CASE WHEN (OrderQty is NULL OR OrderQty=0) THEN 0 ELSE OrderQty - 1 END)," +
                            "Expenditure=(CASE WHEN (Expenditure IS NULL OR Expenditure=0) THEN 0 ELSE Expenditure-@cost END) WHERE ID = @customerId";
            // For example, OrderQty 3 and Expenditure 20 with a cost of 25 give OrderQty 2 and
            // Expenditure −5.
            SqlParameter[] pars = new SqlParameter[]
            {
               new SqlParameter("@customerId", customerId) ,
               new SqlParameter("@cost", orderCost) ,
            };
            Common.Common.Sqlexec(sqlStr, pars);
        }
        /// <summary>
        /// Does nothing unless a coupon entity is set. Type 1 addresses a temp order and type 2 a
        /// real order. The notification carries the type as its text and uses plan -6.
        /// </summary>
        public static void UndoCouponUse(int orderId, int type, long CpEtyId, int RealOrderId, int ShiftId) {
            if (CpEtyId > 0)
            {
                // The database undo runs first, then the notification, then, for type 2, the VAT
                // rebuild.
                UndoUseCoupon(orderId, type, ShiftId);
                StMessage mes = new StMessage();
                mes.Email = "";
                mes.EmailText = "";
                // The message text is the type number, so it reads '1' or '2'. Any other type
                // sends order id 0.
                mes.MessagText = type.ToString();
                int orderid=0;
                switch (type)
                {
                    case 1: orderid = orderId; break;
                    case 2: orderid = RealOrderId; break;
                    default: orderid = 0; break;
                }
                mes.OrderId = orderid;
                mes.Phone = "";
                mes.PlanId = -6;
                mes.StaffId = Common.Common.StaffId;
                MessageBiz.SendMessage(mes);
                // Undoing a coupon on a real order changes its Cost, so the per-rate VAT rows are
                // rebuilt.
                if (type == 2) UpdateOrderVat(orderId);
            }
        }
        /// <summary>
        /// Compares recomputed VAT (table 0) with stored OrderVat rows (table 1). OpID 1 means
        /// update, 2 means insert and 3 means unchanged. Stored rows left at their loaded OpID of 0
        /// are deleted. Rows with VatConfigID 0 are never written.
        /// </summary>
        internal static void UpdateOrderVat(int orderId)
        {
            // The procedure returns the recomputed per-rate totals as table 0 and the stored
            // OrderVat rows, with an OpID column, as table 1.
            using (DataSet dsOrderVat = Common.Common.SqlQueryBySelect("GetOrderVat_Procedure", 
                new[]{new SqlParameter("@orderId",orderId)})) {
                for (int i = 0; i < dsOrderVat.Tables[0].Rows.Count; i++) {
                    decimal VatAmount = Convert.ToDecimal(dsOrderVat.Tables[0].Rows[i]["VatAmount"]);
                    decimal VatRevenue = Convert.ToDecimal(dsOrderVat.Tables[0].Rows[i]["VatRevenue"]);
                    // VatConfigID is matched as quoted text. Only the first matching stored row is
                    // touched, so any other stored row with the same VatConfigID keeps OpID 0 and
                    // is deleted below.
                    DataRow[] drs = dsOrderVat.Tables[1].Select(string.Format("VatConfigID = '{0}'", dsOrderVat.Tables[0].Rows[i]["VatConfigID"]));
                    if (drs.Length > 0) {
                        // A stored row is marked for update only when its amount or revenue
                        // differs. For example, stored 4.60/20.00 against recomputed 4.37/19.00
                        // sets OpID 1.
                        if (Convert.ToDecimal(drs[0]["VatAmount"]) != VatAmount || Convert.ToDecimal(drs[0]["VatRevenue"]) != VatRevenue) {
                            drs[0]["VatAmount"] = VatAmount;
                            drs[0]["VatRevenue"] = VatRevenue;
                            drs[0]["OpID"] = 1;
                        }
                        else {
                            drs[0]["OpID"] = 3;
                        }
                    }
                    else {
                        // A rate with no stored row becomes a new row with OpID 2. It has no ID,
                        // so the insert below takes its order id from the method argument.
                        DataRow dr = dsOrderVat.Tables[1].NewRow();
                        dr["VatConfigID"] = Convert.ToInt32(dsOrderVat.Tables[0].Rows[i]["VatConfigID"]);
                        dr["VatAmount"] = VatAmount;
                        dr["VatRevenue"] = VatRevenue;
                        dr["OpID"] = 2;
                        dsOrderVat.Tables[1].Rows.Add(dr);
                    }
                }
                List<Common.SqlStruct> sqlstr = new List<SqlStruct>();
                // Every row of table 1, including those added above, becomes at most one statement
                // according to its OpID. OpID 3 produces none.
                for (int i = 0; i < dsOrderVat.Tables[1].Rows.Count; i++) {
                    if (!dsOrderVat.Tables[1].Rows[i]["VatConfigID"].Equals(0)) {
                        switch (Convert.ToInt32(dsOrderVat.Tables[1].Rows[i]["OpID"])) {
                            case 0:
                                // Despite its name, @OrderId here carries the OrderVat row ID, not
                                // an order id.
                                sqlstr.Add(new SqlStruct {
                                    SqlText = "DELETE FROM OrderVat WHERE ID = @OrderId;",
                                    Sp = new List<SqlParameter>
                                {
                                    new SqlParameter("@OrderId",dsOrderVat.Tables[1].Rows[i]["ID"])
                                }
                                });
                                break;
                            case 1:
                                sqlstr.Add(new SqlStruct {
                                    SqlText = "UPDATE OrderVat SET VatAmount = @VatAmount, VatRevenue = @VatRevenue WHERE ID = @OrderVatID;",
                                    Sp = new List<SqlParameter>
                                {
                                    new SqlParameter("@VatAmount",dsOrderVat.Tables[1].Rows[i]["VatAmount"]),
                                    new SqlParameter("@VatRevenue",dsOrderVat.Tables[1].Rows[i]["VatRevenue"]),
                                    new SqlParameter("@OrderVatID", dsOrderVat.Tables[1].Rows[i]["ID"])
                                }
                                });
                                break;
                            // Inserted rows take orderId from the method argument, because the new
                            // DataRow sets only VatConfigID, amounts and OpID.
                            case 2:
                                sqlstr.Add(new SqlStruct {
                                    SqlText = "INSERT INTO OrderVat(orderId, VatConfigID, VatAmount, VatRevenue) VALUES(@OrderID,@VatConfigID,@VatAmount,@VatRevenue);",
                                    Sp = new List<SqlParameter>
                                {
                                    new SqlParameter("@OrderID",orderId),
                                    new SqlParameter("@VatConfigID",dsOrderVat.Tables[1].Rows[i]["VatConfigID"]),
                                    new SqlParameter("@VatAmount",dsOrderVat.Tables[1].Rows[i]["VatAmount"]),
                                    new SqlParameter("@VatRevenue",dsOrderVat.Tables[1].Rows[i]["VatRevenue"])
                                }
                                });
                                break;
                        }
                    }
                }
                // All changes run in one call, so they are applied together.
                if (sqlstr.Count > 0) { Common.Common.SqlExectran(sqlstr, 1); }
            }

        }
        public static void UndoUseCoupon(int orderId, int type, int shiftId) {
            // Any type other than 1 or 2 leaves the statement text empty.
            string sqltext = "";
            if (type.Equals(2)) {
                // Type 2 adds the coupon discount back onto Cost, clears the coupon fields, and
                // logs the release in CouponUseByPOS with IsUse 0 against the real order.
                sqltext = "   declare @CpEtyId bigint;   select @CpEtyId=CouponEntityID from Orders where ID=@OrderID;   update Orders set Cost+=CouponDiscount,CouponEntityID=0,CouponID=0,CouponDiscount=0,CouponDiscountRate=0,CouponDiscountValue=0 where ID=@OrderID;    if(@CpEtyId>0)   \tinsert into CouponUseByPOS(StaffID,ShiftID,TempOrderID,OrderID,CpEtyID,IsUse,Recordtime) values(@StaffID,@ShiftID,null,@OrderID,@CpEtyId,0,GETDATE());   ";
            }
            else if (type.Equals(1)) {
                // Type 1 clears the coupon fields on the temp order without touching Cost and logs
                // the release against the temp order.
                sqltext = "   declare @CpEtyId bigint;   select @CpEtyId=CouponEntityID from TempOrders where ID=@OrderID;   update TempOrders set CouponEntityID=0,CouponID=0,CouponDiscount=0,CouponDiscountRate=0,CouponDiscountValue=0 where ID=@OrderID;   if(@CpEtyId>0)   \tinsert into CouponUseByPOS(StaffID,ShiftID,TempOrderID,OrderID,CpEtyID,IsUse,Recordtime) values(@StaffID,@ShiftID,@OrderID,null,@CpEtyId,0,GETDATE());   ";
            }
            // StaffID always comes from Common.StaffId, while ShiftID is whatever the caller
            // passes.
            Common.Common.Sqlexec(sqltext, new SqlParameter[] {
                new SqlParameter("@StaffID",Common.Common.StaffId),
                new SqlParameter("@OrderID",orderId),
                new SqlParameter("@ShiftID",shiftId),
            }, 0);
            // Logs the order id, type and shift id for every call, whichever branch ran.
            Common.Common.SaveLogicText(1, "EposServer OrderBiz UndoUseCoupon orderId:" + orderId + "  type:" + type + "  shiftId:" + shiftId, true, false);
        }

        /// <summary>
        /// Relinks every Trace row of the web order to the given order id.
        /// </summary>
        public static void UpdateTrace(int orderId, int webOrderId)
        {
            // A web order id of 0 means there is no trace to relink.
            if(webOrderId!=0)
            Common.Common.Sqlexec("UPDATE Trace SET OrderId=@OrderID WHERE WebOrderId=@webOrderId", new[]{
                new SqlParameter("@OrderID",orderId),
                new SqlParameter("@webOrderId", webOrderId)
            });
        }
        /// <summary>
        /// customer订单次数加1
        /// </summary>
        /// <param name="customerId"></param>
        internal static void UpdateCustomerOrderQty(int customerId)
        {
            // A NULL count is treated as 0, so a customer's first order sets OrderQty to 1, and 4
            // becomes 5.
            string sqlStr = "Update Customer SET OrderQty = CASE WHEN OrderQty is NULL THEN 1 ELSE OrderQty + 1 END WHERE ID = @customerId";
            SqlParameter[] pars = new SqlParameter[]
            {
               new SqlParameter("@customerId", customerId) ,
            };
            Common.Common.Sqlexec(sqlStr, pars);
         
        }
        /// <summary>
        /// Moves a temp order into Orders through OrderFromTempToReal and returns the new id from
        /// the output parameter.
        /// </summary>
        internal static int PayOrders(int tempOrderId, decimal cost, decimal disCountCost, decimal pointCountCost, decimal vat, int staffId, decimal deliveryCharge, string voucherId, int businessId, int realOrderId, decimal credit, decimal couponCountCost, decimal couponCountRate, int couponId, long couponEntityId, decimal couponCountValue, int OrderType) {
            // Holds one slot per order type. OrderType selects element OrderType − 1, so only
            // values 1 to 5 are accepted and any other value throws IndexOutOfRangeException.
            int[] TempInDayNumber=new int[5];
            // rd.Next(1, 4) returns 1, 2 or 3, because the upper bound is exclusive. The result is
            // passed as @RadNum.
            Random rd = new Random();
            SqlParameter[] pars = new SqlParameter[]{
						new SqlParameter("@PointCountPrice",pointCountCost),
						new SqlParameter("@TempOrderID",tempOrderId),
						new SqlParameter("@Cost",cost),
						new SqlParameter("@DisCountCost", disCountCost),
						new SqlParameter("@Vat",  vat),
						new SqlParameter("@StaffID", staffId),
						new SqlParameter("@DeliveryCharge",deliveryCharge),
						new SqlParameter("@VoucherID",voucherId),
						new SqlParameter("@BusinessID",businessId),
						new SqlParameter("@RealOrderID",realOrderId),
						new SqlParameter("@Credit",credit),
                        new SqlParameter("@RadNum",rd.Next(1,4)),
						new SqlParameter("@CouponDiscount",couponCountCost),
						new SqlParameter("@CouponDiscountRate",couponCountRate),
                        new SqlParameter("@CouponDiscountValue",couponCountValue),
						new SqlParameter("@CouponID",couponId),
                        new SqlParameter("@CouponEntityID",couponEntityId),
                        new SqlParameter("@TempInDayNumber",TempInDayNumber[OrderType-1]),
						new SqlParameter("@orderId",SqlDbType.Int)
					};
            // The output parameter must stay at index 18, the last entry, for this line and the
            // returned id.
            pars[18].Direction = ParameterDirection.Output;
            // Runs OrderFromTempToReal through SqlGetIdBySp and converts the id it returns with
            // Convert.ToInt32.
            return Convert.ToInt32(Common.Common.SqlGetIdBySp("OrderFromTempToReal", pars));
        }
        internal static void CancelWebOrder(int orderId, int staffId)
        {
            // Marks the real order cancelled and stamps the linked web order's ready time with the
            // current time.
            string sqlStr = "UPDATE Orders SET IsCanceled=1, CancelStaffID = {1} WHERE ID = {0}; "+
                            "UPDATE WebOrders SET ReadyTime = GetDate() WHERE WebOrderID IN (SELECT WebOrderID FROM Orders WHERE ID = {0})";
            // Both ids are ints formatted into the SQL text. The second statement finds the web
            // order through the Orders row the first statement just updated.
            Common.Common.Sqlexec(string.Format(sqlStr, orderId, staffId));
        }

        /// <summary>
        /// Returns one row per TempOrders ID, joined to its customer, phone and address. A temp
        /// order with no customer still returns a row with NULL customer columns.
        /// </summary>
        internal static DataTable GetOrderDetail(int orderId)
        {
            // Amount is paid minus change and OnlinePayment is PaidType 4, both taken from the
            // real order's transactions. RealOrderID 0 means the temp order was never converted.
            return Common.Common.SqlQuery(String.Format("SELECT Customer.Name,TempOrders.Cost,TempOrders.Vat,TempOrders.ShiftID , "+
                                                        "Customer.Credit, CustomerPhone.PhoneNumber, CustomerAddress.Address, CustomerAddress.DeliveryAreaID, TempOrders.DeliveryCharge, "+
                                                        "Customer.IsBlocked, TempOrders.CustomerID, TempOrders.OrdertypeID, TempOrders.ReadyTime, "+
                                                        "TempOrders.RealOrderID, TempOrders.CustomerPhoneID, TempOrders.CustomerAddressID, TempOrders.DeliveryAreaID, "+
                                                        "(SELECT SUM(Amount - Change) FROM OrderTransaction WHERE (orderId = TempOrders.RealOrderID)) "+
                                                        "AS Amount,(SELECT SUM(Amount) FROM OrderTransaction WHERE (orderId = TempOrders.RealOrderID) "+
                                                        "AND PaidType=4) AS OnlinePayment, TempOrders.CountPrice, TempOrders.IsWebOrder, Customer.Email,Customer.Pcode, "+
                                                        "Customer.WebCustomerID, TempOrders.CreatedTime, TempOrders.CountComment, TempOrders.WebOrderID, "+
                                                        "TempOrders.tableId, TempOrders.TableNumber, TempOrders.CouponID, TempOrders.CouponEntityID, "+
                                                        "TempOrders.CouponDiscount, TempOrders.CouponDiscountRate, TempOrders.CouponDiscountValue, "+
                                                        "(select BusinessId from Shift where id=temporders.shiftid) BusinessId FROM TempOrders "+
                                                        "LEFT OUTER JOIN Customer ON TempOrders.CustomerID = Customer.ID "+
                                                        "LEFT OUTER JOIN CustomerPhone ON TempOrders.CustomerPhoneID = CustomerPhone.ID "+
                                                        "LEFT OUTER JOIN CustomerAddress ON TempOrders.CustomerAddressID = CustomerAddress.ID "+
                                                        "WHERE (TempOrders.ID = {0})", orderId));
        }
        internal static void CheckOutWebOrders(int orderId)
        {
            // Clears EposID, ShiftID and OrderOpenStaff so the temp order is no longer held by a
            // terminal or shift.
            Common.Common.Sqlexec(
                string.Format(
                    "UPDATE TempOrders SET EposID =null, ShiftID = null, OrderOpenStaff = null WHERE ID = {0}", orderId));
        }
    }
}
