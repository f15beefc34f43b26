/*
 * Holds marketing settings and coupon results returned by the back office as JSON. MarketingDao
 * deserializes it from the NcCouponIssue and GetUnionMarketing responses, and reads Code,
 * CouponId, ClUrl and ClUrlMb to update an issued coupon row. Properties missing from the JSON
 * keep their default values.
 */
namespace EposServer.Model
{
    public class MarketingModel
    {
        public bool MarketingTrigger { get; set; }
        public int UnionID { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// When this is false after a successful NcCouponIssue request, the pending row is deleted
        /// instead of issued.
        /// </summary>
        public bool NcCouponTrigger { get; set; }
        public float BudgetPercentage { get; set; }
        public bool OrderSentTrigger { get; set; }
        public bool OrderEmail { get; set; }
        public bool OrderText { get; set; }
        public bool CouponEmail { get; set; }
        public bool CouponText { get; set; }
        public bool CouponReceipt { get; set; }
        public string BrandName { get; set; }
        public string BrandSignature { get; set; }
        public string SenderEmail { get; set; }
        public string SenderName { get; set; }
        public int Currency { get; set; }
        public string BrandLogoUrl { get; set; }
        public string UnionWebSite { get; set; }
        public string UnionWebSiteMb { get; set; }
        public string ClUrl { get; set; }
        public string ClUrlMb { get; set; }
        public string EmailImagesPath { get; set; }
        public int ValidEndDays { get; set; }
        public decimal CalculateRate { get; set; }
        public int CouponId { get; set; }
    }
}
