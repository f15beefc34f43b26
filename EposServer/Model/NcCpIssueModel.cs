/*
 * Request body serialized to JSON for the back-office NcCouponIssue call.
 */
using System;
namespace EposServer.Model
{
    public class NcCpIssueModel
    {
        public int ShopId;
        public string Mobile = "";
        public int TempOrderId;
        public DateTime OrderTime;
    }
}
