/*
 * Turns queued order and marketing events for one shop into outgoing customer emails, texts and
 * coupon or trace calls. SendMessage routes each StMessage by PlanId. Plans 2, 5, 6 and 7 look up
 * the web order source and marketing settings, then ask GetEmailText to fill an HTML template and
 * an SMS line from the order row that GetOrder reads. The results go out through ServerBiz.Aws
 * with the order id, email and phone AES-encrypted. BeginCheckMarket runs CheckMarket in the
 * background, which issues vouchers and messages from server-supplied plans, and its callback
 * reports how many customers were messaged. The static ShopId, ShopPassWord and ShopUniqueCode
 * must be set before any of these calls.
 */
using EposServer.Common;
namespace EposServer.Biz
{
    using EposServer.Dao;
    using EposServer.Model;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;

    /// <summary>
    /// Has no instance state. Every member reads the static shop fields below, so one process
    /// serves a single shop's settings at a time.
    /// </summary>
    public static class MessageBiz
    {
        /// <summary>
        /// Body used for type 1. StringBuilder.Replace matches placeholders exactly and
        /// case-sensitively, so renaming a brace token here needs the same change in GetEmailText.
        /// </summary>
        private const string MailContent = "Hi {UserName}<br /><br />Your\u00A0online\u00A0order is now being processed by <span style='font-weight:bold;'>{ShopName}</span><br /><br />Store Details:<span style='font-weight:bold;'>{StoreDetails} </span><br />Your Details:<span style='font-weight:bold;color:#003300;'>{userDetails}</span><br />Create Time:<span style='font-weight:bold;'>{createTime}</span><br />Order tracking number: <span style='font-weight:bold;'>{num}</span><br />Special Request:<span style='font-weight:bold;'>{SecialRequest}</span><br />When do you want the order ready:<span style='font-weight:bold;'>{Ready}</span><br />Order Type:<span style='font-weight:bold;'>{OrderType}</span><br /><br />{OrderInfoDiv}<input type='hidden' value='{CptId}{CptIdValue}{CptIdEnd}'/>{TermsDiv}<br /><br />Thank you once more for your custom - Enjoy and Happy Days!<br /><br />Want to track your order online ? <a href='{clickUrl}'>Click here</a><br/><br/><br/>Kind regards,<br />";
        /// <summary>
        /// Body used for type 2 (rejection). {Reason} receives the staff text that comes before the
        /// last '&amp;'. The customer, restaurant and order-info layout is repeated in
        /// MailContent3, 5 and 6, so a layout change usually has to be made in all four.
        /// </summary>
        private const string MailContent2 = "   <div style='padding: 5px;max-width: 680px;background: #f8f8f8;'>       <div style='padding-bottom: 15px; border-bottom: 1px dashed #000;'>           <span style='font-weight: bold;font-size: 1em;'>Hello <span class='name'>{UserName}</span>,</span>           <p  style='padding-left: 11px;font-size:0.9em;'>Your order has been rejected. Reason:<span style='font-weight:bold;'>{Reason}</span></p>           <p  style='padding-left: 11px;font-size:0.9em;'>Please call the store for any further information{Credit}. We apologize for any inconvenience.</p>           <p  style='padding-left: 11px;font-size:0.9em;'>{ShortUnUrl}</p>       </div>       <div style='padding-bottom:15px;border-bottom:1px dashed #000'>           <div style='margin-bottom: 10px;padding-top: 10px;overflow: hidden;'>               <span  style='float:left;font-size:0.9em;font-weight:bold'>{OrderTypeStr}:</span>               <a style='background:url(saasa_03.png) no-repeat center; background-size:100%;float:left;width:20px;margin-left:8px'><img style='height:35px' src='{OrderTypeImg}' /></a>           </div>           <div style='margin-bottom: 10px;overflow: hidden;'>               <span  style='float:left;font-size:0.9em;font-weight:bold'>Customer:</span>               <div style='float:left;padding-left: 5px;'>                   <p  style='font-size:0.9em;margin: 0px 0px 5px 0px;'>                       <span class='name' style='padding-right: 8px;'>{UserName}</span>                   </p>                   <p  style='font-size:0.9em;margin: 5px 0px 0px 0px;'><span class='phone'>{UserPhone}</span></p>                   <p  style='font-size:0.9em;margin: 5px 0px 0px 0px;'><span class='address'>{UserAddress}</span></p>                   <p  style='font-size:0.9em;margin: 5px 0px 0px 0px;'><a class='email' style='color: #007aff;'>{UserEmail}</a></p>               </div>           </div>           <div style='margin-bottom: 10px;overflow: hidden;'>               <span style='float:left;font-size:0.9em;font-weight:bold'>Resturant:</span>               <div style='float:left;padding-left: 5px;'>                   <p  style='font-size:0.9em;margin:0px 0px 5px 0px;'>                       <a class='storename' style='color: #2288ff;' href='{ShopLinkUrl}'>{ShopName}</a>                   </p>                   <p  style='font-size:0.9em;margin: 5px 0px 0px 0px;'>                       <span class='storephone'>{ShopTel}</span>                   </p>                   <p style='font-size:0.9em;margin: 5px 0px 0px 0px;'>                       <span class='storeaddress'>{ShopAddress}</span>                   </p>                   <p  style='font-size:0.9em;margin: 5px 0px 0px 0px;'>                       <span class='storeaddress'>{VatNo}</span>                   </p>               </div>           </div>           <div style='margin-bottom: 10px;overflow: hidden;'>               <span  style='float:left;font-size:0.9em;font-weight:bold'>Order Info:</span>               <div style='float:left;padding-left: 5px;'>                   <p  style='font-size: 0.9em;margin:0px 0px 5px 0px;'>                       <span class='storeaddress'>{TrackNum}</span>                   </p>                   <p  style='font-size:0.9em;margin: 5px 0px 0px 0px;'>                       <span class='storeaddress'>{CreateTime}</span>                   </p>                   <p  style='font-size:0.9em;margin: 5px 0px 0px 0px;'>                       <span class='storeaddress'>{SpecialRequest}</span>                   </p>               </div>           </div>       </div>       {OrderInfoDiv}       <input type='hidden' value='{CptId}{CptIdValue}{CptIdEnd}' />       {TermsDiv}       <br />       <div  style='font-size:0.9em'>           <div  style='clear: both;position:relative;padding:0px 0;color:#666666'>               <span>Regards,</span>           </div>           <div style='position:relative;padding:0px 0;color:#666666;margin-top: 8px;'>               <span>{BrandName}</span>           </div>           <img src='{BrandLogo}' width='120' />       </div>   </div>   ";
        /// <summary>
        /// Body used for type 3, whose order row GetOrder reads from TempOrders rather than Orders.
        /// </summary>
        private const string MailContent3 = "       <div style='padding: 5px;max-width: 680px;background: #f8f8f8;'>       <div style='padding-bottom:15px;border-bottom:1px dashed #000'>           <span style='font-weight: bold;font-size: 1em;'>Hello <span class='name'> {UserName}</span>,</span>           <p style='padding-left: 11px;font-size:0.9em'> Your order is still waiting to be accepted. Please call the store immediately. If the store does not respond to this web order in next 15 minutes, the system will cancel the web order.</p>           <p style='padding-left: 11px;font-size:0.9em'>{ShortUnUrl}</p>       </div>       <div style='padding-bottom:15px;border-bottom:1px dashed #000'>           <div style='margin-bottom: 10px;padding-top: 10px;overflow: hidden;'>               <span style='float:left;font-size:0.9em;font-weight:bold'>{OrderTypeStr}:</span>               <a style='background:url(saasa_03.png) no-repeat center; background-size:100%;float:left;width:20px;margin-left:8px'><img style='height:35px' src='{OrderTypeImg}' /></a>           </div>           <div style='margin-bottom: 10px;overflow: hidden;'>               <span style='float:left;font-size:0.9em;font-weight:bold'>Customer:</span>               <div style='float:left;padding-left: 5px;'>                   <p style='font-size:0.9em;margin: 0px 0px 5px 0px;'>                       <span class='name' style='padding-right: 8px;'>{UserName}</span>                   </p>                   <p style='font-size:0.9em;margin: 5px 0px 0px 0px;'><span class='phone'>{UserPhone}</span></p>                   <p style='font-size:0.9em;margin: 5px 0px 0px 0px;'><span class='address'>{UserAddress}</span></p>                   <p style='font-size:0.9em;margin: 5px 0px 0px 0px;'><a class='email' style='color: #007aff;'>{UserEmail}</a></p>               </div>           </div>           <div style='margin-bottom: 10px;overflow: hidden;'>               <span style='float:left;font-size:0.9em;font-weight:bold'>Resturant:</span>               <div style='float:left;padding-left: 5px;'>                   <p style='font-size:0.9em;margin:0px 0px 5px 0px;'>                       <a class='storename' style='color: #2288ff;' href='{ShopLinkUrl}'>{ShopName}</a>                   </p>                   <p style='font-size:0.9em;margin: 5px 0px 0px 0px;'>                       <span class='storephone'>{ShopTel}</span>                   </p>                   <p style='font-size:0.9em;margin: 5px 0px 0px 0px;'>                       <span class='storeaddress'>{ShopAddress}</span>                   </p>                   <p style='font-size:0.9em;margin: 5px 0px 0px 0px;'>                       <span class='storeaddress'>{VatNo}</span>                   </p>               </div>           </div>           <div style='margin-bottom: 10px;overflow: hidden;'>               <span style='float:left;font-size:0.9em;font-weight:bold'>Order Info:</span>               <div style='float:left;padding-left: 5px;'>                   <p style='font-size: 0.9em;margin:0px 0px 5px 0px;'>                       <span class='storeaddress'>{TrackNum}</span>                   </p>                   <p style='font-size:0.9em;margin: 5px 0px 0px 0px;'>                       <span class='storeaddress'>{CreateTime}</span>                   </p>                   <p style='font-size:0.9em;margin: 5px 0px 0px 0px;'>                       <span class='storeaddress'>{SpecialRequest}</span>                   </p>               </div>           </div>       </div>       {OrderInfoDiv}       <input type='hidden' value='{CptId}{CptIdValue}{CptIdEnd}' />       {TermsDiv}       <br />       <div style='font-size:0.9em'>           <div style='clear: both;position:relative;padding:0px 0;color:#666666'>               <span>Regards,</span>           </div>           <div style='position:relative;padding:0px 0;color:#666666;margin-top: 8px;'>               <span>{BrandName}</span>           </div>           <img src='{BrandLogo}' width='120' />       </div>   </div>   ";
        /// <summary>
        /// Body used for type 5, the order-updated notice.
        /// </summary>
        private const string MailContent5 = "   <div style='padding: 5px;max-width: 680px;background: #f8f8f8;'>       <div style='padding-bottom:15px;border-bottom:1px dashed #000'>           <span style='font-weight: bold;font-size: 1em;'>Hello <span class='name'>{UserName}</span>,</span>           <p  style='padding-left: 11px;font-size:0.9em'>Your order has been updated. Please confirm your order details.</p>           <p style='padding-left: 11px;font-size:0.9em'>{ShortUnUrl}</p>       </div>       <div style='padding-bottom:15px;border-bottom:1px dashed #000'>           <div style='margin-bottom: 10px;padding-top: 10px;overflow: hidden;'>               <span style='float:left;font-size:0.9em;font-weight:bold'>{OrderTypeStr}:</span>               <a style='background:url(saasa_03.png) no-repeat center; background-size:100%;float:left;width:20px;margin-left:8px'><img style='height:35px' src='{OrderTypeImg}' /></a>           </div>           <div style='margin-bottom: 10px;overflow: hidden;'>               <span style='float:left;font-size:0.9em;font-weight:bold'>Customer:</span>               <div style='float:left;padding-left: 5px;'>                   <p style='font-size:0.9em;margin: 0px 0px 5px 0px;'>                       <span class='name' style='padding-right: 8px;'>{UserName}</span>                   </p>                   <p style='font-size:0.9em;margin: 5px 0px 0px 0px;'><span class='phone'>{UserPhone}</span></p>                   <p style='font-size:0.9em;margin: 5px 0px 0px 0px;'><span class='address'>{UserAddress}</span></p>                   <p style='font-size:0.9em;margin: 5px 0px 0px 0px;'><a class='email' style='color: #007aff;'>{UserEmail}</a></p>               </div>           </div>           <div style='margin-bottom: 10px;overflow: hidden;'>               <span style='float:left;font-size:0.9em;font-weight:bold'>Resturant:</span>               <div style='float:left;padding-left: 5px;'>                   <p style='font-size:0.9em;margin:0px 0px 5px 0px;'>                       <a class='storename' style='color: #2288ff;' href='{ShopLinkUrl}'>{ShopName}</a>                   </p>                   <p style='font-size:0.9em;margin: 5px 0px 0px 0px;'>                       <span class='storephone'>{ShopTel}</span>                   </p>                   <p style='font-size:0.9em;margin: 5px 0px 0px 0px;'>                       <span class='storeaddress'>{ShopAddress}</span>                   </p>                   <p style='font-size:0.9em;margin: 5px 0px 0px 0px;'>                       <span class='storeaddress'>{VatNo}</span>                   </p>               </div>           </div>           <div style='margin-bottom: 10px;overflow: hidden;'>               <span style='float:left;font-size:0.9em;font-weight:bold'>Order Info:</span>               <div style='float:left;padding-left: 5px;'>                   <p style='font-size: 0.9em;margin:0px 0px 5px 0px;'>                       <span class='storeaddress'>{TrackNum}</span>                   </p>                   <p style='font-size:0.9em;margin: 5px 0px 0px 0px;'>                       <span class='storeaddress'>{CreateTime}</span>                   </p>                   <p style='font-size:0.9em;margin: 5px 0px 0px 0px;'>                       <span class='storeaddress'>{SpecialRequest}</span>                   </p>               </div>           </div>       </div>       {OrderInfoDiv}       <input type='hidden' value='{CptId}{CptIdValue}{CptIdEnd}' />       {TermsDiv}       <br />       <div style='font-size:0.9em'>           <div style='clear: both;position:relative;padding:0px 0;color:#666666'>               <span>Regards,</span>           </div>           <div style='position:relative;padding:0px 0;color:#666666;margin-top: 8px;'>               <span>{BrandName}</span>           </div>           <img src='{BrandLogo}' width='120' />       </div>   </div>";
        /// <summary>
        /// Shared body for types 6 and 7. Its {Title} is filled with a cancelled or resumed
        /// sentence before the common replacements run.
        /// </summary>
        private const string MailContent6 = "   <div style='padding: 5px;max-width: 680px;background: #f8f8f8;'>       <div style='padding-bottom:15px;border-bottom:1px dashed #000'>           <span style='font-weight: bold;font-size: 1em;'>Hello <span class='name'>{UserName}</span>,</span>           <p style='padding-left: 11px;font-size:0.9em;'>{Title}</p>           <p style='padding-left: 11px;font-size:0.9em;'>{ShortUnUrl}</p>       </div>       <div style='padding-bottom:15px;border-bottom:1px dashed #000'>           <div style='margin-bottom: 10px;padding-top: 10px;overflow: hidden;'>               <span style='float:left;font-size:0.9em;font-weight:bold'>{OrderTypeStr}:</span>               <a style='background: url(saasa_03.png) no-repeat center; background-size: 100%; float: left; width: 20px; margin-left: 8px'><img style='height:35px' src='{OrderTypeImg}' /></a>           </div>           <div style='margin-bottom: 10px;overflow: hidden;'>               <span style='float:left;font-size:0.9em;font-weight:bold'>Customer:</span>               <div style='float:left;padding-left: 5px;'>                   <p style='font-size: 0.9em; margin: 0px 0px 5px 0px;'>                       <span class='name' style='padding-right: 8px;'>{UserName}</span>                   </p>                   <p  style='font-size:0.9em;margin: 5px 0px 0px 0px;'><span class='phone'>{UserPhone}</span></p>                   <p  style='font-size:0.9em;margin: 5px 0px 0px 0px;'><span class='address'>{UserAddress}</span></p>                   <p style='font-size: 0.9em; margin: 5px 0px 0px 0px;'><a class='email' style='color: #007aff;'>{UserEmail}</a></p>               </div>           </div>           <div style='margin-bottom: 10px;overflow: hidden;'>               <span style='float:left;font-size:0.9em;font-weight:bold'>Resturant:</span>               <div style='float:left;padding-left: 5px;'>                   <p style='font-size: 0.9em; margin: 0px 0px 5px 0px; '>                       <a class='storename' style='color: #2288ff;' href='{ShopLinkUrl}'>{ShopName}</a>                   </p>                   <p style='font-size: 0.9em; margin: 5px 0px 0px 0px;'>                       <span class='storephone'>{ShopTel}</span>                   </p>                   <p style='font-size: 0.9em; margin: 5px 0px 0px 0px;'>                       <span class='storeaddress'>{ShopAddress}</span>                   </p>                   <p style='font-size: 0.9em; margin: 5px 0px 0px 0px;'>                       <span class='storeaddress'>{VatNo}</span>                   </p>               </div>           </div>           <div style='margin-bottom: 10px;overflow: hidden;'>               <span style='float:left;font-size:0.9em;font-weight:bold'>Order Info:</span>               <div style='float:left;padding-left: 5px;'>                   <p style='font-size: 0.9em; margin: 0px 0px 5px 0px;'>                       <span class='storeaddress'>{TrackNum}</span>                   </p>                   <p style='font-size: 0.9em; margin: 5px 0px 0px 0px;'>                       <span class='storeaddress'>{CreateTime}</span>                   </p>                   <p style='font-size: 0.9em; margin: 5px 0px 0px 0px;'>                       <span class='storeaddress'>{SpecialRequest}</span>                   </p>               </div>           </div>       </div>       {OrderInfoDiv}       <input type='hidden' value='{CptId}{CptIdValue}{CptIdEnd}' />       {TermsDiv}       <br />       <div style='font-size:0.9em'>           <div style='clear: both;position:relative;padding:0px 0;color:#666666'>               <span>Regards,</span>           </div>           <div style='position:relative;padding:5px 0;color:#666666'>               <span>{BrandName}</span>           </div>           <img src='{BrandLogo}' width='120' />       </div>   </div>   ";
        /// <summary>
        /// Identifies the shop in every outgoing call, in the marketing lookup and in the menu link
        /// query string. It stays 0 until a caller sets it.
        /// </summary>
        internal static int ShopId;
        /// <summary>
        /// Passed with ShopId and ShopUniqueCode to the ServerBiz.Aws calls and to the data sync in
        /// plan 5.
        /// </summary>
        internal static string ShopPassWord;
        internal static string ShopUniqueCode;
        /// <summary>
        /// Reset at the start of each CheckMarket run and increased once per customer messaged.
        /// CheckMarketComplete reads it afterwards. Concurrent runs would all write this one static
        /// field.
        /// </summary>
        private static int _marketMessageCount;

        /// <summary>
        /// Dispatches a single queued message. Plans 2, 5, 6 and 7 build and send order
        /// notifications. Plans -1 to -6 and -41 call trace, blocker, market-message or coupon
        /// operations. Every other plan number is forwarded unchanged to SendMessage(int).
        /// sms.Phone must not be null, because its Length is read for the log.
        /// </summary>
        internal static void SendMessage(StMessage sms)
        {
            // These defaults stay in effect for plans that are not order notifications: planId 0,
            // webOrderId 0 and no marketing settings.
            int planId = 0;
            int webOrderId = 0;
            MarketingModel marketing = null;
            // Only the order-notification plans need the web order's source and id, and a
            // marketing record for the emails.
            if ((((sms.PlanId == 2) || (sms.PlanId == 5)) || (sms.PlanId == 6)) || (sms.PlanId == 7))
            {
                planId = ClientBiz.GetWebOrderSource(sms.OrderId, sms.PlanId);
                webOrderId = ClientBiz.GetWebOrderID(sms.OrderId, sms.PlanId);
                // A source of 0 is looked up as marketing record "1", but planId itself stays 0.
                // Plans 5, 6 and 7 later use planId 0 to choose sms.OrderId over webOrderId as the
                // encrypted order id.
                marketing = MarketingDao.GetUnionMarketing(planId.ToString() == "0" ? "1" : planId.ToString(), ShopId);
                // Without marketing settings, nothing is sent for the order. The event is only
                // logged at level 7.
                if (marketing == null)
                {
                    Common.Common.SaveLogicText(7, "SendMessage marketing is null sms.PlanId:" + sms.PlanId + " || sms.OrderId:" + sms.OrderId + " || sms.Email:" + sms.Email + " || sms.Phone:" + sms.Phone, true);
                    return;
                }
            }
            // Normalizes the phone for every plan that texts or keys on a phone number, before the
            // log line and the switch use it.
            if ((((((sms.PlanId == 2) || (sms.PlanId == 5)) || (sms.PlanId == -3)) || (sms.PlanId == -4)) || (sms.PlanId == -5)) || (sms.PlanId == 6) || sms.PlanId == 7)
            {
                sms.Phone = Common.Common.CheckCellPhone(sms.Phone);
            }
            string emailText = "";
            string smsText = "";
            // The log masks the last three characters of the phone, so "0871234567" is written as
            // "0871234***". A phone of three characters or fewer is logged unchanged.
            Common.Common.SaveLogicText(7, string.Concat("SendMessage sms.PlanId:", sms.PlanId, " || sms.OrderId:", sms.OrderId, " || sms.Email:", sms.Email, " || sms.Phone:", sms.Phone.Length > 3 ? sms.Phone.Substring(0, sms.Phone.Length - 3) + "***" : sms.Phone));
            switch (sms.PlanId)
            {
                // Each negative plan hands its payload to a MarketingBiz or ServerBiz.Aws call and
                // returns at once, so it never reaches the generic forward at the end.
                case -6:
                    MarketingBiz.BeginCouponUseUndo(sms.OrderId, sms.MessagText);
                    return;

                // Plan -5 undoes a coupon issue, keyed by the normalized phone and the order id.
                case -5:
                    MarketingBiz.NcCouponIssueUndo(sms.Phone, sms.OrderId);
                    return;

                case -41:
                    MarketingBiz.BeginDeductNcCouponBudget(sms.OrderId);
                    return;

                // For plan 2, the reason and the delivery time are joined with '&', and
                // GetEmailText splits them at the last '&'. For example, EmailText "Closed & busy"
                // with MessagText "30" gives reason "Closed & busy" and delivery time 30.
                case 2:
                    emailText = GetEmailText(sms.EmailText + "&" + sms.MessagText, sms.OrderId, 2, sms.Email, sms.Phone, marketing, ref smsText);
                    // Nothing is sent when both texts are empty. That happens for Just Eat orders,
                    // and can happen when GetEmailText fails before choosing a template.
                    if ((emailText.Length > 0) || (smsText.Length > 0))
                    {
                        // Only the order id, email and phone are encrypted. The message bodies go
                        // out as plain text, labelled with the action "Reject". The rejection
                        // always uses webOrderId, even when planId is 0.
                        ServerBiz.Aws.BeginSendOrderMsg(ShopId, Cryptography.Aes.AesEncrypt(webOrderId.ToString()), Cryptography.Aes.AesEncrypt(sms.Email), Cryptography.Aes.AesEncrypt(sms.Phone), emailText, smsText, planId, "Reject", null, null);
                    }
                    return;

                case 5:
                    // Plan 5 passes EmailText alone. If that text contains '&', the part after the
                    // last '&' is still parsed as a delivery time.
                    emailText = GetEmailText(sms.EmailText, sms.OrderId, 5, sms.Email, sms.Phone, marketing, ref smsText);
                    if ((emailText.Length > 0) || (smsText.Length > 0))
                    {
                        // Before the update message is sent, local data is pushed up and the sync
                        // state is reported with code 2. Both calls run on this thread.
                        ClientBiz.SyncDataUp(ShopId, ShopPassWord, ShopUniqueCode, true);
                        ClientBiz.SendFinSync(2, ClientBiz._syncUpState, true);
                        // Only the update send is wrapped. A failure here is logged at level 7 and
                        // the method still returns normally.
                        try
                        {
                            ServerBiz.Aws.BeginSendOrderMsg(ShopId, Cryptography.Aes.AesEncrypt(planId == 0 ? sms.OrderId.ToString() : webOrderId.ToString()), Cryptography.Aes.AesEncrypt(sms.Email), Cryptography.Aes.AesEncrypt(sms.Phone), emailText, smsText, planId, "Update", null, null);
                        }
                        catch (Exception ex2)
                        {
                            Common.Common.SaveLogicText(7, ex2.ToString(), true);
                        }
                    }
                    return;

                case 6:
                    emailText = GetEmailText(sms.EmailText, sms.OrderId, 6, sms.Email, sms.Phone, marketing, ref smsText);
                    if ((emailText.Length > 0) || (smsText.Length > 0))
                    {
                        ServerBiz.Aws.BeginSendOrderMsg(ShopId, Cryptography.Aes.AesEncrypt(planId == 0 ? sms.OrderId.ToString() : webOrderId.ToString()), Cryptography.Aes.AesEncrypt(sms.Email), Cryptography.Aes.AesEncrypt(sms.Phone), emailText, smsText, planId, "AcceptReject", null, null);
                    }
                    return;

                case 7:
                    emailText = GetEmailText(sms.EmailText, sms.OrderId, 7, sms.Email, sms.Phone, marketing, ref smsText);
                    if ((emailText.Length > 0) || (smsText.Length > 0))
                    {
                        ServerBiz.Aws.BeginSendOrderMsg(ShopId, Cryptography.Aes.AesEncrypt(planId == 0 ? sms.OrderId.ToString() : webOrderId.ToString()), Cryptography.Aes.AesEncrypt(sms.Email), Cryptography.Aes.AesEncrypt(sms.Phone), emailText, smsText, planId, "Resumed", null, null);
                    }
                    return;

                // Coupons are issued only while MarketingTrigger is on. An empty MessagText means
                // 0. Any other non-numeric text makes Convert.ToInt32 throw out of this method.
                case -4:
                    if (Common.Common.MarketingTrigger)
                    {
                        MarketingBiz.BeginNcCouponIssue(sms.Phone, sms.OrderId, sms.MessagText == "" ? 0 : Convert.ToInt32(sms.MessagText));
                    }
                    return;

                // Plan -3 passes the phone and the message text straight to the market-message
                // call, without building a template.
                case -3:
                    ServerBiz.Aws.BeginSendMarketMessageNew(ShopId, ShopPassWord, sms.Phone, sms.MessagText, ShopUniqueCode, null, null);
                    return;

                // MessagText "5" deletes the trace for the phone. Any other value must be an
                // integer and is passed to the insert call.
                case -2:
                    if (sms.MessagText == "5")
                    {
                        ServerBiz.Aws.BeginDeleteTraceNew(sms.Phone, ShopId, ShopPassWord, ShopUniqueCode, null, null);
                    }
                    else
                    {
                        // EmailText must hold at least three '&'-separated parts, and the first
                        // two must be decimals. For example, "1.5&2.25&note" gives 1.5, 2.25 and
                        // "note". Fewer parts throw IndexOutOfRangeException.
                        string[] items = sms.EmailText.Split(new char[] { '&' });
                        ServerBiz.Aws.BeginInsertTraceNew(sms.OrderId, sms.StaffId, Convert.ToDecimal(items[0]), Convert.ToDecimal(items[1]), sms.Phone, Convert.ToInt32(sms.MessagText), ShopId, ShopPassWord, sms.Email, items[2], ShopUniqueCode, null, null);
                    }
                    return;

                // Plan -1 blocks the phone number with the shop's settings and sends nothing to
                // the customer.
                case -1:
                    ServerBiz.Aws.BlockerPhoneNew(sms.Phone, ShopId, ShopPassWord, ShopUniqueCode);
                    return;
            }
            // Reached only by plan numbers with no case above, such as 1 or 3. These are forwarded
            // by number.
            SendMessage(sms.PlanId);
        }

        /// <summary>
        /// Returns the filled HTML email and sets smsText by reference. reason may carry
        /// "&amp;deliveryTime" at its end, and type selects the query in GetOrder and the template.
        /// Types 1 and 3 leave smsText as it was passed in. Just Eat orders return "". On any
        /// exception, the error is logged and the builder's current content is returned. That
        /// content is empty if the failure came before a template was chosen.
        /// </summary>
        public static string GetEmailText(string reason, int id, int type, string userEmail, string mobilePhone, MarketingModel marketing, ref string smsText)
        {
            StringBuilder emailText = new StringBuilder();
            try
            {
                // An empty result makes Rows[0] throw. The catch below turns that into a logged
                // error and an empty return.
                DataTable order = GetOrder(id, type);
                if (Common.Common.ToBoolean(order.Rows[0]["IsJusteat"]))
                {
                    return "";
                }
                // Null columns count as 0, so a missing WebOrderID marks the order as not from the
                // web.
                int newOrderType = (order.Rows[0]["OrderTypeID"].Equals(DBNull.Value)) ? 0 : int.Parse(order.Rows[0]["OrderTypeID"].ToString());
                decimal costPricePlus;
                int webOrderId = (order.Rows[0]["WebOrderID"].Equals(DBNull.Value)) ? 0 : int.Parse(order.Rows[0]["WebOrderID"].ToString());
                decimal cost = (order.Rows[0]["Cost"].Equals(DBNull.Value)) ? decimal.Zero : decimal.Parse(order.Rows[0]["Cost"].ToString());
                decimal deliveryCharge = (order.Rows[0]["DeliveryCharge"].Equals(DBNull.Value)) ? decimal.Zero : decimal.Parse(order.Rows[0]["DeliveryCharge"].ToString());
                decimal paymentFee = (order.Rows[0]["PaymentFee"].Equals(DBNull.Value)) ? decimal.Zero : decimal.Parse(order.Rows[0]["PaymentFee"].ToString());
                decimal serviceFee = (order.Rows[0]["ServiceFee"].Equals(DBNull.Value)) ? decimal.Zero : decimal.Parse(order.Rows[0]["ServiceFee"].ToString());
                decimal depositPrice = Common.Common.ToDecimal(order.Rows[0]["DepositPrice"]);
                // Total shown to the customer. For example, cost 20 + delivery 2.50 + payment fee
                // 0.50 + service fee 0.30 + deposit 0 = 23.30, formatted as "23.30" where used.
                costPricePlus = cost + deliveryCharge + paymentFee + serviceFee + depositPrice;
                // Only the TempOrders path (type 3) is treated as a pre-order by GetWebOrderInfo.
                bool preOrder = (type == 3);
                // The delivery time follows the last '&'; the staff's reason may hold '&' itself.
                int split = reason.LastIndexOf('&');
                // "Closed & busy&30" becomes ["Closed & busy", "30"]. "Closed" with no '&' becomes
                // ["Closed"] and keeps a delivery time of 0.
                string[] items = split < 0 ? new[] { reason } : new[] { reason.Substring(0, split), reason.Substring(split + 1) };
                reason = items[0];

                decimal deliveryTime = new decimal(0);

                if (items.Length > 1)
                {
                    // Converted with the current culture. A non-numeric tail throws and ends in
                    // the catch, with no text built.
                    deliveryTime = Convert.ToDecimal(items[1]);
                }

                // Passes the web order id when there is one, or the local id otherwise, with a
                // flag saying which kind it is. The result indexes map to placeholders below: 0
                // create time, 1 tracking number, 2 name, 3 phone, 4 order-info HTML, 5 special
                // request, 6 ready time, 7 order type, 8 address.
                string[] webOrderInfo = BusinessBiz.GetWebOrderInfo(webOrderId == 0 ? id : webOrderId, preOrder, webOrderId != 0, deliveryTime);
                Common.Common.SaveLogicText(1, "GetEmailText OrderID:" + id + " webOrderInfo:" + webOrderInfo[4]);
                // Dashes are inserted into the growing string, so "123456789012" becomes
                // "1234-5678-9012-" and a 16-digit number becomes four groups of four. Fewer than
                // 12 characters make Insert throw into the catch.
                string trackNum = (webOrderInfo[1] == null) ? "" : webOrderInfo[1].Insert(4, "-").Insert(9, "-").Insert(14, "-");
                if (type == 1)
                {
                    emailText = new StringBuilder(MailContent);
                }
                else if (type == 2)
                {
                    // {Reason} stays in the SMS until the final Replace, which fills it with the
                    // same reason text the email gets.
                    smsText = "Your order has been rejected. Reason: {Reason}. Please call the store for more information{Credit}";
                    emailText = new StringBuilder(MailContent2);
                }
                else if (type == 3)
                {
                    emailText = new StringBuilder(MailContent3);
                }
                else if (type == 5)
                {
                    string deliveryChargeNote = (deliveryCharge > decimal.Zero) ? "(delivery charge included)" : "";
                    smsText = "Thank you for ordering at {ShopName}, {ShopTel}. Your order has been updated";
                    smsText = smsText.Replace("{deliverycharge}", deliveryChargeNote)
                        .Replace("{Cost}", string.Format("{0:F2}", costPricePlus))
                        .Replace("{OrderType}", Common.Common.GetOrderTypeStr(newOrderType));
                    emailText = new StringBuilder(MailContent5);
                }
                else if (type == 6)
                {
                    string deliveryChargeNote = (deliveryCharge > decimal.Zero) ? "(delivery charge included)" : "";

                    smsText = "Your order has been cancelled. Please call the store for more information.{Credit}";
                    smsText = smsText.Replace("{deliverycharge}", deliveryChargeNote)
                        .Replace("{Cost}", string.Format("{0:F2}", costPricePlus))
                        .Replace("{OrderType}", Common.Common.GetOrderTypeStr(newOrderType));
                    emailText = new StringBuilder(MailContent6);
                    // Gives "Your online order…" for web orders and "Your order…" for orders
                    // entered at the till.
                    string onlineStr = "Your";
                    if (webOrderId > 0) onlineStr += " online";
                    // {Title} is filled before the shared replacements, so any placeholder inside
                    // the inserted sentence is also seen by the Replace calls below.
                    emailText.Replace("{Title}", onlineStr + " order has been cancelled. Please call the store for more information{Credit}. We apologise for any inconvenience.");
                }
                else if (type == 7)
                {
                    string deliveryChargeNote = (deliveryCharge > decimal.Zero) ? "(delivery charge included)" : "";

                    smsText = "Your order has been resumed";
                    smsText = smsText.Replace("{deliverycharge}", deliveryChargeNote)
                        .Replace("{Cost}", string.Format("{0:F2}", costPricePlus))
                        .Replace("{OrderType}", Common.Common.GetOrderTypeStr(newOrderType));
                    emailText = new StringBuilder(MailContent6);
                    string onlineStr = "Your";
                    if (webOrderId > 0) onlineStr += " online";
                    // Resumed orders reuse MailContent6 with only a different title sentence.
                    emailText.Replace("{Title}", onlineStr + " order has been resumed.");
                }
                string imgPath = "";
                string imgUrl = "";
                string orderType = "";
                string unionWebSiteMb = "";
                string brandLogo = "";
                string brandName = "";
                // Without marketing settings, the image, brand and site fields become empty
                // strings, and the shop link falls back to "#".
                if (marketing != null)
                {
                    imgPath = marketing.EmailImagesPath;
                    imgUrl = imgPath + Common.Common.GetOrderTypeImg(newOrderType);
                    unionWebSiteMb = marketing.UnionWebSiteMb;
                    brandLogo = marketing.BrandLogoUrl;
                    brandName = marketing.BrandName;
                }
                // The email's order-type label comes from GetOrderTypeStr2, while the SMS lines
                // above use GetOrderTypeStr.
                orderType = Common.Common.GetOrderTypeStr2(newOrderType);
                emailText.Replace("{OrderTypeStr}", orderType).Replace("{OrderTypeImg}", imgUrl).Replace("{ImgPath}", imgPath).Replace("{BrandName}", brandName).Replace("{BrandLogo}", brandLogo);
                // All templates go through the same chain. A token that a template does not
                // contain is simply left alone, so one chain serves types 1 to 7. {CptIdValue} is
                // requested from OrderBiz even when webOrderId is 0. {ShopLinkUrl} is built from
                // the http scheme, the marketing site host and a menu path ending in ShopId.
                emailText.Replace("{UserName}", webOrderInfo[2] ?? "").Replace("{UserPhone}", webOrderInfo[3]).Replace("{UserAddress}", webOrderInfo[8])
                    .Replace("{companyTel}", "phoneNumber").Replace("{storeOwnerEmail}", "emailStr")
                    .Replace("{CreateTime}", webOrderInfo[0]).Replace("{Ready}", webOrderInfo[6]).Replace("{Reason}", reason).Replace("{OrderInfoDiv}", webOrderInfo[4])
                    .Replace("{TrackNum}", trackNum).Replace("{SpecialRequest}", webOrderInfo[5]).Replace("{OrderType}", webOrderInfo[7]).Replace("{CptIdValue}", OrderBiz.GetCptId(webOrderId))
                    .Replace("{ShopLinkUrl}", unionWebSiteMb == "" ? "#" : ("http://" + unionWebSiteMb + "/html/memulist/menulist.html?ID=" + ShopId));

                // Runs last, after all template work, so the SMS gets the reason only if no
                // earlier step threw.
                smsText = smsText.Replace("{Reason}", reason);
            }
            catch (Exception ex)
            {
                Common.Common.SaveLogicText(1, "GetEmailText OrderID:" + id + " error:" + ex.ToString(), true);
            }
            return emailText.ToString();
        }

        /// <summary>
        /// Generic path for plans without their own case. It sends only the plan number and the
        /// shop fields, with no order data.
        /// </summary>
        internal static void SendMessage(int planId)
        {
            ServerBiz.Aws.SendMessageNew(planId, MessageBiz.ShopId, MessageBiz.ShopPassWord, MessageBiz.ShopUniqueCode);
        }
        /// <summary>
        /// Used only for BeginInvoke, which runs CheckMarket on a thread-pool thread under .NET
        /// Framework.
        /// </summary>
        private delegate void MethodSync();

        public static void BeginCheckMarket()
        {
            MethodSync sync = new MethodSync(CheckMarket);
            AsyncCallback callback = new AsyncCallback(CheckMarketComplete);
            // The delegate itself is passed as the async state, so the callback can call EndInvoke
            // on the same instance.
            sync.BeginInvoke(callback, sync);
        }

        /// <summary>
        /// EndInvoke rethrows any exception from CheckMarket, and it is logged here. The count is
        /// reported either way, so after a failure it covers only the customers messaged before the
        /// error.
        /// </summary>
        private static void CheckMarketComplete(IAsyncResult ar)
        {
            try
            {
                ((MethodSync)ar.AsyncState).EndInvoke(ar);
            }
            catch (Exception ex)
            {
                Common.Common.SaveLogicText(Common.Common.LogType.ExceptionErrorLog, "CheckMarket error:" + ex, true);
            }
            // Reports completion with code 4 and the number of customers messaged in this run.
            ClientBiz.SendFinSync(4, _marketMessageCount, false);
        }
        /// <summary>
        /// For each plan from the server that has non-empty SqlText, the query is run against the
        /// local database. Each returned customer gets a voucher row. If the insert succeeds and
        /// the plan has MessageText, the customer is emailed or texted and the send is recorded in
        /// CustomerMessage. The query must return CustomerID, PhoneNumber, Email and Name columns,
        /// or the row reads throw.
        /// </summary>
        internal static void CheckMarket()
        {
            // A null DataSet or one with no tables leaves the count at 0 and does nothing else. A
            // using block accepts a null resource.
            using (DataSet ds = ServerBiz.Aws.GetMarketSqlNew(ShopId, ShopPassWord, ShopUniqueCode))
            {
                _marketMessageCount = 0;
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow planRow in ds.Tables[0].Rows)
                    {
                        if (planRow["SqlText"].ToString().Length > 0)
                        {
                            using (DataTable table = Common.Common.SqlQuery(planRow["SqlText"].ToString()))
                            {
                                foreach (DataRow dr in table.Rows)
                                {
                                    // DBNull.ToString() is "", so rows with a database-null
                                    // CustomerID are skipped as well.
                                    if ((dr["CustomerID"] != null) && (dr["CustomerID"].ToString() != ""))
                                    {
                                        int customerId = Convert.ToInt32(dr["CustomerID"]);
                                        // The seed is the customer id plus the current millisecond
                                        // (0–999). For example, customer 42 at millisecond 317
                                        // gives seed 359.
                                        string referenceID = Common.Common.GetRandString(customerId + DateTime.Now.Millisecond);
                                        string strsql = "INSERT INTO Voucher(Value, Type, ExpiredTime, CustomerID, FromOrderID, ReferenceID) VALUES (@Value,@Type,@ExpireTime,@CustomerID,0,@ReferenceID)";
                                        // The expiry is now plus the plan's ExpireDay days. The
                                        // same offset is computed again from a later DateTime.Now
                                        // for the {time} text, so the two values can differ by the
                                        // time elapsed in between.
                                        SqlParameter[] paramArray1 = new SqlParameter[] { new SqlParameter("@Value", planRow["Value"]), new SqlParameter("@Type", planRow["Type"]), new SqlParameter("@ExpireTime", DateTime.Now.AddDays(Convert.ToDouble(planRow["ExpireDay"]))), new SqlParameter("@CustomerID", dr["CustomerID"]), new SqlParameter("ReferenceID", referenceID) };
                                        // No message goes out when the voucher insert fails or the
                                        // plan has no MessageText. The voucher still stays in
                                        // place when only the text is missing.
                                        if (Common.Common.Sqlexec(strsql, paramArray1) && !string.IsNullOrEmpty(planRow["MessageText"].ToString()))
                                        {
                                            if (!string.IsNullOrEmpty(dr["PhoneNumber"].ToString()) || !string.IsNullOrEmpty(dr["Email"].ToString()))
                                            {
                                                // {value} is formatted with two decimals (5 becomes
                                                // "5.00"), {code} is the voucher reference, and
                                                // {time} is the expiry in the current culture's
                                                // default format.
                                                string smsMessage = planRow["MessageText"].ToString().Replace("{value}", string.Format("{0:F2}", planRow["Value"])).Replace("{code}", referenceID).Replace("{time}", DateTime.Now.AddDays(Convert.ToDouble(planRow["ExpireDay"])).ToString());
                                                string phone = Common.Common.CheckCellPhone(dr["PhoneNumber"].ToString());
                                                // Checked again after CheckCellPhone, so whether to
                                                // send depends on the normalized number, or on an
                                                // email if one is present.
                                                if (phone.Length != 0 || dr["Email"].ToString().Length != 0)
                                                {
                                                    // The same plan text is used as the SMS and inside
                                                    // the HTML email greeting. The two zero arguments
                                                    // stand for no order ids for this marketing send.
                                                    ServerBiz.Aws.BeginSendMailAddMessageNew(3, phone, "Hi " + dr["Name"] + "<br />Welcome to Dravirel.ie!<br />" + smsMessage + "<br />Kind regards,<br />Dravirel.ie", dr["Email"].ToString(), smsMessage, ShopId, 0, 0, ShopPassWord, ShopUniqueCode, null, null);
                                                    SqlParameter[] messageParams = new SqlParameter[] { new SqlParameter("@CustomerID", dr["CustomerID"]), new SqlParameter("@PlanID", planRow["ID"]) };
                                                    // In one batch, the CustomerMessage row is inserted
                                                    // when missing and then always marked as sent.
                                                    // Repeated runs therefore keep one row per customer
                                                    // and plan.
                                                    Common.Common.Sqlexec("IF NOT EXISTS (SELECT ID FROM CustomerMessage WHERE CustomerID=@CustomerID AND PromationPlanID=@PlanID) INSERT INTO CustomerMessage (CustomerID,PromationPlanID,isMessageSent) VALUES (@CustomerID,@PlanID,'true') UPDATE CustomerMessage SET isMessageSent='true' WHERE CustomerID=@CustomerID AND PromationPlanID=@PlanID", messageParams);
                                                    // Counts customers handed to the asynchronous send,
                                                    // not confirmed deliveries.
                                                    _marketMessageCount++;
                                                }
                                            }
                                        }
                                    }
                                }
                                continue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the columns GetEmailText needs. Types 1, 5, 6 and 7 match Orders by ID, type 2
        /// matches Orders by TempOrderID, and type 3 matches TempOrders by ID. Any other type
        /// leaves the query text empty.
        /// </summary>
        public static DataTable GetOrder(int id, int type)
        {
            string strSql = "";
            switch (type)
            {
                case 1:
                case 5:
                case 6:
                case 7:
                    strSql = string.Format("select OrderTypeID,WebOrderID,Cost,DeliveryCharge,PaymentFee,ServiceFee,IsJusteat,DepositPrice from Orders where ID ={0} ", id);
                    break;

                case 2:
                    strSql = string.Format("select OrderTypeID,WebOrderID,Cost,DeliveryCharge,PaymentFee,ServiceFee,IsJusteat,DepositPrice from Orders where TempOrderID ={0} ", id);
                    break;

                case 3:
                    strSql = string.Format("select OrderTypeID,WebOrderID,Cost,DeliveryCharge,PaymentFee,ServiceFee,IsJusteat,DepositPrice from TempOrders where ID ={0} ", id);
                    break;
            }
            return Common.Common.SqlQuery(strSql);
        }
    }
}
