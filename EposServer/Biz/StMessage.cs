/*
 * A value type that carries one outgoing message: a phone number and text for SMS, an address and
 * body for email, plus plan, order and staff IDs. Because it is a struct, it is copied on
 * assignment, so changing a copy does not change the original.
 */
namespace EposServer.Biz
{
    public struct StMessage
    {
        /// <summary>
        /// 短信手机号
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        ///  电子邮件正文
        /// </summary>
        public string EmailText { get; set; }

        /// <summary>
        ///  电子邮件地址
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// 方案ID
        /// </summary>
        public int PlanId { get; set; }

        /// <summary>
        /// 订单ID
        /// </summary>
        public int OrderId { get; set; }

        /// <summary>
        /// 短信信息 
        /// </summary>
        public string MessagText { get; set; }

        /// <summary>
        ///  员工ID
        /// </summary>
        public int StaffId { get; set; }
    }
}
