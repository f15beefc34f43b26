using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[WebServiceBinding(Name = "AlertWebServiceSoap", Namespace = AlertWebService.ServiceNamespace)]
public class AlertWebService : SoapHttpClientProtocol
{
    internal const string ServiceNamespace = "http://epos.service.example/";

    private SendOrPostCallback GetCompleteListOperationCompleted;
    private SendOrPostCallback GetWebOrdersUrlNewOperationCompleted;
    private SendOrPostCallback GetWebOrdersUrlOperationCompleted;
    private SendOrPostCallback GetRefundInfoUrlNewOperationCompleted;
    private SendOrPostCallback GetRefundInfoUrlOperationCompleted;
    private SendOrPostCallback UpdateWebOrderGetStatuNewOperationCompleted;
    private SendOrPostCallback UpdateWebOrderGetStatuOperationCompleted;
    private SendOrPostCallback GetWebTimeOperationCompleted;
    private SendOrPostCallback GetSyncDataSetUrlNewOperationCompleted;
    private SendOrPostCallback GetSyncDataSetUrlOperationCompleted;
    private SendOrPostCallback DeleteDataSyncByLastIdNewOperationCompleted;
    private SendOrPostCallback DeleteDataSyncByLastIdOperationCompleted;
    private SendOrPostCallback ClearShopDataRemoteNewOperationCompleted;
    private SendOrPostCallback ClearShopDataRemoteOperationCompleted;
    private SendOrPostCallback GetClearShopItemsNewOperationCompleted;
    private SendOrPostCallback GetClearShopItemsOperationCompleted;
    private SendOrPostCallback GetClearShopScriptNewOperationCompleted;
    private SendOrPostCallback GetClearShopScriptOperationCompleted;
    private SendOrPostCallback GetClearShopRemoteResultsNewOperationCompleted;
    private SendOrPostCallback GetClearShopRemoteResultsOperationCompleted;
    private SendOrPostCallback SetClearShopStatusNewOperationCompleted;
    private SendOrPostCallback SetClearShopStatusOperationCompleted;
    private SendOrPostCallback SyncRemoteFormLocalNewOperationCompleted;
    private SendOrPostCallback SyncRemoteFormLocalOperationCompleted;
    private SendOrPostCallback SyncRemoteFormLocalGetTimeNewOperationCompleted;
    private SendOrPostCallback SyncRemoteFormLocalGetTimeOperationCompleted;
    private SendOrPostCallback SendMailAddMessageNewOperationCompleted;
    private SendOrPostCallback SendMailAddMessageOperationCompleted;
    private SendOrPostCallback SendRefuseOrderMailOperationCompleted;
    private SendOrPostCallback SendOrderMessageOperationCompleted;
    private SendOrPostCallback SendOrderMsgOperationCompleted;
    private SendOrPostCallback SendOrderAcceptMsgOperationCompleted;
    private SendOrPostCallback SendMessageNewOperationCompleted;
    private SendOrPostCallback SendMessageOperationCompleted;
    private SendOrPostCallback CheckShopPwdNewOperationCompleted;
    private SendOrPostCallback CheckShopPwdOperationCompleted;
    private SendOrPostCallback GetVNCPosIdOperationCompleted;
    private SendOrPostCallback GetShopPosOperationCompleted;
    private SendOrPostCallback GetEposUpdateOperationCompleted;
    private SendOrPostCallback GetEposServerUpdateNewOperationCompleted;
    private SendOrPostCallback GetEposServerUpdateOperationCompleted;
    private SendOrPostCallback BlockerPhoneNewOperationCompleted;
    private SendOrPostCallback BlockerPhoneOperationCompleted;
    private SendOrPostCallback InsertTraceNewOperationCompleted;
    private SendOrPostCallback InsertTraceOperationCompleted;
    private SendOrPostCallback UpdateTraceNewOperationCompleted;
    private SendOrPostCallback UpdateTraceOperationCompleted;
    private SendOrPostCallback DeleteTraceNewOperationCompleted;
    private SendOrPostCallback DeleteTraceOperationCompleted;
    private SendOrPostCallback GetMarketSqlNewOperationCompleted;
    private SendOrPostCallback GetMarketSqlOperationCompleted;
    private SendOrPostCallback UpdatePosStatuNewOperationCompleted;
    private SendOrPostCallback UpdatePosStatuOperationCompleted;
    private SendOrPostCallback SendMarketMessageNewOperationCompleted;
    private SendOrPostCallback SendMarketMessageOperationCompleted;
    private SendOrPostCallback CheckUpdateStatuNewOperationCompleted;
    private SendOrPostCallback CheckUpdateStatuOperationCompleted;
    private SendOrPostCallback CheckEposUpdateStatuNewOperationCompleted;
    private SendOrPostCallback CheckEposUpdateStatuOperationCompleted;
    private SendOrPostCallback ShopUpdateCompleteNewOperationCompleted;
    private SendOrPostCallback ShopUpdateCompleteOperationCompleted;
    private SendOrPostCallback GetShopSyncConfigNewOperationCompleted;
    private SendOrPostCallback GetShopSyncConfigOperationCompleted;
    private SendOrPostCallback UploadDataNewOperationCompleted;
    private SendOrPostCallback UploadDataOperationCompleted;
    private SendOrPostCallback UpdateOnlinePaymentStatuNewOperationCompleted;
    private SendOrPostCallback UpdateOnlinePaymentStatuOperationCompleted;
    private SendOrPostCallback GetShopOpenDataNewOperationCompleted;
    private SendOrPostCallback GetShopOpenDataOperationCompleted;
    private SendOrPostCallback GetCancelWebOrderIdNewOperationCompleted;
    private SendOrPostCallback GetCancelWebOrderIdOperationCompleted;
    private SendOrPostCallback AddConfigUniqueCodeOperationCompleted;
    private SendOrPostCallback CheckShopUniqueCodeOperationCompleted;

    public AlertWebService(int timeOut)
    {
        this.Timeout = timeOut;
    }

    public event GetCompleteListCompletedEventHandler GetCompleteListCompleted;
    public event GetWebOrdersUrlNewCompletedEventHandler GetWebOrdersUrlNewCompleted;
    public event GetWebOrdersUrlCompletedEventHandler GetWebOrdersUrlCompleted;
    public event GetRefundInfoUrlNewCompletedEventHandler GetRefundInfoUrlNewCompleted;
    public event GetRefundInfoUrlCompletedEventHandler GetRefundInfoUrlCompleted;
    public event UpdateWebOrderGetStatuNewCompletedEventHandler UpdateWebOrderGetStatuNewCompleted;
    public event UpdateWebOrderGetStatuCompletedEventHandler UpdateWebOrderGetStatuCompleted;
    public event GetWebTimeCompletedEventHandler GetWebTimeCompleted;
    public event GetSyncDataSetUrlNewCompletedEventHandler GetSyncDataSetUrlNewCompleted;
    public event GetSyncDataSetUrlCompletedEventHandler GetSyncDataSetUrlCompleted;
    public event DeleteDataSyncByLastIdNewCompletedEventHandler DeleteDataSyncByLastIdNewCompleted;
    public event DeleteDataSyncByLastIdCompletedEventHandler DeleteDataSyncByLastIdCompleted;
    public event ClearShopDataRemoteNewCompletedEventHandler ClearShopDataRemoteNewCompleted;
    public event ClearShopDataRemoteCompletedEventHandler ClearShopDataRemoteCompleted;
    public event GetClearShopItemsNewCompletedEventHandler GetClearShopItemsNewCompleted;
    public event GetClearShopItemsCompletedEventHandler GetClearShopItemsCompleted;
    public event GetClearShopScriptNewCompletedEventHandler GetClearShopScriptNewCompleted;
    public event GetClearShopScriptCompletedEventHandler GetClearShopScriptCompleted;
    public event GetClearShopRemoteResultsNewCompletedEventHandler GetClearShopRemoteResultsNewCompleted;
    public event GetClearShopRemoteResultsCompletedEventHandler GetClearShopRemoteResultsCompleted;
    public event SetClearShopStatusNewCompletedEventHandler SetClearShopStatusNewCompleted;
    public event SetClearShopStatusCompletedEventHandler SetClearShopStatusCompleted;
    public event SyncRemoteFormLocalNewCompletedEventHandler SyncRemoteFormLocalNewCompleted;
    public event SyncRemoteFormLocalCompletedEventHandler SyncRemoteFormLocalCompleted;
    public event SyncRemoteFormLocalGetTimeNewCompletedEventHandler SyncRemoteFormLocalGetTimeNewCompleted;
    public event SyncRemoteFormLocalGetTimeCompletedEventHandler SyncRemoteFormLocalGetTimeCompleted;
    public event SendMailAddMessageNewCompletedEventHandler SendMailAddMessageNewCompleted;
    public event SendMailAddMessageCompletedEventHandler SendMailAddMessageCompleted;
    public event SendRefuseOrderMailCompletedEventHandler SendRefuseOrderMailCompleted;
    public event SendOrderMessageCompletedEventHandler SendOrderMessageCompleted;
    public event SendOrderMsgCompletedEventHandler SendOrderMsgCompleted;
    public event SendOrderAcceptMsgCompletedEventHandler SendOrderAcceptMsgCompleted;
    public event SendMessageNewCompletedEventHandler SendMessageNewCompleted;
    public event SendMessageCompletedEventHandler SendMessageCompleted;
    public event CheckShopPwdNewCompletedEventHandler CheckShopPwdNewCompleted;
    public event CheckShopPwdCompletedEventHandler CheckShopPwdCompleted;
    public event GetVNCPosIdCompletedEventHandler GetVNCPosIdCompleted;
    public event GetShopPosCompletedEventHandler GetShopPosCompleted;
    public event GetEposUpdateCompletedEventHandler GetEposUpdateCompleted;
    public event GetEposServerUpdateNewCompletedEventHandler GetEposServerUpdateNewCompleted;
    public event GetEposServerUpdateCompletedEventHandler GetEposServerUpdateCompleted;
    public event BlockerPhoneNewCompletedEventHandler BlockerPhoneNewCompleted;
    public event BlockerPhoneCompletedEventHandler BlockerPhoneCompleted;
    public event InsertTraceNewCompletedEventHandler InsertTraceNewCompleted;
    public event InsertTraceCompletedEventHandler InsertTraceCompleted;
    public event UpdateTraceNewCompletedEventHandler UpdateTraceNewCompleted;
    public event UpdateTraceCompletedEventHandler UpdateTraceCompleted;
    public event DeleteTraceNewCompletedEventHandler DeleteTraceNewCompleted;
    public event DeleteTraceCompletedEventHandler DeleteTraceCompleted;
    public event GetMarketSqlNewCompletedEventHandler GetMarketSqlNewCompleted;
    public event GetMarketSqlCompletedEventHandler GetMarketSqlCompleted;
    public event UpdatePosStatuNewCompletedEventHandler UpdatePosStatuNewCompleted;
    public event UpdatePosStatuCompletedEventHandler UpdatePosStatuCompleted;
    public event SendMarketMessageNewCompletedEventHandler SendMarketMessageNewCompleted;
    public event SendMarketMessageCompletedEventHandler SendMarketMessageCompleted;
    public event CheckUpdateStatuNewCompletedEventHandler CheckUpdateStatuNewCompleted;
    public event CheckUpdateStatuCompletedEventHandler CheckUpdateStatuCompleted;
    public event CheckEposUpdateStatuNewCompletedEventHandler CheckEposUpdateStatuNewCompleted;
    public event CheckEposUpdateStatuCompletedEventHandler CheckEposUpdateStatuCompleted;
    public event ShopUpdateCompleteNewCompletedEventHandler ShopUpdateCompleteNewCompleted;
    public event ShopUpdateCompleteCompletedEventHandler ShopUpdateCompleteCompleted;
    public event GetShopSyncConfigNewCompletedEventHandler GetShopSyncConfigNewCompleted;
    public event GetShopSyncConfigCompletedEventHandler GetShopSyncConfigCompleted;
    public event UploadDataNewCompletedEventHandler UploadDataNewCompleted;
    public event UploadDataCompletedEventHandler UploadDataCompleted;
    public event UpdateOnlinePaymentStatuNewCompletedEventHandler UpdateOnlinePaymentStatuNewCompleted;
    public event UpdateOnlinePaymentStatuCompletedEventHandler UpdateOnlinePaymentStatuCompleted;
    public event GetShopOpenDataNewCompletedEventHandler GetShopOpenDataNewCompleted;
    public event GetShopOpenDataCompletedEventHandler GetShopOpenDataCompleted;
    public event GetCancelWebOrderIdNewCompletedEventHandler GetCancelWebOrderIdNewCompleted;
    public event GetCancelWebOrderIdCompletedEventHandler GetCancelWebOrderIdCompleted;
    public event AddConfigUniqueCodeCompletedEventHandler AddConfigUniqueCodeCompleted;
    public event CheckShopUniqueCodeCompletedEventHandler CheckShopUniqueCodeCompleted;

    #region GetCompleteList
    [SoapDocumentMethod(ServiceNamespace + "GetCompleteList", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string[] GetCompleteList(string prefixText, int count)
    {
        object[] results = this.Invoke("GetCompleteList", new object[] { prefixText, count });
        return (string[])results[0];
    }
    public IAsyncResult BeginGetCompleteList(string prefixText, int count, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetCompleteList", new object[] { prefixText, count }, callback, asyncState);
    }
    public string[] EndGetCompleteList(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (string[])results[0];
    }
    public void GetCompleteListAsync(string prefixText, int count)
    {
        this.GetCompleteListAsync(prefixText, count, null);
    }
    public void GetCompleteListAsync(string prefixText, int count, object userState)
    {
        if (this.GetCompleteListOperationCompleted == null)
            this.GetCompleteListOperationCompleted = new SendOrPostCallback(this.OnGetCompleteListOperationCompleted);
        this.InvokeAsync("GetCompleteList", new object[] { prefixText, count }, this.GetCompleteListOperationCompleted, userState);
    }
    private void OnGetCompleteListOperationCompleted(object arg)
    {
        if (this.GetCompleteListCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetCompleteListCompleted(this, new GetCompleteListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetWebOrdersUrlNew
    [SoapDocumentMethod(ServiceNamespace + "GetWebOrdersUrlNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string GetWebOrdersUrlNew(int weborderid, int shopid, string shopPassWord, string uniqueCode)
    {
        object[] results = this.Invoke("GetWebOrdersUrlNew", new object[] { weborderid, shopid, shopPassWord, uniqueCode });
        return (string)results[0];
    }
    public IAsyncResult BeginGetWebOrdersUrlNew(int weborderid, int shopid, string shopPassWord, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetWebOrdersUrlNew", new object[] { weborderid, shopid, shopPassWord, uniqueCode }, callback, asyncState);
    }
    public string EndGetWebOrdersUrlNew(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (string)results[0];
    }
    public void GetWebOrdersUrlNewAsync(int weborderid, int shopid, string shopPassWord, string uniqueCode)
    {
        this.GetWebOrdersUrlNewAsync(weborderid, shopid, shopPassWord, uniqueCode, null);
    }
    public void GetWebOrdersUrlNewAsync(int weborderid, int shopid, string shopPassWord, string uniqueCode, object userState)
    {
        if (this.GetWebOrdersUrlNewOperationCompleted == null)
            this.GetWebOrdersUrlNewOperationCompleted = new SendOrPostCallback(this.OnGetWebOrdersUrlNewOperationCompleted);
        this.InvokeAsync("GetWebOrdersUrlNew", new object[] { weborderid, shopid, shopPassWord, uniqueCode }, this.GetWebOrdersUrlNewOperationCompleted, userState);
    }
    private void OnGetWebOrdersUrlNewOperationCompleted(object arg)
    {
        if (this.GetWebOrdersUrlNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetWebOrdersUrlNewCompleted(this, new GetWebOrdersUrlNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetWebOrdersUrl
    [SoapDocumentMethod(ServiceNamespace + "GetWebOrdersUrl", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string GetWebOrdersUrl(int weborderid, int shopid, string shopPassWord)
    {
        object[] results = this.Invoke("GetWebOrdersUrl", new object[] { weborderid, shopid, shopPassWord });
        return (string)results[0];
    }
    public IAsyncResult BeginGetWebOrdersUrl(int weborderid, int shopid, string shopPassWord, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetWebOrdersUrl", new object[] { weborderid, shopid, shopPassWord }, callback, asyncState);
    }
    public string EndGetWebOrdersUrl(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (string)results[0];
    }
    public void GetWebOrdersUrlAsync(int weborderid, int shopid, string shopPassWord)
    {
        this.GetWebOrdersUrlAsync(weborderid, shopid, shopPassWord, null);
    }
    public void GetWebOrdersUrlAsync(int weborderid, int shopid, string shopPassWord, object userState)
    {
        if (this.GetWebOrdersUrlOperationCompleted == null)
            this.GetWebOrdersUrlOperationCompleted = new SendOrPostCallback(this.OnGetWebOrdersUrlOperationCompleted);
        this.InvokeAsync("GetWebOrdersUrl", new object[] { weborderid, shopid, shopPassWord }, this.GetWebOrdersUrlOperationCompleted, userState);
    }
    private void OnGetWebOrdersUrlOperationCompleted(object arg)
    {
        if (this.GetWebOrdersUrlCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetWebOrdersUrlCompleted(this, new GetWebOrdersUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetRefundInfoUrlNew
    [SoapDocumentMethod(ServiceNamespace + "GetRefundInfoUrlNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string GetRefundInfoUrlNew(int weborderid, int shopid, string shopPassWord, string uniqueCode)
    {
        object[] results = this.Invoke("GetRefundInfoUrlNew", new object[] { weborderid, shopid, shopPassWord, uniqueCode });
        return (string)results[0];
    }
    public IAsyncResult BeginGetRefundInfoUrlNew(int weborderid, int shopid, string shopPassWord, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetRefundInfoUrlNew", new object[] { weborderid, shopid, shopPassWord, uniqueCode }, callback, asyncState);
    }
    public string EndGetRefundInfoUrlNew(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (string)results[0];
    }
    public void GetRefundInfoUrlNewAsync(int weborderid, int shopid, string shopPassWord, string uniqueCode)
    {
        this.GetRefundInfoUrlNewAsync(weborderid, shopid, shopPassWord, uniqueCode, null);
    }
    public void GetRefundInfoUrlNewAsync(int weborderid, int shopid, string shopPassWord, string uniqueCode, object userState)
    {
        if (this.GetRefundInfoUrlNewOperationCompleted == null)
            this.GetRefundInfoUrlNewOperationCompleted = new SendOrPostCallback(this.OnGetRefundInfoUrlNewOperationCompleted);
        this.InvokeAsync("GetRefundInfoUrlNew", new object[] { weborderid, shopid, shopPassWord, uniqueCode }, this.GetRefundInfoUrlNewOperationCompleted, userState);
    }
    private void OnGetRefundInfoUrlNewOperationCompleted(object arg)
    {
        if (this.GetRefundInfoUrlNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetRefundInfoUrlNewCompleted(this, new GetRefundInfoUrlNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetRefundInfoUrl
    [SoapDocumentMethod(ServiceNamespace + "GetRefundInfoUrl", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string GetRefundInfoUrl(int weborderid, int shopid, string shopPassWord)
    {
        object[] results = this.Invoke("GetRefundInfoUrl", new object[] { weborderid, shopid, shopPassWord });
        return (string)results[0];
    }
    public IAsyncResult BeginGetRefundInfoUrl(int weborderid, int shopid, string shopPassWord, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetRefundInfoUrl", new object[] { weborderid, shopid, shopPassWord }, callback, asyncState);
    }
    public string EndGetRefundInfoUrl(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (string)results[0];
    }
    public void GetRefundInfoUrlAsync(int weborderid, int shopid, string shopPassWord)
    {
        this.GetRefundInfoUrlAsync(weborderid, shopid, shopPassWord, null);
    }
    public void GetRefundInfoUrlAsync(int weborderid, int shopid, string shopPassWord, object userState)
    {
        if (this.GetRefundInfoUrlOperationCompleted == null)
            this.GetRefundInfoUrlOperationCompleted = new SendOrPostCallback(this.OnGetRefundInfoUrlOperationCompleted);
        this.InvokeAsync("GetRefundInfoUrl", new object[] { weborderid, shopid, shopPassWord }, this.GetRefundInfoUrlOperationCompleted, userState);
    }
    private void OnGetRefundInfoUrlOperationCompleted(object arg)
    {
        if (this.GetRefundInfoUrlCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetRefundInfoUrlCompleted(this, new GetRefundInfoUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region UpdateWebOrderGetStatuNew
    [SoapDocumentMethod(ServiceNamespace + "UpdateWebOrderGetStatuNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void UpdateWebOrderGetStatuNew(string webOrderId, int shopId, string shopPassWord, string uniqueCode)
    {
        this.Invoke("UpdateWebOrderGetStatuNew", new object[] { webOrderId, shopId, shopPassWord, uniqueCode });
    }
    public IAsyncResult BeginUpdateWebOrderGetStatuNew(string webOrderId, int shopId, string shopPassWord, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("UpdateWebOrderGetStatuNew", new object[] { webOrderId, shopId, shopPassWord, uniqueCode }, callback, asyncState);
    }
    public void EndUpdateWebOrderGetStatuNew(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void UpdateWebOrderGetStatuNewAsync(string webOrderId, int shopId, string shopPassWord, string uniqueCode)
    {
        this.UpdateWebOrderGetStatuNewAsync(webOrderId, shopId, shopPassWord, uniqueCode, null);
    }
    public void UpdateWebOrderGetStatuNewAsync(string webOrderId, int shopId, string shopPassWord, string uniqueCode, object userState)
    {
        if (this.UpdateWebOrderGetStatuNewOperationCompleted == null)
            this.UpdateWebOrderGetStatuNewOperationCompleted = new SendOrPostCallback(this.OnUpdateWebOrderGetStatuNewOperationCompleted);
        this.InvokeAsync("UpdateWebOrderGetStatuNew", new object[] { webOrderId, shopId, shopPassWord, uniqueCode }, this.UpdateWebOrderGetStatuNewOperationCompleted, userState);
    }
    private void OnUpdateWebOrderGetStatuNewOperationCompleted(object arg)
    {
        if (this.UpdateWebOrderGetStatuNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.UpdateWebOrderGetStatuNewCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region UpdateWebOrderGetStatu
    [SoapDocumentMethod(ServiceNamespace + "UpdateWebOrderGetStatu", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void UpdateWebOrderGetStatu(string webOrderId, int shopId, string shopPassWord)
    {
        this.Invoke("UpdateWebOrderGetStatu", new object[] { webOrderId, shopId, shopPassWord });
    }
    public IAsyncResult BeginUpdateWebOrderGetStatu(string webOrderId, int shopId, string shopPassWord, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("UpdateWebOrderGetStatu", new object[] { webOrderId, shopId, shopPassWord }, callback, asyncState);
    }
    public void EndUpdateWebOrderGetStatu(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void UpdateWebOrderGetStatuAsync(string webOrderId, int shopId, string shopPassWord)
    {
        this.UpdateWebOrderGetStatuAsync(webOrderId, shopId, shopPassWord, null);
    }
    public void UpdateWebOrderGetStatuAsync(string webOrderId, int shopId, string shopPassWord, object userState)
    {
        if (this.UpdateWebOrderGetStatuOperationCompleted == null)
            this.UpdateWebOrderGetStatuOperationCompleted = new SendOrPostCallback(this.OnUpdateWebOrderGetStatuOperationCompleted);
        this.InvokeAsync("UpdateWebOrderGetStatu", new object[] { webOrderId, shopId, shopPassWord }, this.UpdateWebOrderGetStatuOperationCompleted, userState);
    }
    private void OnUpdateWebOrderGetStatuOperationCompleted(object arg)
    {
        if (this.UpdateWebOrderGetStatuCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.UpdateWebOrderGetStatuCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetWebTime
    [SoapDocumentMethod(ServiceNamespace + "GetWebTime", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public DateTime GetWebTime()
    {
        object[] results = this.Invoke("GetWebTime", new object[0]);
        return (DateTime)results[0];
    }
    public IAsyncResult BeginGetWebTime(AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetWebTime", new object[0], callback, asyncState);
    }
    public DateTime EndGetWebTime(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (DateTime)results[0];
    }
    public void GetWebTimeAsync()
    {
        this.GetWebTimeAsync(null);
    }
    public void GetWebTimeAsync(object userState)
    {
        if (this.GetWebTimeOperationCompleted == null)
            this.GetWebTimeOperationCompleted = new SendOrPostCallback(this.OnGetWebTimeOperationCompleted);
        this.InvokeAsync("GetWebTime", new object[0], this.GetWebTimeOperationCompleted, userState);
    }
    private void OnGetWebTimeOperationCompleted(object arg)
    {
        if (this.GetWebTimeCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetWebTimeCompleted(this, new GetWebTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetSyncDataSetUrlNew
    [SoapDocumentMethod(ServiceNamespace + "GetSyncDataSetUrlNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string GetSyncDataSetUrlNew(int shopid, string shopPassWord, string uniqueCode, out long lastId)
    {
        object[] results = this.Invoke("GetSyncDataSetUrlNew", new object[] { shopid, shopPassWord, uniqueCode });
        lastId = (long)results[1];
        return (string)results[0];
    }
    public IAsyncResult BeginGetSyncDataSetUrlNew(int shopid, string shopPassWord, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetSyncDataSetUrlNew", new object[] { shopid, shopPassWord, uniqueCode }, callback, asyncState);
    }
    public string EndGetSyncDataSetUrlNew(IAsyncResult asyncResult, out long lastId)
    {
        object[] results = this.EndInvoke(asyncResult);
        lastId = (long)results[1];
        return (string)results[0];
    }
    public void GetSyncDataSetUrlNewAsync(int shopid, string shopPassWord, string uniqueCode)
    {
        this.GetSyncDataSetUrlNewAsync(shopid, shopPassWord, uniqueCode, null);
    }
    public void GetSyncDataSetUrlNewAsync(int shopid, string shopPassWord, string uniqueCode, object userState)
    {
        if (this.GetSyncDataSetUrlNewOperationCompleted == null)
            this.GetSyncDataSetUrlNewOperationCompleted = new SendOrPostCallback(this.OnGetSyncDataSetUrlNewOperationCompleted);
        this.InvokeAsync("GetSyncDataSetUrlNew", new object[] { shopid, shopPassWord, uniqueCode }, this.GetSyncDataSetUrlNewOperationCompleted, userState);
    }
    private void OnGetSyncDataSetUrlNewOperationCompleted(object arg)
    {
        if (this.GetSyncDataSetUrlNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetSyncDataSetUrlNewCompleted(this, new GetSyncDataSetUrlNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetSyncDataSetUrl
    [SoapDocumentMethod(ServiceNamespace + "GetSyncDataSetUrl", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string GetSyncDataSetUrl(int shopid, string shopPassWord, out long lastId)
    {
        object[] results = this.Invoke("GetSyncDataSetUrl", new object[] { shopid, shopPassWord });
        lastId = (long)results[1];
        return (string)results[0];
    }
    public IAsyncResult BeginGetSyncDataSetUrl(int shopid, string shopPassWord, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetSyncDataSetUrl", new object[] { shopid, shopPassWord }, callback, asyncState);
    }
    public string EndGetSyncDataSetUrl(IAsyncResult asyncResult, out long lastId)
    {
        object[] results = this.EndInvoke(asyncResult);
        lastId = (long)results[1];
        return (string)results[0];
    }
    public void GetSyncDataSetUrlAsync(int shopid, string shopPassWord)
    {
        this.GetSyncDataSetUrlAsync(shopid, shopPassWord, null);
    }
    public void GetSyncDataSetUrlAsync(int shopid, string shopPassWord, object userState)
    {
        if (this.GetSyncDataSetUrlOperationCompleted == null)
            this.GetSyncDataSetUrlOperationCompleted = new SendOrPostCallback(this.OnGetSyncDataSetUrlOperationCompleted);
        this.InvokeAsync("GetSyncDataSetUrl", new object[] { shopid, shopPassWord }, this.GetSyncDataSetUrlOperationCompleted, userState);
    }
    private void OnGetSyncDataSetUrlOperationCompleted(object arg)
    {
        if (this.GetSyncDataSetUrlCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetSyncDataSetUrlCompleted(this, new GetSyncDataSetUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region DeleteDataSyncByLastIdNew
    [SoapDocumentMethod(ServiceNamespace + "DeleteDataSyncByLastIdNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void DeleteDataSyncByLastIdNew(int shopid, string shopPassWord, long lastId, string uniqueCode)
    {
        this.Invoke("DeleteDataSyncByLastIdNew", new object[] { shopid, shopPassWord, lastId, uniqueCode });
    }
    public IAsyncResult BeginDeleteDataSyncByLastIdNew(int shopid, string shopPassWord, long lastId, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("DeleteDataSyncByLastIdNew", new object[] { shopid, shopPassWord, lastId, uniqueCode }, callback, asyncState);
    }
    public void EndDeleteDataSyncByLastIdNew(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void DeleteDataSyncByLastIdNewAsync(int shopid, string shopPassWord, long lastId, string uniqueCode)
    {
        this.DeleteDataSyncByLastIdNewAsync(shopid, shopPassWord, lastId, uniqueCode, null);
    }
    public void DeleteDataSyncByLastIdNewAsync(int shopid, string shopPassWord, long lastId, string uniqueCode, object userState)
    {
        if (this.DeleteDataSyncByLastIdNewOperationCompleted == null)
            this.DeleteDataSyncByLastIdNewOperationCompleted = new SendOrPostCallback(this.OnDeleteDataSyncByLastIdNewOperationCompleted);
        this.InvokeAsync("DeleteDataSyncByLastIdNew", new object[] { shopid, shopPassWord, lastId, uniqueCode }, this.DeleteDataSyncByLastIdNewOperationCompleted, userState);
    }
    private void OnDeleteDataSyncByLastIdNewOperationCompleted(object arg)
    {
        if (this.DeleteDataSyncByLastIdNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.DeleteDataSyncByLastIdNewCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region DeleteDataSyncByLastId
    [SoapDocumentMethod(ServiceNamespace + "DeleteDataSyncByLastId", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void DeleteDataSyncByLastId(int shopid, string shopPassWord, long lastId)
    {
        this.Invoke("DeleteDataSyncByLastId", new object[] { shopid, shopPassWord, lastId });
    }
    public IAsyncResult BeginDeleteDataSyncByLastId(int shopid, string shopPassWord, long lastId, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("DeleteDataSyncByLastId", new object[] { shopid, shopPassWord, lastId }, callback, asyncState);
    }
    public void EndDeleteDataSyncByLastId(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void DeleteDataSyncByLastIdAsync(int shopid, string shopPassWord, long lastId)
    {
        this.DeleteDataSyncByLastIdAsync(shopid, shopPassWord, lastId, null);
    }
    public void DeleteDataSyncByLastIdAsync(int shopid, string shopPassWord, long lastId, object userState)
    {
        if (this.DeleteDataSyncByLastIdOperationCompleted == null)
            this.DeleteDataSyncByLastIdOperationCompleted = new SendOrPostCallback(this.OnDeleteDataSyncByLastIdOperationCompleted);
        this.InvokeAsync("DeleteDataSyncByLastId", new object[] { shopid, shopPassWord, lastId }, this.DeleteDataSyncByLastIdOperationCompleted, userState);
    }
    private void OnDeleteDataSyncByLastIdOperationCompleted(object arg)
    {
        if (this.DeleteDataSyncByLastIdCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.DeleteDataSyncByLastIdCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region ClearShopDataRemoteNew
    [SoapDocumentMethod(ServiceNamespace + "ClearShopDataRemoteNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public int ClearShopDataRemoteNew(int shopId, string shopPwd, string uniqueCode)
    {
        object[] results = this.Invoke("ClearShopDataRemoteNew", new object[] { shopId, shopPwd, uniqueCode });
        return (int)results[0];
    }
    public IAsyncResult BeginClearShopDataRemoteNew(int shopId, string shopPwd, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("ClearShopDataRemoteNew", new object[] { shopId, shopPwd, uniqueCode }, callback, asyncState);
    }
    public int EndClearShopDataRemoteNew(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (int)results[0];
    }
    public void ClearShopDataRemoteNewAsync(int shopId, string shopPwd, string uniqueCode)
    {
        this.ClearShopDataRemoteNewAsync(shopId, shopPwd, uniqueCode, null);
    }
    public void ClearShopDataRemoteNewAsync(int shopId, string shopPwd, string uniqueCode, object userState)
    {
        if (this.ClearShopDataRemoteNewOperationCompleted == null)
            this.ClearShopDataRemoteNewOperationCompleted = new SendOrPostCallback(this.OnClearShopDataRemoteNewOperationCompleted);
        this.InvokeAsync("ClearShopDataRemoteNew", new object[] { shopId, shopPwd, uniqueCode }, this.ClearShopDataRemoteNewOperationCompleted, userState);
    }
    private void OnClearShopDataRemoteNewOperationCompleted(object arg)
    {
        if (this.ClearShopDataRemoteNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.ClearShopDataRemoteNewCompleted(this, new ClearShopDataRemoteNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region ClearShopDataRemote
    [SoapDocumentMethod(ServiceNamespace + "ClearShopDataRemote", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public int ClearShopDataRemote(int shopId, string shopPwd)
    {
        object[] results = this.Invoke("ClearShopDataRemote", new object[] { shopId, shopPwd });
        return (int)results[0];
    }
    public IAsyncResult BeginClearShopDataRemote(int shopId, string shopPwd, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("ClearShopDataRemote", new object[] { shopId, shopPwd }, callback, asyncState);
    }
    public int EndClearShopDataRemote(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (int)results[0];
    }
    public void ClearShopDataRemoteAsync(int shopId, string shopPwd)
    {
        this.ClearShopDataRemoteAsync(shopId, shopPwd, null);
    }
    public void ClearShopDataRemoteAsync(int shopId, string shopPwd, object userState)
    {
        if (this.ClearShopDataRemoteOperationCompleted == null)
            this.ClearShopDataRemoteOperationCompleted = new SendOrPostCallback(this.OnClearShopDataRemoteOperationCompleted);
        this.InvokeAsync("ClearShopDataRemote", new object[] { shopId, shopPwd }, this.ClearShopDataRemoteOperationCompleted, userState);
    }
    private void OnClearShopDataRemoteOperationCompleted(object arg)
    {
        if (this.ClearShopDataRemoteCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.ClearShopDataRemoteCompleted(this, new ClearShopDataRemoteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetClearShopItemsNew
    [SoapDocumentMethod(ServiceNamespace + "GetClearShopItemsNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string GetClearShopItemsNew(int shopId, string shopPwd, int scriptId, string uniqueCode)
    {
        object[] results = this.Invoke("GetClearShopItemsNew", new object[] { shopId, shopPwd, scriptId, uniqueCode });
        return (string)results[0];
    }
    public IAsyncResult BeginGetClearShopItemsNew(int shopId, string shopPwd, int scriptId, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetClearShopItemsNew", new object[] { shopId, shopPwd, scriptId, uniqueCode }, callback, asyncState);
    }
    public string EndGetClearShopItemsNew(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (string)results[0];
    }
    public void GetClearShopItemsNewAsync(int shopId, string shopPwd, int scriptId, string uniqueCode)
    {
        this.GetClearShopItemsNewAsync(shopId, shopPwd, scriptId, uniqueCode, null);
    }
    public void GetClearShopItemsNewAsync(int shopId, string shopPwd, int scriptId, string uniqueCode, object userState)
    {
        if (this.GetClearShopItemsNewOperationCompleted == null)
            this.GetClearShopItemsNewOperationCompleted = new SendOrPostCallback(this.OnGetClearShopItemsNewOperationCompleted);
        this.InvokeAsync("GetClearShopItemsNew", new object[] { shopId, shopPwd, scriptId, uniqueCode }, this.GetClearShopItemsNewOperationCompleted, userState);
    }
    private void OnGetClearShopItemsNewOperationCompleted(object arg)
    {
        if (this.GetClearShopItemsNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetClearShopItemsNewCompleted(this, new GetClearShopItemsNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetClearShopItems
    [SoapDocumentMethod(ServiceNamespace + "GetClearShopItems", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string GetClearShopItems(int shopId, string shopPwd, int scriptId)
    {
        object[] results = this.Invoke("GetClearShopItems", new object[] { shopId, shopPwd, scriptId });
        return (string)results[0];
    }
    public IAsyncResult BeginGetClearShopItems(int shopId, string shopPwd, int scriptId, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetClearShopItems", new object[] { shopId, shopPwd, scriptId }, callback, asyncState);
    }
    public string EndGetClearShopItems(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (string)results[0];
    }
    public void GetClearShopItemsAsync(int shopId, string shopPwd, int scriptId)
    {
        this.GetClearShopItemsAsync(shopId, shopPwd, scriptId, null);
    }
    public void GetClearShopItemsAsync(int shopId, string shopPwd, int scriptId, object userState)
    {
        if (this.GetClearShopItemsOperationCompleted == null)
            this.GetClearShopItemsOperationCompleted = new SendOrPostCallback(this.OnGetClearShopItemsOperationCompleted);
        this.InvokeAsync("GetClearShopItems", new object[] { shopId, shopPwd, scriptId }, this.GetClearShopItemsOperationCompleted, userState);
    }
    private void OnGetClearShopItemsOperationCompleted(object arg)
    {
        if (this.GetClearShopItemsCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetClearShopItemsCompleted(this, new GetClearShopItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetClearShopScriptNew
    [SoapDocumentMethod(ServiceNamespace + "GetClearShopScriptNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string GetClearShopScriptNew(int shopId, string shopPwd, int scriptId, string uniqueCode)
    {
        object[] results = this.Invoke("GetClearShopScriptNew", new object[] { shopId, shopPwd, scriptId, uniqueCode });
        return (string)results[0];
    }
    public IAsyncResult BeginGetClearShopScriptNew(int shopId, string shopPwd, int scriptId, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetClearShopScriptNew", new object[] { shopId, shopPwd, scriptId, uniqueCode }, callback, asyncState);
    }
    public string EndGetClearShopScriptNew(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (string)results[0];
    }
    public void GetClearShopScriptNewAsync(int shopId, string shopPwd, int scriptId, string uniqueCode)
    {
        this.GetClearShopScriptNewAsync(shopId, shopPwd, scriptId, uniqueCode, null);
    }
    public void GetClearShopScriptNewAsync(int shopId, string shopPwd, int scriptId, string uniqueCode, object userState)
    {
        if (this.GetClearShopScriptNewOperationCompleted == null)
            this.GetClearShopScriptNewOperationCompleted = new SendOrPostCallback(this.OnGetClearShopScriptNewOperationCompleted);
        this.InvokeAsync("GetClearShopScriptNew", new object[] { shopId, shopPwd, scriptId, uniqueCode }, this.GetClearShopScriptNewOperationCompleted, userState);
    }
    private void OnGetClearShopScriptNewOperationCompleted(object arg)
    {
        if (this.GetClearShopScriptNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetClearShopScriptNewCompleted(this, new GetClearShopScriptNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetClearShopScript
    [SoapDocumentMethod(ServiceNamespace + "GetClearShopScript", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string GetClearShopScript(int shopId, string shopPwd, int scriptId)
    {
        object[] results = this.Invoke("GetClearShopScript", new object[] { shopId, shopPwd, scriptId });
        return (string)results[0];
    }
    public IAsyncResult BeginGetClearShopScript(int shopId, string shopPwd, int scriptId, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetClearShopScript", new object[] { shopId, shopPwd, scriptId }, callback, asyncState);
    }
    public string EndGetClearShopScript(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (string)results[0];
    }
    public void GetClearShopScriptAsync(int shopId, string shopPwd, int scriptId)
    {
        this.GetClearShopScriptAsync(shopId, shopPwd, scriptId, null);
    }
    public void GetClearShopScriptAsync(int shopId, string shopPwd, int scriptId, object userState)
    {
        if (this.GetClearShopScriptOperationCompleted == null)
            this.GetClearShopScriptOperationCompleted = new SendOrPostCallback(this.OnGetClearShopScriptOperationCompleted);
        this.InvokeAsync("GetClearShopScript", new object[] { shopId, shopPwd, scriptId }, this.GetClearShopScriptOperationCompleted, userState);
    }
    private void OnGetClearShopScriptOperationCompleted(object arg)
    {
        if (this.GetClearShopScriptCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetClearShopScriptCompleted(this, new GetClearShopScriptCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetClearShopRemoteResultsNew
    [SoapDocumentMethod(ServiceNamespace + "GetClearShopRemoteResultsNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string GetClearShopRemoteResultsNew(int shopId, string shopPwd, int scriptId, string uniqueCode)
    {
        object[] results = this.Invoke("GetClearShopRemoteResultsNew", new object[] { shopId, shopPwd, scriptId, uniqueCode });
        return (string)results[0];
    }
    public IAsyncResult BeginGetClearShopRemoteResultsNew(int shopId, string shopPwd, int scriptId, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetClearShopRemoteResultsNew", new object[] { shopId, shopPwd, scriptId, uniqueCode }, callback, asyncState);
    }
    public string EndGetClearShopRemoteResultsNew(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (string)results[0];
    }
    public void GetClearShopRemoteResultsNewAsync(int shopId, string shopPwd, int scriptId, string uniqueCode)
    {
        this.GetClearShopRemoteResultsNewAsync(shopId, shopPwd, scriptId, uniqueCode, null);
    }
    public void GetClearShopRemoteResultsNewAsync(int shopId, string shopPwd, int scriptId, string uniqueCode, object userState)
    {
        if (this.GetClearShopRemoteResultsNewOperationCompleted == null)
            this.GetClearShopRemoteResultsNewOperationCompleted = new SendOrPostCallback(this.OnGetClearShopRemoteResultsNewOperationCompleted);
        this.InvokeAsync("GetClearShopRemoteResultsNew", new object[] { shopId, shopPwd, scriptId, uniqueCode }, this.GetClearShopRemoteResultsNewOperationCompleted, userState);
    }
    private void OnGetClearShopRemoteResultsNewOperationCompleted(object arg)
    {
        if (this.GetClearShopRemoteResultsNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetClearShopRemoteResultsNewCompleted(this, new GetClearShopRemoteResultsNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetClearShopRemoteResults
    [SoapDocumentMethod(ServiceNamespace + "GetClearShopRemoteResults", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string GetClearShopRemoteResults(int shopId, string shopPwd, int scriptId)
    {
        object[] results = this.Invoke("GetClearShopRemoteResults", new object[] { shopId, shopPwd, scriptId });
        return (string)results[0];
    }
    public IAsyncResult BeginGetClearShopRemoteResults(int shopId, string shopPwd, int scriptId, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetClearShopRemoteResults", new object[] { shopId, shopPwd, scriptId }, callback, asyncState);
    }
    public string EndGetClearShopRemoteResults(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (string)results[0];
    }
    public void GetClearShopRemoteResultsAsync(int shopId, string shopPwd, int scriptId)
    {
        this.GetClearShopRemoteResultsAsync(shopId, shopPwd, scriptId, null);
    }
    public void GetClearShopRemoteResultsAsync(int shopId, string shopPwd, int scriptId, object userState)
    {
        if (this.GetClearShopRemoteResultsOperationCompleted == null)
            this.GetClearShopRemoteResultsOperationCompleted = new SendOrPostCallback(this.OnGetClearShopRemoteResultsOperationCompleted);
        this.InvokeAsync("GetClearShopRemoteResults", new object[] { shopId, shopPwd, scriptId }, this.GetClearShopRemoteResultsOperationCompleted, userState);
    }
    private void OnGetClearShopRemoteResultsOperationCompleted(object arg)
    {
        if (this.GetClearShopRemoteResultsCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetClearShopRemoteResultsCompleted(this, new GetClearShopRemoteResultsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region SetClearShopStatusNew
    [SoapDocumentMethod(ServiceNamespace + "SetClearShopStatusNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public bool SetClearShopStatusNew(int shopId, string shopPwd, int scriptId, string localResults, string uniqueCode)
    {
        object[] results = this.Invoke("SetClearShopStatusNew", new object[] { shopId, shopPwd, scriptId, localResults, uniqueCode });
        return (bool)results[0];
    }
    public IAsyncResult BeginSetClearShopStatusNew(int shopId, string shopPwd, int scriptId, string localResults, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("SetClearShopStatusNew", new object[] { shopId, shopPwd, scriptId, localResults, uniqueCode }, callback, asyncState);
    }
    public bool EndSetClearShopStatusNew(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (bool)results[0];
    }
    public void SetClearShopStatusNewAsync(int shopId, string shopPwd, int scriptId, string localResults, string uniqueCode)
    {
        this.SetClearShopStatusNewAsync(shopId, shopPwd, scriptId, localResults, uniqueCode, null);
    }
    public void SetClearShopStatusNewAsync(int shopId, string shopPwd, int scriptId, string localResults, string uniqueCode, object userState)
    {
        if (this.SetClearShopStatusNewOperationCompleted == null)
            this.SetClearShopStatusNewOperationCompleted = new SendOrPostCallback(this.OnSetClearShopStatusNewOperationCompleted);
        this.InvokeAsync("SetClearShopStatusNew", new object[] { shopId, shopPwd, scriptId, localResults, uniqueCode }, this.SetClearShopStatusNewOperationCompleted, userState);
    }
    private void OnSetClearShopStatusNewOperationCompleted(object arg)
    {
        if (this.SetClearShopStatusNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.SetClearShopStatusNewCompleted(this, new SetClearShopStatusNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region SetClearShopStatus
    [SoapDocumentMethod(ServiceNamespace + "SetClearShopStatus", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public bool SetClearShopStatus(int shopId, string shopPwd, int scriptId, string localResults)
    {
        object[] results = this.Invoke("SetClearShopStatus", new object[] { shopId, shopPwd, scriptId, localResults });
        return (bool)results[0];
    }
    public IAsyncResult BeginSetClearShopStatus(int shopId, string shopPwd, int scriptId, string localResults, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("SetClearShopStatus", new object[] { shopId, shopPwd, scriptId, localResults }, callback, asyncState);
    }
    public bool EndSetClearShopStatus(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (bool)results[0];
    }
    public void SetClearShopStatusAsync(int shopId, string shopPwd, int scriptId, string localResults)
    {
        this.SetClearShopStatusAsync(shopId, shopPwd, scriptId, localResults, null);
    }
    public void SetClearShopStatusAsync(int shopId, string shopPwd, int scriptId, string localResults, object userState)
    {
        if (this.SetClearShopStatusOperationCompleted == null)
            this.SetClearShopStatusOperationCompleted = new SendOrPostCallback(this.OnSetClearShopStatusOperationCompleted);
        this.InvokeAsync("SetClearShopStatus", new object[] { shopId, shopPwd, scriptId, localResults }, this.SetClearShopStatusOperationCompleted, userState);
    }
    private void OnSetClearShopStatusOperationCompleted(object arg)
    {
        if (this.SetClearShopStatusCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.SetClearShopStatusCompleted(this, new SetClearShopStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region SyncRemoteFormLocalNew
    [SoapDocumentMethod(ServiceNamespace + "SyncRemoteFormLocalNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public bool SyncRemoteFormLocalNew(int shopid, string shopPassWord, string fileName, long localLastId, string uniqueCode)
    {
        object[] results = this.Invoke("SyncRemoteFormLocalNew", new object[] { shopid, shopPassWord, fileName, localLastId, uniqueCode });
        return (bool)results[0];
    }
    public IAsyncResult BeginSyncRemoteFormLocalNew(int shopid, string shopPassWord, string fileName, long localLastId, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("SyncRemoteFormLocalNew", new object[] { shopid, shopPassWord, fileName, localLastId, uniqueCode }, callback, asyncState);
    }
    public bool EndSyncRemoteFormLocalNew(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (bool)results[0];
    }
    public void SyncRemoteFormLocalNewAsync(int shopid, string shopPassWord, string fileName, long localLastId, string uniqueCode)
    {
        this.SyncRemoteFormLocalNewAsync(shopid, shopPassWord, fileName, localLastId, uniqueCode, null);
    }
    public void SyncRemoteFormLocalNewAsync(int shopid, string shopPassWord, string fileName, long localLastId, string uniqueCode, object userState)
    {
        if (this.SyncRemoteFormLocalNewOperationCompleted == null)
            this.SyncRemoteFormLocalNewOperationCompleted = new SendOrPostCallback(this.OnSyncRemoteFormLocalNewOperationCompleted);
        this.InvokeAsync("SyncRemoteFormLocalNew", new object[] { shopid, shopPassWord, fileName, localLastId, uniqueCode }, this.SyncRemoteFormLocalNewOperationCompleted, userState);
    }
    private void OnSyncRemoteFormLocalNewOperationCompleted(object arg)
    {
        if (this.SyncRemoteFormLocalNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.SyncRemoteFormLocalNewCompleted(this, new SyncRemoteFormLocalNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region SyncRemoteFormLocal
    [SoapDocumentMethod(ServiceNamespace + "SyncRemoteFormLocal", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public bool SyncRemoteFormLocal(int shopid, string shopPassWord, string fileName, long localLastId)
    {
        object[] results = this.Invoke("SyncRemoteFormLocal", new object[] { shopid, shopPassWord, fileName, localLastId });
        return (bool)results[0];
    }
    public IAsyncResult BeginSyncRemoteFormLocal(int shopid, string shopPassWord, string fileName, long localLastId, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("SyncRemoteFormLocal", new object[] { shopid, shopPassWord, fileName, localLastId }, callback, asyncState);
    }
    public bool EndSyncRemoteFormLocal(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (bool)results[0];
    }
    public void SyncRemoteFormLocalAsync(int shopid, string shopPassWord, string fileName, long localLastId)
    {
        this.SyncRemoteFormLocalAsync(shopid, shopPassWord, fileName, localLastId, null);
    }
    public void SyncRemoteFormLocalAsync(int shopid, string shopPassWord, string fileName, long localLastId, object userState)
    {
        if (this.SyncRemoteFormLocalOperationCompleted == null)
            this.SyncRemoteFormLocalOperationCompleted = new SendOrPostCallback(this.OnSyncRemoteFormLocalOperationCompleted);
        this.InvokeAsync("SyncRemoteFormLocal", new object[] { shopid, shopPassWord, fileName, localLastId }, this.SyncRemoteFormLocalOperationCompleted, userState);
    }
    private void OnSyncRemoteFormLocalOperationCompleted(object arg)
    {
        if (this.SyncRemoteFormLocalCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.SyncRemoteFormLocalCompleted(this, new SyncRemoteFormLocalCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region SyncRemoteFormLocalGetTimeNew
    [SoapDocumentMethod(ServiceNamespace + "SyncRemoteFormLocalGetTimeNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public bool SyncRemoteFormLocalGetTimeNew(int shopid, string shopPassWord, string fileName, long localLastId, DateTime dt, string uniqueCode)
    {
        object[] results = this.Invoke("SyncRemoteFormLocalGetTimeNew", new object[] { shopid, shopPassWord, fileName, localLastId, dt, uniqueCode });
        return (bool)results[0];
    }
    public IAsyncResult BeginSyncRemoteFormLocalGetTimeNew(int shopid, string shopPassWord, string fileName, long localLastId, DateTime dt, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("SyncRemoteFormLocalGetTimeNew", new object[] { shopid, shopPassWord, fileName, localLastId, dt, uniqueCode }, callback, asyncState);
    }
    public bool EndSyncRemoteFormLocalGetTimeNew(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (bool)results[0];
    }
    public void SyncRemoteFormLocalGetTimeNewAsync(int shopid, string shopPassWord, string fileName, long localLastId, DateTime dt, string uniqueCode)
    {
        this.SyncRemoteFormLocalGetTimeNewAsync(shopid, shopPassWord, fileName, localLastId, dt, uniqueCode, null);
    }
    public void SyncRemoteFormLocalGetTimeNewAsync(int shopid, string shopPassWord, string fileName, long localLastId, DateTime dt, string uniqueCode, object userState)
    {
        if (this.SyncRemoteFormLocalGetTimeNewOperationCompleted == null)
            this.SyncRemoteFormLocalGetTimeNewOperationCompleted = new SendOrPostCallback(this.OnSyncRemoteFormLocalGetTimeNewOperationCompleted);
        this.InvokeAsync("SyncRemoteFormLocalGetTimeNew", new object[] { shopid, shopPassWord, fileName, localLastId, dt, uniqueCode }, this.SyncRemoteFormLocalGetTimeNewOperationCompleted, userState);
    }
    private void OnSyncRemoteFormLocalGetTimeNewOperationCompleted(object arg)
    {
        if (this.SyncRemoteFormLocalGetTimeNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.SyncRemoteFormLocalGetTimeNewCompleted(this, new SyncRemoteFormLocalGetTimeNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region SyncRemoteFormLocalGetTime
    [SoapDocumentMethod(ServiceNamespace + "SyncRemoteFormLocalGetTime", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public bool SyncRemoteFormLocalGetTime(int shopid, string shopPassWord, string fileName, long localLastId, DateTime dt)
    {
        object[] results = this.Invoke("SyncRemoteFormLocalGetTime", new object[] { shopid, shopPassWord, fileName, localLastId, dt });
        return (bool)results[0];
    }
    public IAsyncResult BeginSyncRemoteFormLocalGetTime(int shopid, string shopPassWord, string fileName, long localLastId, DateTime dt, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("SyncRemoteFormLocalGetTime", new object[] { shopid, shopPassWord, fileName, localLastId, dt }, callback, asyncState);
    }
    public bool EndSyncRemoteFormLocalGetTime(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (bool)results[0];
    }
    public void SyncRemoteFormLocalGetTimeAsync(int shopid, string shopPassWord, string fileName, long localLastId, DateTime dt)
    {
        this.SyncRemoteFormLocalGetTimeAsync(shopid, shopPassWord, fileName, localLastId, dt, null);
    }
    public void SyncRemoteFormLocalGetTimeAsync(int shopid, string shopPassWord, string fileName, long localLastId, DateTime dt, object userState)
    {
        if (this.SyncRemoteFormLocalGetTimeOperationCompleted == null)
            this.SyncRemoteFormLocalGetTimeOperationCompleted = new SendOrPostCallback(this.OnSyncRemoteFormLocalGetTimeOperationCompleted);
        this.InvokeAsync("SyncRemoteFormLocalGetTime", new object[] { shopid, shopPassWord, fileName, localLastId, dt }, this.SyncRemoteFormLocalGetTimeOperationCompleted, userState);
    }
    private void OnSyncRemoteFormLocalGetTimeOperationCompleted(object arg)
    {
        if (this.SyncRemoteFormLocalGetTimeCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.SyncRemoteFormLocalGetTimeCompleted(this, new SyncRemoteFormLocalGetTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region SendMailAddMessageNew
    [SoapDocumentMethod(ServiceNamespace + "SendMailAddMessageNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void SendMailAddMessageNew(int planId, string customerPhone, string mailText, string email, string messageText, int shopId, int orderId, int staffId, string shopPassWord, string uniqueCode)
    {
        this.Invoke("SendMailAddMessageNew", new object[] { planId, customerPhone, mailText, email, messageText, shopId, orderId, staffId, shopPassWord, uniqueCode });
    }
    public IAsyncResult BeginSendMailAddMessageNew(int planId, string customerPhone, string mailText, string email, string messageText, int shopId, int orderId, int staffId, string shopPassWord, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("SendMailAddMessageNew", new object[] { planId, customerPhone, mailText, email, messageText, shopId, orderId, staffId, shopPassWord, uniqueCode }, callback, asyncState);
    }
    public void EndSendMailAddMessageNew(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void SendMailAddMessageNewAsync(int planId, string customerPhone, string mailText, string email, string messageText, int shopId, int orderId, int staffId, string shopPassWord, string uniqueCode)
    {
        this.SendMailAddMessageNewAsync(planId, customerPhone, mailText, email, messageText, shopId, orderId, staffId, shopPassWord, uniqueCode, null);
    }
    public void SendMailAddMessageNewAsync(int planId, string customerPhone, string mailText, string email, string messageText, int shopId, int orderId, int staffId, string shopPassWord, string uniqueCode, object userState)
    {
        if (this.SendMailAddMessageNewOperationCompleted == null)
            this.SendMailAddMessageNewOperationCompleted = new SendOrPostCallback(this.OnSendMailAddMessageNewOperationCompleted);
        this.InvokeAsync("SendMailAddMessageNew", new object[] { planId, customerPhone, mailText, email, messageText, shopId, orderId, staffId, shopPassWord, uniqueCode }, this.SendMailAddMessageNewOperationCompleted, userState);
    }
    private void OnSendMailAddMessageNewOperationCompleted(object arg)
    {
        if (this.SendMailAddMessageNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.SendMailAddMessageNewCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region SendMailAddMessage
    [SoapDocumentMethod(ServiceNamespace + "SendMailAddMessage", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void SendMailAddMessage(int planId, string customerPhone, string mailText, string email, string messageText, int shopId, int orderId, int staffId, string shopPassWord)
    {
        this.Invoke("SendMailAddMessage", new object[] { planId, customerPhone, mailText, email, messageText, shopId, orderId, staffId, shopPassWord });
    }
    public IAsyncResult BeginSendMailAddMessage(int planId, string customerPhone, string mailText, string email, string messageText, int shopId, int orderId, int staffId, string shopPassWord, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("SendMailAddMessage", new object[] { planId, customerPhone, mailText, email, messageText, shopId, orderId, staffId, shopPassWord }, callback, asyncState);
    }
    public void EndSendMailAddMessage(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void SendMailAddMessageAsync(int planId, string customerPhone, string mailText, string email, string messageText, int shopId, int orderId, int staffId, string shopPassWord)
    {
        this.SendMailAddMessageAsync(planId, customerPhone, mailText, email, messageText, shopId, orderId, staffId, shopPassWord, null);
    }
    public void SendMailAddMessageAsync(int planId, string customerPhone, string mailText, string email, string messageText, int shopId, int orderId, int staffId, string shopPassWord, object userState)
    {
        if (this.SendMailAddMessageOperationCompleted == null)
            this.SendMailAddMessageOperationCompleted = new SendOrPostCallback(this.OnSendMailAddMessageOperationCompleted);
        this.InvokeAsync("SendMailAddMessage", new object[] { planId, customerPhone, mailText, email, messageText, shopId, orderId, staffId, shopPassWord }, this.SendMailAddMessageOperationCompleted, userState);
    }
    private void OnSendMailAddMessageOperationCompleted(object arg)
    {
        if (this.SendMailAddMessageCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.SendMailAddMessageCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region SendRefuseOrderMail
    [SoapDocumentMethod(ServiceNamespace + "SendRefuseOrderMail", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void SendRefuseOrderMail(int shopId, string orderId, string email, string phone, DateTime createTime, string customerName)
    {
        this.Invoke("SendRefuseOrderMail", new object[] { shopId, orderId, email, phone, createTime, customerName });
    }
    public IAsyncResult BeginSendRefuseOrderMail(int shopId, string orderId, string email, string phone, DateTime createTime, string customerName, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("SendRefuseOrderMail", new object[] { shopId, orderId, email, phone, createTime, customerName }, callback, asyncState);
    }
    public void EndSendRefuseOrderMail(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void SendRefuseOrderMailAsync(int shopId, string orderId, string email, string phone, DateTime createTime, string customerName)
    {
        this.SendRefuseOrderMailAsync(shopId, orderId, email, phone, createTime, customerName, null);
    }
    public void SendRefuseOrderMailAsync(int shopId, string orderId, string email, string phone, DateTime createTime, string customerName, object userState)
    {
        if (this.SendRefuseOrderMailOperationCompleted == null)
            this.SendRefuseOrderMailOperationCompleted = new SendOrPostCallback(this.OnSendRefuseOrderMailOperationCompleted);
        this.InvokeAsync("SendRefuseOrderMail", new object[] { shopId, orderId, email, phone, createTime, customerName }, this.SendRefuseOrderMailOperationCompleted, userState);
    }
    private void OnSendRefuseOrderMailOperationCompleted(object arg)
    {
        if (this.SendRefuseOrderMailCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.SendRefuseOrderMailCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region SendOrderMessage
    [SoapDocumentMethod(ServiceNamespace + "SendOrderMessage", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void SendOrderMessage(int shopId, string orderId, string email, string phone, string mailText, bool isRejected)
    {
        this.Invoke("SendOrderMessage", new object[] { shopId, orderId, email, phone, mailText, isRejected });
    }
    public IAsyncResult BeginSendOrderMessage(int shopId, string orderId, string email, string phone, string mailText, bool isRejected, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("SendOrderMessage", new object[] { shopId, orderId, email, phone, mailText, isRejected }, callback, asyncState);
    }
    public void EndSendOrderMessage(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void SendOrderMessageAsync(int shopId, string orderId, string email, string phone, string mailText, bool isRejected)
    {
        this.SendOrderMessageAsync(shopId, orderId, email, phone, mailText, isRejected, null);
    }
    public void SendOrderMessageAsync(int shopId, string orderId, string email, string phone, string mailText, bool isRejected, object userState)
    {
        if (this.SendOrderMessageOperationCompleted == null)
            this.SendOrderMessageOperationCompleted = new SendOrPostCallback(this.OnSendOrderMessageOperationCompleted);
        this.InvokeAsync("SendOrderMessage", new object[] { shopId, orderId, email, phone, mailText, isRejected }, this.SendOrderMessageOperationCompleted, userState);
    }
    private void OnSendOrderMessageOperationCompleted(object arg)
    {
        if (this.SendOrderMessageCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.SendOrderMessageCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region SendOrderMsg
    [SoapDocumentMethod(ServiceNamespace + "SendOrderMsg", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void SendOrderMsg(int shopId, string orderId, string email, string phone, string mailText, string msgText, int siteType, string sendType)
    {
        this.Invoke("SendOrderMsg", new object[] { shopId, orderId, email, phone, mailText, msgText, siteType, sendType });
    }
    public IAsyncResult BeginSendOrderMsg(int shopId, string orderId, string email, string phone, string mailText, string msgText, int siteType, string sendType, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("SendOrderMsg", new object[] { shopId, orderId, email, phone, mailText, msgText, siteType, sendType }, callback, asyncState);
    }
    public void EndSendOrderMsg(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void SendOrderMsgAsync(int shopId, string orderId, string email, string phone, string mailText, string msgText, int siteType, string sendType)
    {
        this.SendOrderMsgAsync(shopId, orderId, email, phone, mailText, msgText, siteType, sendType, null);
    }
    public void SendOrderMsgAsync(int shopId, string orderId, string email, string phone, string mailText, string msgText, int siteType, string sendType, object userState)
    {
        if (this.SendOrderMsgOperationCompleted == null)
            this.SendOrderMsgOperationCompleted = new SendOrPostCallback(this.OnSendOrderMsgOperationCompleted);
        this.InvokeAsync("SendOrderMsg", new object[] { shopId, orderId, email, phone, mailText, msgText, siteType, sendType }, this.SendOrderMsgOperationCompleted, userState);
    }
    private void OnSendOrderMsgOperationCompleted(object arg)
    {
        if (this.SendOrderMsgCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.SendOrderMsgCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region SendOrderAcceptMsg
    [SoapDocumentMethod(ServiceNamespace + "SendOrderAcceptMsg", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void SendOrderAcceptMsg(int shopId, int orderId, bool isWebOrder)
    {
        this.Invoke("SendOrderAcceptMsg", new object[] { shopId, orderId, isWebOrder });
    }
    public IAsyncResult BeginSendOrderAcceptMsg(int shopId, int orderId, bool isWebOrder, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("SendOrderAcceptMsg", new object[] { shopId, orderId, isWebOrder }, callback, asyncState);
    }
    public void EndSendOrderAcceptMsg(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void SendOrderAcceptMsgAsync(int shopId, int orderId, bool isWebOrder)
    {
        this.SendOrderAcceptMsgAsync(shopId, orderId, isWebOrder, null);
    }
    public void SendOrderAcceptMsgAsync(int shopId, int orderId, bool isWebOrder, object userState)
    {
        if (this.SendOrderAcceptMsgOperationCompleted == null)
            this.SendOrderAcceptMsgOperationCompleted = new SendOrPostCallback(this.OnSendOrderAcceptMsgOperationCompleted);
        this.InvokeAsync("SendOrderAcceptMsg", new object[] { shopId, orderId, isWebOrder }, this.SendOrderAcceptMsgOperationCompleted, userState);
    }
    private void OnSendOrderAcceptMsgOperationCompleted(object arg)
    {
        if (this.SendOrderAcceptMsgCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.SendOrderAcceptMsgCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region SendMessageNew
    [SoapDocumentMethod(ServiceNamespace + "SendMessageNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void SendMessageNew(int planId, int shopId, string shopPassWord, string uniqueCode)
    {
        this.Invoke("SendMessageNew", new object[] { planId, shopId, shopPassWord, uniqueCode });
    }
    public IAsyncResult BeginSendMessageNew(int planId, int shopId, string shopPassWord, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("SendMessageNew", new object[] { planId, shopId, shopPassWord, uniqueCode }, callback, asyncState);
    }
    public void EndSendMessageNew(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void SendMessageNewAsync(int planId, int shopId, string shopPassWord, string uniqueCode)
    {
        this.SendMessageNewAsync(planId, shopId, shopPassWord, uniqueCode, null);
    }
    public void SendMessageNewAsync(int planId, int shopId, string shopPassWord, string uniqueCode, object userState)
    {
        if (this.SendMessageNewOperationCompleted == null)
            this.SendMessageNewOperationCompleted = new SendOrPostCallback(this.OnSendMessageNewOperationCompleted);
        this.InvokeAsync("SendMessageNew", new object[] { planId, shopId, shopPassWord, uniqueCode }, this.SendMessageNewOperationCompleted, userState);
    }
    private void OnSendMessageNewOperationCompleted(object arg)
    {
        if (this.SendMessageNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.SendMessageNewCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region SendMessage
    [SoapDocumentMethod(ServiceNamespace + "SendMessage", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void SendMessage(int planId, int shopId, string shopPassWord)
    {
        this.Invoke("SendMessage", new object[] { planId, shopId, shopPassWord });
    }
    public IAsyncResult BeginSendMessage(int planId, int shopId, string shopPassWord, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("SendMessage", new object[] { planId, shopId, shopPassWord }, callback, asyncState);
    }
    public void EndSendMessage(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void SendMessageAsync(int planId, int shopId, string shopPassWord)
    {
        this.SendMessageAsync(planId, shopId, shopPassWord, null);
    }
    public void SendMessageAsync(int planId, int shopId, string shopPassWord, object userState)
    {
        if (this.SendMessageOperationCompleted == null)
            this.SendMessageOperationCompleted = new SendOrPostCallback(this.OnSendMessageOperationCompleted);
        this.InvokeAsync("SendMessage", new object[] { planId, shopId, shopPassWord }, this.SendMessageOperationCompleted, userState);
    }
    private void OnSendMessageOperationCompleted(object arg)
    {
        if (this.SendMessageCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.SendMessageCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region CheckShopPwdNew
    [SoapDocumentMethod(ServiceNamespace + "CheckShopPwdNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public bool CheckShopPwdNew(int shopId, string shopPassWord, string uniqueCode)
    {
        object[] results = this.Invoke("CheckShopPwdNew", new object[] { shopId, shopPassWord, uniqueCode });
        return (bool)results[0];
    }
    public IAsyncResult BeginCheckShopPwdNew(int shopId, string shopPassWord, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("CheckShopPwdNew", new object[] { shopId, shopPassWord, uniqueCode }, callback, asyncState);
    }
    public bool EndCheckShopPwdNew(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (bool)results[0];
    }
    public void CheckShopPwdNewAsync(int shopId, string shopPassWord, string uniqueCode)
    {
        this.CheckShopPwdNewAsync(shopId, shopPassWord, uniqueCode, null);
    }
    public void CheckShopPwdNewAsync(int shopId, string shopPassWord, string uniqueCode, object userState)
    {
        if (this.CheckShopPwdNewOperationCompleted == null)
            this.CheckShopPwdNewOperationCompleted = new SendOrPostCallback(this.OnCheckShopPwdNewOperationCompleted);
        this.InvokeAsync("CheckShopPwdNew", new object[] { shopId, shopPassWord, uniqueCode }, this.CheckShopPwdNewOperationCompleted, userState);
    }
    private void OnCheckShopPwdNewOperationCompleted(object arg)
    {
        if (this.CheckShopPwdNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.CheckShopPwdNewCompleted(this, new CheckShopPwdNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region CheckShopPwd
    [SoapDocumentMethod(ServiceNamespace + "CheckShopPwd", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public bool CheckShopPwd(int shopId, string shopPassWord)
    {
        object[] results = this.Invoke("CheckShopPwd", new object[] { shopId, shopPassWord });
        return (bool)results[0];
    }
    public IAsyncResult BeginCheckShopPwd(int shopId, string shopPassWord, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("CheckShopPwd", new object[] { shopId, shopPassWord }, callback, asyncState);
    }
    public bool EndCheckShopPwd(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (bool)results[0];
    }
    public void CheckShopPwdAsync(int shopId, string shopPassWord)
    {
        this.CheckShopPwdAsync(shopId, shopPassWord, null);
    }
    public void CheckShopPwdAsync(int shopId, string shopPassWord, object userState)
    {
        if (this.CheckShopPwdOperationCompleted == null)
            this.CheckShopPwdOperationCompleted = new SendOrPostCallback(this.OnCheckShopPwdOperationCompleted);
        this.InvokeAsync("CheckShopPwd", new object[] { shopId, shopPassWord }, this.CheckShopPwdOperationCompleted, userState);
    }
    private void OnCheckShopPwdOperationCompleted(object arg)
    {
        if (this.CheckShopPwdCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.CheckShopPwdCompleted(this, new CheckShopPwdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetVNCPosId
    [SoapDocumentMethod(ServiceNamespace + "GetVNCPosId", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string[] GetVNCPosId(int shopId, int eposId)
    {
        object[] results = this.Invoke("GetVNCPosId", new object[] { shopId, eposId });
        return (string[])results[0];
    }
    public IAsyncResult BeginGetVNCPosId(int shopId, int eposId, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetVNCPosId", new object[] { shopId, eposId }, callback, asyncState);
    }
    public string[] EndGetVNCPosId(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (string[])results[0];
    }
    public void GetVNCPosIdAsync(int shopId, int eposId)
    {
        this.GetVNCPosIdAsync(shopId, eposId, null);
    }
    public void GetVNCPosIdAsync(int shopId, int eposId, object userState)
    {
        if (this.GetVNCPosIdOperationCompleted == null)
            this.GetVNCPosIdOperationCompleted = new SendOrPostCallback(this.OnGetVNCPosIdOperationCompleted);
        this.InvokeAsync("GetVNCPosId", new object[] { shopId, eposId }, this.GetVNCPosIdOperationCompleted, userState);
    }
    private void OnGetVNCPosIdOperationCompleted(object arg)
    {
        if (this.GetVNCPosIdCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetVNCPosIdCompleted(this, new GetVNCPosIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetShopPos
    [SoapDocumentMethod(ServiceNamespace + "GetShopPos", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public DataSet GetShopPos(string userName, string userPwd)
    {
        object[] results = this.Invoke("GetShopPos", new object[] { userName, userPwd });
        return (DataSet)results[0];
    }
    public IAsyncResult BeginGetShopPos(string userName, string userPwd, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetShopPos", new object[] { userName, userPwd }, callback, asyncState);
    }
    public DataSet EndGetShopPos(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (DataSet)results[0];
    }
    public void GetShopPosAsync(string userName, string userPwd)
    {
        this.GetShopPosAsync(userName, userPwd, null);
    }
    public void GetShopPosAsync(string userName, string userPwd, object userState)
    {
        if (this.GetShopPosOperationCompleted == null)
            this.GetShopPosOperationCompleted = new SendOrPostCallback(this.OnGetShopPosOperationCompleted);
        this.InvokeAsync("GetShopPos", new object[] { userName, userPwd }, this.GetShopPosOperationCompleted, userState);
    }
    private void OnGetShopPosOperationCompleted(object arg)
    {
        if (this.GetShopPosCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetShopPosCompleted(this, new GetShopPosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetEposUpdate
    [SoapDocumentMethod(ServiceNamespace + "GetEposUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public DataSet GetEposUpdate()
    {
        object[] results = this.Invoke("GetEposUpdate", new object[0]);
        return (DataSet)results[0];
    }
    public IAsyncResult BeginGetEposUpdate(AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetEposUpdate", new object[0], callback, asyncState);
    }
    public DataSet EndGetEposUpdate(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (DataSet)results[0];
    }
    public void GetEposUpdateAsync()
    {
        this.GetEposUpdateAsync(null);
    }
    public void GetEposUpdateAsync(object userState)
    {
        if (this.GetEposUpdateOperationCompleted == null)
            this.GetEposUpdateOperationCompleted = new SendOrPostCallback(this.OnGetEposUpdateOperationCompleted);
        this.InvokeAsync("GetEposUpdate", new object[0], this.GetEposUpdateOperationCompleted, userState);
    }
    private void OnGetEposUpdateOperationCompleted(object arg)
    {
        if (this.GetEposUpdateCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetEposUpdateCompleted(this, new GetEposUpdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetEposServerUpdateNew
    [SoapDocumentMethod(ServiceNamespace + "GetEposServerUpdateNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public DataSet GetEposServerUpdateNew(int shopId, string shopPassWord, DateTime updateTime, string uniqueCode)
    {
        object[] results = this.Invoke("GetEposServerUpdateNew", new object[] { shopId, shopPassWord, updateTime, uniqueCode });
        return (DataSet)results[0];
    }
    public IAsyncResult BeginGetEposServerUpdateNew(int shopId, string shopPassWord, DateTime updateTime, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetEposServerUpdateNew", new object[] { shopId, shopPassWord, updateTime, uniqueCode }, callback, asyncState);
    }
    public DataSet EndGetEposServerUpdateNew(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (DataSet)results[0];
    }
    public void GetEposServerUpdateNewAsync(int shopId, string shopPassWord, DateTime updateTime, string uniqueCode)
    {
        this.GetEposServerUpdateNewAsync(shopId, shopPassWord, updateTime, uniqueCode, null);
    }
    public void GetEposServerUpdateNewAsync(int shopId, string shopPassWord, DateTime updateTime, string uniqueCode, object userState)
    {
        if (this.GetEposServerUpdateNewOperationCompleted == null)
            this.GetEposServerUpdateNewOperationCompleted = new SendOrPostCallback(this.OnGetEposServerUpdateNewOperationCompleted);
        this.InvokeAsync("GetEposServerUpdateNew", new object[] { shopId, shopPassWord, updateTime, uniqueCode }, this.GetEposServerUpdateNewOperationCompleted, userState);
    }
    private void OnGetEposServerUpdateNewOperationCompleted(object arg)
    {
        if (this.GetEposServerUpdateNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetEposServerUpdateNewCompleted(this, new GetEposServerUpdateNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetEposServerUpdate
    [SoapDocumentMethod(ServiceNamespace + "GetEposServerUpdate", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public DataSet GetEposServerUpdate(int shopId, string shopPassWord, DateTime updateTime)
    {
        object[] results = this.Invoke("GetEposServerUpdate", new object[] { shopId, shopPassWord, updateTime });
        return (DataSet)results[0];
    }
    public IAsyncResult BeginGetEposServerUpdate(int shopId, string shopPassWord, DateTime updateTime, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetEposServerUpdate", new object[] { shopId, shopPassWord, updateTime }, callback, asyncState);
    }
    public DataSet EndGetEposServerUpdate(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (DataSet)results[0];
    }
    public void GetEposServerUpdateAsync(int shopId, string shopPassWord, DateTime updateTime)
    {
        this.GetEposServerUpdateAsync(shopId, shopPassWord, updateTime, null);
    }
    public void GetEposServerUpdateAsync(int shopId, string shopPassWord, DateTime updateTime, object userState)
    {
        if (this.GetEposServerUpdateOperationCompleted == null)
            this.GetEposServerUpdateOperationCompleted = new SendOrPostCallback(this.OnGetEposServerUpdateOperationCompleted);
        this.InvokeAsync("GetEposServerUpdate", new object[] { shopId, shopPassWord, updateTime }, this.GetEposServerUpdateOperationCompleted, userState);
    }
    private void OnGetEposServerUpdateOperationCompleted(object arg)
    {
        if (this.GetEposServerUpdateCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetEposServerUpdateCompleted(this, new GetEposServerUpdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region BlockerPhoneNew
    [SoapDocumentMethod(ServiceNamespace + "BlockerPhoneNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void BlockerPhoneNew(string phoneNumber, int shopId, string shopPassWord, string uniqueCode)
    {
        this.Invoke("BlockerPhoneNew", new object[] { phoneNumber, shopId, shopPassWord, uniqueCode });
    }
    public IAsyncResult BeginBlockerPhoneNew(string phoneNumber, int shopId, string shopPassWord, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("BlockerPhoneNew", new object[] { phoneNumber, shopId, shopPassWord, uniqueCode }, callback, asyncState);
    }
    public void EndBlockerPhoneNew(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void BlockerPhoneNewAsync(string phoneNumber, int shopId, string shopPassWord, string uniqueCode)
    {
        this.BlockerPhoneNewAsync(phoneNumber, shopId, shopPassWord, uniqueCode, null);
    }
    public void BlockerPhoneNewAsync(string phoneNumber, int shopId, string shopPassWord, string uniqueCode, object userState)
    {
        if (this.BlockerPhoneNewOperationCompleted == null)
            this.BlockerPhoneNewOperationCompleted = new SendOrPostCallback(this.OnBlockerPhoneNewOperationCompleted);
        this.InvokeAsync("BlockerPhoneNew", new object[] { phoneNumber, shopId, shopPassWord, uniqueCode }, this.BlockerPhoneNewOperationCompleted, userState);
    }
    private void OnBlockerPhoneNewOperationCompleted(object arg)
    {
        if (this.BlockerPhoneNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.BlockerPhoneNewCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region BlockerPhone
    [SoapDocumentMethod(ServiceNamespace + "BlockerPhone", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void BlockerPhone(string phoneNumber, int shopId, string shopPassWord)
    {
        this.Invoke("BlockerPhone", new object[] { phoneNumber, shopId, shopPassWord });
    }
    public IAsyncResult BeginBlockerPhone(string phoneNumber, int shopId, string shopPassWord, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("BlockerPhone", new object[] { phoneNumber, shopId, shopPassWord }, callback, asyncState);
    }
    public void EndBlockerPhone(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void BlockerPhoneAsync(string phoneNumber, int shopId, string shopPassWord)
    {
        this.BlockerPhoneAsync(phoneNumber, shopId, shopPassWord, null);
    }
    public void BlockerPhoneAsync(string phoneNumber, int shopId, string shopPassWord, object userState)
    {
        if (this.BlockerPhoneOperationCompleted == null)
            this.BlockerPhoneOperationCompleted = new SendOrPostCallback(this.OnBlockerPhoneOperationCompleted);
        this.InvokeAsync("BlockerPhone", new object[] { phoneNumber, shopId, shopPassWord }, this.BlockerPhoneOperationCompleted, userState);
    }
    private void OnBlockerPhoneOperationCompleted(object arg)
    {
        if (this.BlockerPhoneCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.BlockerPhoneCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region InsertTraceNew
    [SoapDocumentMethod(ServiceNamespace + "InsertTraceNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void InsertTraceNew(int orderId, int webOrderId, decimal orderCost, decimal deliveryCharge, string traceNum, int statu, int shopId, string shopPassWord, string email, string customerName, string uniqueCode)
    {
        this.Invoke("InsertTraceNew", new object[] { orderId, webOrderId, orderCost, deliveryCharge, traceNum, statu, shopId, shopPassWord, email, customerName, uniqueCode });
    }
    public IAsyncResult BeginInsertTraceNew(int orderId, int webOrderId, decimal orderCost, decimal deliveryCharge, string traceNum, int statu, int shopId, string shopPassWord, string email, string customerName, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("InsertTraceNew", new object[] { orderId, webOrderId, orderCost, deliveryCharge, traceNum, statu, shopId, shopPassWord, email, customerName, uniqueCode }, callback, asyncState);
    }
    public void EndInsertTraceNew(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void InsertTraceNewAsync(int orderId, int webOrderId, decimal orderCost, decimal deliveryCharge, string traceNum, int statu, int shopId, string shopPassWord, string email, string customerName, string uniqueCode)
    {
        this.InsertTraceNewAsync(orderId, webOrderId, orderCost, deliveryCharge, traceNum, statu, shopId, shopPassWord, email, customerName, uniqueCode, null);
    }
    public void InsertTraceNewAsync(int orderId, int webOrderId, decimal orderCost, decimal deliveryCharge, string traceNum, int statu, int shopId, string shopPassWord, string email, string customerName, string uniqueCode, object userState)
    {
        if (this.InsertTraceNewOperationCompleted == null)
            this.InsertTraceNewOperationCompleted = new SendOrPostCallback(this.OnInsertTraceNewOperationCompleted);
        this.InvokeAsync("InsertTraceNew", new object[] { orderId, webOrderId, orderCost, deliveryCharge, traceNum, statu, shopId, shopPassWord, email, customerName, uniqueCode }, this.InsertTraceNewOperationCompleted, userState);
    }
    private void OnInsertTraceNewOperationCompleted(object arg)
    {
        if (this.InsertTraceNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.InsertTraceNewCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region InsertTrace
    [SoapDocumentMethod(ServiceNamespace + "InsertTrace", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void InsertTrace(int orderId, int webOrderId, decimal orderCost, decimal deliveryCharge, string traceNum, int statu, int shopId, string shopPassWord, string email, string customerName)
    {
        this.Invoke("InsertTrace", new object[] { orderId, webOrderId, orderCost, deliveryCharge, traceNum, statu, shopId, shopPassWord, email, customerName });
    }
    public IAsyncResult BeginInsertTrace(int orderId, int webOrderId, decimal orderCost, decimal deliveryCharge, string traceNum, int statu, int shopId, string shopPassWord, string email, string customerName, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("InsertTrace", new object[] { orderId, webOrderId, orderCost, deliveryCharge, traceNum, statu, shopId, shopPassWord, email, customerName }, callback, asyncState);
    }
    public void EndInsertTrace(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void InsertTraceAsync(int orderId, int webOrderId, decimal orderCost, decimal deliveryCharge, string traceNum, int statu, int shopId, string shopPassWord, string email, string customerName)
    {
        this.InsertTraceAsync(orderId, webOrderId, orderCost, deliveryCharge, traceNum, statu, shopId, shopPassWord, email, customerName, null);
    }
    public void InsertTraceAsync(int orderId, int webOrderId, decimal orderCost, decimal deliveryCharge, string traceNum, int statu, int shopId, string shopPassWord, string email, string customerName, object userState)
    {
        if (this.InsertTraceOperationCompleted == null)
            this.InsertTraceOperationCompleted = new SendOrPostCallback(this.OnInsertTraceOperationCompleted);
        this.InvokeAsync("InsertTrace", new object[] { orderId, webOrderId, orderCost, deliveryCharge, traceNum, statu, shopId, shopPassWord, email, customerName }, this.InsertTraceOperationCompleted, userState);
    }
    private void OnInsertTraceOperationCompleted(object arg)
    {
        if (this.InsertTraceCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.InsertTraceCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region UpdateTraceNew
    [SoapDocumentMethod(ServiceNamespace + "UpdateTraceNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void UpdateTraceNew(int shopId, string shopPassWord, string traceNum, int statu, string uniqueCode)
    {
        this.Invoke("UpdateTraceNew", new object[] { shopId, shopPassWord, traceNum, statu, uniqueCode });
    }
    public IAsyncResult BeginUpdateTraceNew(int shopId, string shopPassWord, string traceNum, int statu, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("UpdateTraceNew", new object[] { shopId, shopPassWord, traceNum, statu, uniqueCode }, callback, asyncState);
    }
    public void EndUpdateTraceNew(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void UpdateTraceNewAsync(int shopId, string shopPassWord, string traceNum, int statu, string uniqueCode)
    {
        this.UpdateTraceNewAsync(shopId, shopPassWord, traceNum, statu, uniqueCode, null);
    }
    public void UpdateTraceNewAsync(int shopId, string shopPassWord, string traceNum, int statu, string uniqueCode, object userState)
    {
        if (this.UpdateTraceNewOperationCompleted == null)
            this.UpdateTraceNewOperationCompleted = new SendOrPostCallback(this.OnUpdateTraceNewOperationCompleted);
        this.InvokeAsync("UpdateTraceNew", new object[] { shopId, shopPassWord, traceNum, statu, uniqueCode }, this.UpdateTraceNewOperationCompleted, userState);
    }
    private void OnUpdateTraceNewOperationCompleted(object arg)
    {
        if (this.UpdateTraceNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.UpdateTraceNewCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region UpdateTrace
    [SoapDocumentMethod(ServiceNamespace + "UpdateTrace", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void UpdateTrace(int shopId, string shopPassWord, string traceNum, int statu)
    {
        this.Invoke("UpdateTrace", new object[] { shopId, shopPassWord, traceNum, statu });
    }
    public IAsyncResult BeginUpdateTrace(int shopId, string shopPassWord, string traceNum, int statu, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("UpdateTrace", new object[] { shopId, shopPassWord, traceNum, statu }, callback, asyncState);
    }
    public void EndUpdateTrace(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void UpdateTraceAsync(int shopId, string shopPassWord, string traceNum, int statu)
    {
        this.UpdateTraceAsync(shopId, shopPassWord, traceNum, statu, null);
    }
    public void UpdateTraceAsync(int shopId, string shopPassWord, string traceNum, int statu, object userState)
    {
        if (this.UpdateTraceOperationCompleted == null)
            this.UpdateTraceOperationCompleted = new SendOrPostCallback(this.OnUpdateTraceOperationCompleted);
        this.InvokeAsync("UpdateTrace", new object[] { shopId, shopPassWord, traceNum, statu }, this.UpdateTraceOperationCompleted, userState);
    }
    private void OnUpdateTraceOperationCompleted(object arg)
    {
        if (this.UpdateTraceCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.UpdateTraceCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region DeleteTraceNew
    [SoapDocumentMethod(ServiceNamespace + "DeleteTraceNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void DeleteTraceNew(string traceNum, int shopId, string shopPassWord, string uniqueCode)
    {
        this.Invoke("DeleteTraceNew", new object[] { traceNum, shopId, shopPassWord, uniqueCode });
    }
    public IAsyncResult BeginDeleteTraceNew(string traceNum, int shopId, string shopPassWord, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("DeleteTraceNew", new object[] { traceNum, shopId, shopPassWord, uniqueCode }, callback, asyncState);
    }
    public void EndDeleteTraceNew(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void DeleteTraceNewAsync(string traceNum, int shopId, string shopPassWord, string uniqueCode)
    {
        this.DeleteTraceNewAsync(traceNum, shopId, shopPassWord, uniqueCode, null);
    }
    public void DeleteTraceNewAsync(string traceNum, int shopId, string shopPassWord, string uniqueCode, object userState)
    {
        if (this.DeleteTraceNewOperationCompleted == null)
            this.DeleteTraceNewOperationCompleted = new SendOrPostCallback(this.OnDeleteTraceNewOperationCompleted);
        this.InvokeAsync("DeleteTraceNew", new object[] { traceNum, shopId, shopPassWord, uniqueCode }, this.DeleteTraceNewOperationCompleted, userState);
    }
    private void OnDeleteTraceNewOperationCompleted(object arg)
    {
        if (this.DeleteTraceNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.DeleteTraceNewCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region DeleteTrace
    [SoapDocumentMethod(ServiceNamespace + "DeleteTrace", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void DeleteTrace(string traceNum, int shopId, string shopPassWord)
    {
        this.Invoke("DeleteTrace", new object[] { traceNum, shopId, shopPassWord });
    }
    public IAsyncResult BeginDeleteTrace(string traceNum, int shopId, string shopPassWord, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("DeleteTrace", new object[] { traceNum, shopId, shopPassWord }, callback, asyncState);
    }
    public void EndDeleteTrace(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void DeleteTraceAsync(string traceNum, int shopId, string shopPassWord)
    {
        this.DeleteTraceAsync(traceNum, shopId, shopPassWord, null);
    }
    public void DeleteTraceAsync(string traceNum, int shopId, string shopPassWord, object userState)
    {
        if (this.DeleteTraceOperationCompleted == null)
            this.DeleteTraceOperationCompleted = new SendOrPostCallback(this.OnDeleteTraceOperationCompleted);
        this.InvokeAsync("DeleteTrace", new object[] { traceNum, shopId, shopPassWord }, this.DeleteTraceOperationCompleted, userState);
    }
    private void OnDeleteTraceOperationCompleted(object arg)
    {
        if (this.DeleteTraceCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.DeleteTraceCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetMarketSqlNew
    [SoapDocumentMethod(ServiceNamespace + "GetMarketSqlNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public DataSet GetMarketSqlNew(int shopId, string shopPassWord, string uniqueCode)
    {
        object[] results = this.Invoke("GetMarketSqlNew", new object[] { shopId, shopPassWord, uniqueCode });
        return (DataSet)results[0];
    }
    public IAsyncResult BeginGetMarketSqlNew(int shopId, string shopPassWord, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetMarketSqlNew", new object[] { shopId, shopPassWord, uniqueCode }, callback, asyncState);
    }
    public DataSet EndGetMarketSqlNew(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (DataSet)results[0];
    }
    public void GetMarketSqlNewAsync(int shopId, string shopPassWord, string uniqueCode)
    {
        this.GetMarketSqlNewAsync(shopId, shopPassWord, uniqueCode, null);
    }
    public void GetMarketSqlNewAsync(int shopId, string shopPassWord, string uniqueCode, object userState)
    {
        if (this.GetMarketSqlNewOperationCompleted == null)
            this.GetMarketSqlNewOperationCompleted = new SendOrPostCallback(this.OnGetMarketSqlNewOperationCompleted);
        this.InvokeAsync("GetMarketSqlNew", new object[] { shopId, shopPassWord, uniqueCode }, this.GetMarketSqlNewOperationCompleted, userState);
    }
    private void OnGetMarketSqlNewOperationCompleted(object arg)
    {
        if (this.GetMarketSqlNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetMarketSqlNewCompleted(this, new GetMarketSqlNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetMarketSql
    [SoapDocumentMethod(ServiceNamespace + "GetMarketSql", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public DataSet GetMarketSql(int shopId, string shopPassWord)
    {
        object[] results = this.Invoke("GetMarketSql", new object[] { shopId, shopPassWord });
        return (DataSet)results[0];
    }
    public IAsyncResult BeginGetMarketSql(int shopId, string shopPassWord, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetMarketSql", new object[] { shopId, shopPassWord }, callback, asyncState);
    }
    public DataSet EndGetMarketSql(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (DataSet)results[0];
    }
    public void GetMarketSqlAsync(int shopId, string shopPassWord)
    {
        this.GetMarketSqlAsync(shopId, shopPassWord, null);
    }
    public void GetMarketSqlAsync(int shopId, string shopPassWord, object userState)
    {
        if (this.GetMarketSqlOperationCompleted == null)
            this.GetMarketSqlOperationCompleted = new SendOrPostCallback(this.OnGetMarketSqlOperationCompleted);
        this.InvokeAsync("GetMarketSql", new object[] { shopId, shopPassWord }, this.GetMarketSqlOperationCompleted, userState);
    }
    private void OnGetMarketSqlOperationCompleted(object arg)
    {
        if (this.GetMarketSqlCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetMarketSqlCompleted(this, new GetMarketSqlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region UpdatePosStatuNew
    [SoapDocumentMethod(ServiceNamespace + "UpdatePosStatuNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void UpdatePosStatuNew(int shopId, string shopPassword, int posId, short statu, int eposServerId, string uniqueCode)
    {
        this.Invoke("UpdatePosStatuNew", new object[] { shopId, shopPassword, posId, statu, eposServerId, uniqueCode });
    }
    public IAsyncResult BeginUpdatePosStatuNew(int shopId, string shopPassword, int posId, short statu, int eposServerId, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("UpdatePosStatuNew", new object[] { shopId, shopPassword, posId, statu, eposServerId, uniqueCode }, callback, asyncState);
    }
    public void EndUpdatePosStatuNew(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void UpdatePosStatuNewAsync(int shopId, string shopPassword, int posId, short statu, int eposServerId, string uniqueCode)
    {
        this.UpdatePosStatuNewAsync(shopId, shopPassword, posId, statu, eposServerId, uniqueCode, null);
    }
    public void UpdatePosStatuNewAsync(int shopId, string shopPassword, int posId, short statu, int eposServerId, string uniqueCode, object userState)
    {
        if (this.UpdatePosStatuNewOperationCompleted == null)
            this.UpdatePosStatuNewOperationCompleted = new SendOrPostCallback(this.OnUpdatePosStatuNewOperationCompleted);
        this.InvokeAsync("UpdatePosStatuNew", new object[] { shopId, shopPassword, posId, statu, eposServerId, uniqueCode }, this.UpdatePosStatuNewOperationCompleted, userState);
    }
    private void OnUpdatePosStatuNewOperationCompleted(object arg)
    {
        if (this.UpdatePosStatuNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.UpdatePosStatuNewCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region UpdatePosStatu
    [SoapDocumentMethod(ServiceNamespace + "UpdatePosStatu", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void UpdatePosStatu(int shopId, string shopPassword, int posId, short statu, int eposServerId)
    {
        this.Invoke("UpdatePosStatu", new object[] { shopId, shopPassword, posId, statu, eposServerId });
    }
    public IAsyncResult BeginUpdatePosStatu(int shopId, string shopPassword, int posId, short statu, int eposServerId, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("UpdatePosStatu", new object[] { shopId, shopPassword, posId, statu, eposServerId }, callback, asyncState);
    }
    public void EndUpdatePosStatu(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void UpdatePosStatuAsync(int shopId, string shopPassword, int posId, short statu, int eposServerId)
    {
        this.UpdatePosStatuAsync(shopId, shopPassword, posId, statu, eposServerId, null);
    }
    public void UpdatePosStatuAsync(int shopId, string shopPassword, int posId, short statu, int eposServerId, object userState)
    {
        if (this.UpdatePosStatuOperationCompleted == null)
            this.UpdatePosStatuOperationCompleted = new SendOrPostCallback(this.OnUpdatePosStatuOperationCompleted);
        this.InvokeAsync("UpdatePosStatu", new object[] { shopId, shopPassword, posId, statu, eposServerId }, this.UpdatePosStatuOperationCompleted, userState);
    }
    private void OnUpdatePosStatuOperationCompleted(object arg)
    {
        if (this.UpdatePosStatuCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.UpdatePosStatuCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region SendMarketMessageNew
    [SoapDocumentMethod(ServiceNamespace + "SendMarketMessageNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void SendMarketMessageNew(int shopId, string shopPassword, string phoneNumber, string message, string uniqueCode)
    {
        this.Invoke("SendMarketMessageNew", new object[] { shopId, shopPassword, phoneNumber, message, uniqueCode });
    }
    public IAsyncResult BeginSendMarketMessageNew(int shopId, string shopPassword, string phoneNumber, string message, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("SendMarketMessageNew", new object[] { shopId, shopPassword, phoneNumber, message, uniqueCode }, callback, asyncState);
    }
    public void EndSendMarketMessageNew(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void SendMarketMessageNewAsync(int shopId, string shopPassword, string phoneNumber, string message, string uniqueCode)
    {
        this.SendMarketMessageNewAsync(shopId, shopPassword, phoneNumber, message, uniqueCode, null);
    }
    public void SendMarketMessageNewAsync(int shopId, string shopPassword, string phoneNumber, string message, string uniqueCode, object userState)
    {
        if (this.SendMarketMessageNewOperationCompleted == null)
            this.SendMarketMessageNewOperationCompleted = new SendOrPostCallback(this.OnSendMarketMessageNewOperationCompleted);
        this.InvokeAsync("SendMarketMessageNew", new object[] { shopId, shopPassword, phoneNumber, message, uniqueCode }, this.SendMarketMessageNewOperationCompleted, userState);
    }
    private void OnSendMarketMessageNewOperationCompleted(object arg)
    {
        if (this.SendMarketMessageNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.SendMarketMessageNewCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region SendMarketMessage
    [SoapDocumentMethod(ServiceNamespace + "SendMarketMessage", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void SendMarketMessage(int shopId, string shopPassword, string phoneNumber, string message)
    {
        this.Invoke("SendMarketMessage", new object[] { shopId, shopPassword, phoneNumber, message });
    }
    public IAsyncResult BeginSendMarketMessage(int shopId, string shopPassword, string phoneNumber, string message, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("SendMarketMessage", new object[] { shopId, shopPassword, phoneNumber, message }, callback, asyncState);
    }
    public void EndSendMarketMessage(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void SendMarketMessageAsync(int shopId, string shopPassword, string phoneNumber, string message)
    {
        this.SendMarketMessageAsync(shopId, shopPassword, phoneNumber, message, null);
    }
    public void SendMarketMessageAsync(int shopId, string shopPassword, string phoneNumber, string message, object userState)
    {
        if (this.SendMarketMessageOperationCompleted == null)
            this.SendMarketMessageOperationCompleted = new SendOrPostCallback(this.OnSendMarketMessageOperationCompleted);
        this.InvokeAsync("SendMarketMessage", new object[] { shopId, shopPassword, phoneNumber, message }, this.SendMarketMessageOperationCompleted, userState);
    }
    private void OnSendMarketMessageOperationCompleted(object arg)
    {
        if (this.SendMarketMessageCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.SendMarketMessageCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region CheckUpdateStatuNew
    [SoapDocumentMethod(ServiceNamespace + "CheckUpdateStatuNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public int CheckUpdateStatuNew(int shopId, string shopPassword, string uniqueCode)
    {
        object[] results = this.Invoke("CheckUpdateStatuNew", new object[] { shopId, shopPassword, uniqueCode });
        return (int)results[0];
    }
    public IAsyncResult BeginCheckUpdateStatuNew(int shopId, string shopPassword, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("CheckUpdateStatuNew", new object[] { shopId, shopPassword, uniqueCode }, callback, asyncState);
    }
    public int EndCheckUpdateStatuNew(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (int)results[0];
    }
    public void CheckUpdateStatuNewAsync(int shopId, string shopPassword, string uniqueCode)
    {
        this.CheckUpdateStatuNewAsync(shopId, shopPassword, uniqueCode, null);
    }
    public void CheckUpdateStatuNewAsync(int shopId, string shopPassword, string uniqueCode, object userState)
    {
        if (this.CheckUpdateStatuNewOperationCompleted == null)
            this.CheckUpdateStatuNewOperationCompleted = new SendOrPostCallback(this.OnCheckUpdateStatuNewOperationCompleted);
        this.InvokeAsync("CheckUpdateStatuNew", new object[] { shopId, shopPassword, uniqueCode }, this.CheckUpdateStatuNewOperationCompleted, userState);
    }
    private void OnCheckUpdateStatuNewOperationCompleted(object arg)
    {
        if (this.CheckUpdateStatuNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.CheckUpdateStatuNewCompleted(this, new CheckUpdateStatuNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region CheckUpdateStatu
    [SoapDocumentMethod(ServiceNamespace + "CheckUpdateStatu", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public int CheckUpdateStatu(int shopId, string shopPassword)
    {
        object[] results = this.Invoke("CheckUpdateStatu", new object[] { shopId, shopPassword });
        return (int)results[0];
    }
    public IAsyncResult BeginCheckUpdateStatu(int shopId, string shopPassword, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("CheckUpdateStatu", new object[] { shopId, shopPassword }, callback, asyncState);
    }
    public int EndCheckUpdateStatu(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (int)results[0];
    }
    public void CheckUpdateStatuAsync(int shopId, string shopPassword)
    {
        this.CheckUpdateStatuAsync(shopId, shopPassword, null);
    }
    public void CheckUpdateStatuAsync(int shopId, string shopPassword, object userState)
    {
        if (this.CheckUpdateStatuOperationCompleted == null)
            this.CheckUpdateStatuOperationCompleted = new SendOrPostCallback(this.OnCheckUpdateStatuOperationCompleted);
        this.InvokeAsync("CheckUpdateStatu", new object[] { shopId, shopPassword }, this.CheckUpdateStatuOperationCompleted, userState);
    }
    private void OnCheckUpdateStatuOperationCompleted(object arg)
    {
        if (this.CheckUpdateStatuCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.CheckUpdateStatuCompleted(this, new CheckUpdateStatuCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region CheckEposUpdateStatuNew
    [SoapDocumentMethod(ServiceNamespace + "CheckEposUpdateStatuNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public int CheckEposUpdateStatuNew(int shopId, string shopPassword, string uniqueCode)
    {
        object[] results = this.Invoke("CheckEposUpdateStatuNew", new object[] { shopId, shopPassword, uniqueCode });
        return (int)results[0];
    }
    public IAsyncResult BeginCheckEposUpdateStatuNew(int shopId, string shopPassword, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("CheckEposUpdateStatuNew", new object[] { shopId, shopPassword, uniqueCode }, callback, asyncState);
    }
    public int EndCheckEposUpdateStatuNew(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (int)results[0];
    }
    public void CheckEposUpdateStatuNewAsync(int shopId, string shopPassword, string uniqueCode)
    {
        this.CheckEposUpdateStatuNewAsync(shopId, shopPassword, uniqueCode, null);
    }
    public void CheckEposUpdateStatuNewAsync(int shopId, string shopPassword, string uniqueCode, object userState)
    {
        if (this.CheckEposUpdateStatuNewOperationCompleted == null)
            this.CheckEposUpdateStatuNewOperationCompleted = new SendOrPostCallback(this.OnCheckEposUpdateStatuNewOperationCompleted);
        this.InvokeAsync("CheckEposUpdateStatuNew", new object[] { shopId, shopPassword, uniqueCode }, this.CheckEposUpdateStatuNewOperationCompleted, userState);
    }
    private void OnCheckEposUpdateStatuNewOperationCompleted(object arg)
    {
        if (this.CheckEposUpdateStatuNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.CheckEposUpdateStatuNewCompleted(this, new CheckEposUpdateStatuNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region CheckEposUpdateStatu
    [SoapDocumentMethod(ServiceNamespace + "CheckEposUpdateStatu", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public int CheckEposUpdateStatu(int shopId, string shopPassword)
    {
        object[] results = this.Invoke("CheckEposUpdateStatu", new object[] { shopId, shopPassword });
        return (int)results[0];
    }
    public IAsyncResult BeginCheckEposUpdateStatu(int shopId, string shopPassword, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("CheckEposUpdateStatu", new object[] { shopId, shopPassword }, callback, asyncState);
    }
    public int EndCheckEposUpdateStatu(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (int)results[0];
    }
    public void CheckEposUpdateStatuAsync(int shopId, string shopPassword)
    {
        this.CheckEposUpdateStatuAsync(shopId, shopPassword, null);
    }
    public void CheckEposUpdateStatuAsync(int shopId, string shopPassword, object userState)
    {
        if (this.CheckEposUpdateStatuOperationCompleted == null)
            this.CheckEposUpdateStatuOperationCompleted = new SendOrPostCallback(this.OnCheckEposUpdateStatuOperationCompleted);
        this.InvokeAsync("CheckEposUpdateStatu", new object[] { shopId, shopPassword }, this.CheckEposUpdateStatuOperationCompleted, userState);
    }
    private void OnCheckEposUpdateStatuOperationCompleted(object arg)
    {
        if (this.CheckEposUpdateStatuCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.CheckEposUpdateStatuCompleted(this, new CheckEposUpdateStatuCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region ShopUpdateCompleteNew
    [SoapDocumentMethod(ServiceNamespace + "ShopUpdateCompleteNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void ShopUpdateCompleteNew(int shopId, string shopPassword, string uniqueCode)
    {
        this.Invoke("ShopUpdateCompleteNew", new object[] { shopId, shopPassword, uniqueCode });
    }
    public IAsyncResult BeginShopUpdateCompleteNew(int shopId, string shopPassword, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("ShopUpdateCompleteNew", new object[] { shopId, shopPassword, uniqueCode }, callback, asyncState);
    }
    public void EndShopUpdateCompleteNew(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void ShopUpdateCompleteNewAsync(int shopId, string shopPassword, string uniqueCode)
    {
        this.ShopUpdateCompleteNewAsync(shopId, shopPassword, uniqueCode, null);
    }
    public void ShopUpdateCompleteNewAsync(int shopId, string shopPassword, string uniqueCode, object userState)
    {
        if (this.ShopUpdateCompleteNewOperationCompleted == null)
            this.ShopUpdateCompleteNewOperationCompleted = new SendOrPostCallback(this.OnShopUpdateCompleteNewOperationCompleted);
        this.InvokeAsync("ShopUpdateCompleteNew", new object[] { shopId, shopPassword, uniqueCode }, this.ShopUpdateCompleteNewOperationCompleted, userState);
    }
    private void OnShopUpdateCompleteNewOperationCompleted(object arg)
    {
        if (this.ShopUpdateCompleteNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.ShopUpdateCompleteNewCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region ShopUpdateComplete
    [SoapDocumentMethod(ServiceNamespace + "ShopUpdateComplete", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void ShopUpdateComplete(int shopId, string shopPassword)
    {
        this.Invoke("ShopUpdateComplete", new object[] { shopId, shopPassword });
    }
    public IAsyncResult BeginShopUpdateComplete(int shopId, string shopPassword, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("ShopUpdateComplete", new object[] { shopId, shopPassword }, callback, asyncState);
    }
    public void EndShopUpdateComplete(IAsyncResult asyncResult)
    {
        this.EndInvoke(asyncResult);
    }
    public void ShopUpdateCompleteAsync(int shopId, string shopPassword)
    {
        this.ShopUpdateCompleteAsync(shopId, shopPassword, null);
    }
    public void ShopUpdateCompleteAsync(int shopId, string shopPassword, object userState)
    {
        if (this.ShopUpdateCompleteOperationCompleted == null)
            this.ShopUpdateCompleteOperationCompleted = new SendOrPostCallback(this.OnShopUpdateCompleteOperationCompleted);
        this.InvokeAsync("ShopUpdateComplete", new object[] { shopId, shopPassword }, this.ShopUpdateCompleteOperationCompleted, userState);
    }
    private void OnShopUpdateCompleteOperationCompleted(object arg)
    {
        if (this.ShopUpdateCompleteCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.ShopUpdateCompleteCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetShopSyncConfigNew
    [SoapDocumentMethod(ServiceNamespace + "GetShopSyncConfigNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public DataSet GetShopSyncConfigNew(int shopId, string shopPassword, string uniqueCode)
    {
        object[] results = this.Invoke("GetShopSyncConfigNew", new object[] { shopId, shopPassword, uniqueCode });
        return (DataSet)results[0];
    }
    public IAsyncResult BeginGetShopSyncConfigNew(int shopId, string shopPassword, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetShopSyncConfigNew", new object[] { shopId, shopPassword, uniqueCode }, callback, asyncState);
    }
    public DataSet EndGetShopSyncConfigNew(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (DataSet)results[0];
    }
    public void GetShopSyncConfigNewAsync(int shopId, string shopPassword, string uniqueCode)
    {
        this.GetShopSyncConfigNewAsync(shopId, shopPassword, uniqueCode, null);
    }
    public void GetShopSyncConfigNewAsync(int shopId, string shopPassword, string uniqueCode, object userState)
    {
        if (this.GetShopSyncConfigNewOperationCompleted == null)
            this.GetShopSyncConfigNewOperationCompleted = new SendOrPostCallback(this.OnGetShopSyncConfigNewOperationCompleted);
        this.InvokeAsync("GetShopSyncConfigNew", new object[] { shopId, shopPassword, uniqueCode }, this.GetShopSyncConfigNewOperationCompleted, userState);
    }
    private void OnGetShopSyncConfigNewOperationCompleted(object arg)
    {
        if (this.GetShopSyncConfigNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetShopSyncConfigNewCompleted(this, new GetShopSyncConfigNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetShopSyncConfig
    [SoapDocumentMethod(ServiceNamespace + "GetShopSyncConfig", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public DataSet GetShopSyncConfig(int shopId, string shopPassword)
    {
        object[] results = this.Invoke("GetShopSyncConfig", new object[] { shopId, shopPassword });
        return (DataSet)results[0];
    }
    public IAsyncResult BeginGetShopSyncConfig(int shopId, string shopPassword, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetShopSyncConfig", new object[] { shopId, shopPassword }, callback, asyncState);
    }
    public DataSet EndGetShopSyncConfig(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (DataSet)results[0];
    }
    public void GetShopSyncConfigAsync(int shopId, string shopPassword)
    {
        this.GetShopSyncConfigAsync(shopId, shopPassword, null);
    }
    public void GetShopSyncConfigAsync(int shopId, string shopPassword, object userState)
    {
        if (this.GetShopSyncConfigOperationCompleted == null)
            this.GetShopSyncConfigOperationCompleted = new SendOrPostCallback(this.OnGetShopSyncConfigOperationCompleted);
        this.InvokeAsync("GetShopSyncConfig", new object[] { shopId, shopPassword }, this.GetShopSyncConfigOperationCompleted, userState);
    }
    private void OnGetShopSyncConfigOperationCompleted(object arg)
    {
        if (this.GetShopSyncConfigCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetShopSyncConfigCompleted(this, new GetShopSyncConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region UploadDataNew
    [SoapDocumentMethod(ServiceNamespace + "UploadDataNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public bool UploadDataNew(int shopId, string shopPassword, DataSet ds, string operation, string uniqueCode)
    {
        object[] results = this.Invoke("UploadDataNew", new object[] { shopId, shopPassword, ds, operation, uniqueCode });
        return (bool)results[0];
    }
    public IAsyncResult BeginUploadDataNew(int shopId, string shopPassword, DataSet ds, string operation, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("UploadDataNew", new object[] { shopId, shopPassword, ds, operation, uniqueCode }, callback, asyncState);
    }
    public bool EndUploadDataNew(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (bool)results[0];
    }
    public void UploadDataNewAsync(int shopId, string shopPassword, DataSet ds, string operation, string uniqueCode)
    {
        this.UploadDataNewAsync(shopId, shopPassword, ds, operation, uniqueCode, null);
    }
    public void UploadDataNewAsync(int shopId, string shopPassword, DataSet ds, string operation, string uniqueCode, object userState)
    {
        if (this.UploadDataNewOperationCompleted == null)
            this.UploadDataNewOperationCompleted = new SendOrPostCallback(this.OnUploadDataNewOperationCompleted);
        this.InvokeAsync("UploadDataNew", new object[] { shopId, shopPassword, ds, operation, uniqueCode }, this.UploadDataNewOperationCompleted, userState);
    }
    private void OnUploadDataNewOperationCompleted(object arg)
    {
        if (this.UploadDataNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.UploadDataNewCompleted(this, new UploadDataNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region UploadData
    [SoapDocumentMethod(ServiceNamespace + "UploadData", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public bool UploadData(int shopId, string shopPassword, DataSet ds, string operation)
    {
        object[] results = this.Invoke("UploadData", new object[] { shopId, shopPassword, ds, operation });
        return (bool)results[0];
    }
    public IAsyncResult BeginUploadData(int shopId, string shopPassword, DataSet ds, string operation, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("UploadData", new object[] { shopId, shopPassword, ds, operation }, callback, asyncState);
    }
    public bool EndUploadData(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (bool)results[0];
    }
    public void UploadDataAsync(int shopId, string shopPassword, DataSet ds, string operation)
    {
        this.UploadDataAsync(shopId, shopPassword, ds, operation, null);
    }
    public void UploadDataAsync(int shopId, string shopPassword, DataSet ds, string operation, object userState)
    {
        if (this.UploadDataOperationCompleted == null)
            this.UploadDataOperationCompleted = new SendOrPostCallback(this.OnUploadDataOperationCompleted);
        this.InvokeAsync("UploadData", new object[] { shopId, shopPassword, ds, operation }, this.UploadDataOperationCompleted, userState);
    }
    private void OnUploadDataOperationCompleted(object arg)
    {
        if (this.UploadDataCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.UploadDataCompleted(this, new UploadDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region UpdateOnlinePaymentStatuNew
    [SoapDocumentMethod(ServiceNamespace + "UpdateOnlinePaymentStatuNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public bool UpdateOnlinePaymentStatuNew(int shopId, string shopPassword, string idList, string uniqueCode)
    {
        object[] results = this.Invoke("UpdateOnlinePaymentStatuNew", new object[] { shopId, shopPassword, idList, uniqueCode });
        return (bool)results[0];
    }
    public IAsyncResult BeginUpdateOnlinePaymentStatuNew(int shopId, string shopPassword, string idList, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("UpdateOnlinePaymentStatuNew", new object[] { shopId, shopPassword, idList, uniqueCode }, callback, asyncState);
    }
    public bool EndUpdateOnlinePaymentStatuNew(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (bool)results[0];
    }
    public void UpdateOnlinePaymentStatuNewAsync(int shopId, string shopPassword, string idList, string uniqueCode)
    {
        this.UpdateOnlinePaymentStatuNewAsync(shopId, shopPassword, idList, uniqueCode, null);
    }
    public void UpdateOnlinePaymentStatuNewAsync(int shopId, string shopPassword, string idList, string uniqueCode, object userState)
    {
        if (this.UpdateOnlinePaymentStatuNewOperationCompleted == null)
            this.UpdateOnlinePaymentStatuNewOperationCompleted = new SendOrPostCallback(this.OnUpdateOnlinePaymentStatuNewOperationCompleted);
        this.InvokeAsync("UpdateOnlinePaymentStatuNew", new object[] { shopId, shopPassword, idList, uniqueCode }, this.UpdateOnlinePaymentStatuNewOperationCompleted, userState);
    }
    private void OnUpdateOnlinePaymentStatuNewOperationCompleted(object arg)
    {
        if (this.UpdateOnlinePaymentStatuNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.UpdateOnlinePaymentStatuNewCompleted(this, new UpdateOnlinePaymentStatuNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region UpdateOnlinePaymentStatu
    [SoapDocumentMethod(ServiceNamespace + "UpdateOnlinePaymentStatu", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public bool UpdateOnlinePaymentStatu(int shopId, string shopPassword, string idList)
    {
        object[] results = this.Invoke("UpdateOnlinePaymentStatu", new object[] { shopId, shopPassword, idList });
        return (bool)results[0];
    }
    public IAsyncResult BeginUpdateOnlinePaymentStatu(int shopId, string shopPassword, string idList, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("UpdateOnlinePaymentStatu", new object[] { shopId, shopPassword, idList }, callback, asyncState);
    }
    public bool EndUpdateOnlinePaymentStatu(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (bool)results[0];
    }
    public void UpdateOnlinePaymentStatuAsync(int shopId, string shopPassword, string idList)
    {
        this.UpdateOnlinePaymentStatuAsync(shopId, shopPassword, idList, null);
    }
    public void UpdateOnlinePaymentStatuAsync(int shopId, string shopPassword, string idList, object userState)
    {
        if (this.UpdateOnlinePaymentStatuOperationCompleted == null)
            this.UpdateOnlinePaymentStatuOperationCompleted = new SendOrPostCallback(this.OnUpdateOnlinePaymentStatuOperationCompleted);
        this.InvokeAsync("UpdateOnlinePaymentStatu", new object[] { shopId, shopPassword, idList }, this.UpdateOnlinePaymentStatuOperationCompleted, userState);
    }
    private void OnUpdateOnlinePaymentStatuOperationCompleted(object arg)
    {
        if (this.UpdateOnlinePaymentStatuCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.UpdateOnlinePaymentStatuCompleted(this, new UpdateOnlinePaymentStatuCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetShopOpenDataNew
    [SoapDocumentMethod(ServiceNamespace + "GetShopOpenDataNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public DataSet GetShopOpenDataNew(int shopId, string shopPassword, string uniqueCode)
    {
        object[] results = this.Invoke("GetShopOpenDataNew", new object[] { shopId, shopPassword, uniqueCode });
        return (DataSet)results[0];
    }
    public IAsyncResult BeginGetShopOpenDataNew(int shopId, string shopPassword, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetShopOpenDataNew", new object[] { shopId, shopPassword, uniqueCode }, callback, asyncState);
    }
    public DataSet EndGetShopOpenDataNew(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (DataSet)results[0];
    }
    public void GetShopOpenDataNewAsync(int shopId, string shopPassword, string uniqueCode)
    {
        this.GetShopOpenDataNewAsync(shopId, shopPassword, uniqueCode, null);
    }
    public void GetShopOpenDataNewAsync(int shopId, string shopPassword, string uniqueCode, object userState)
    {
        if (this.GetShopOpenDataNewOperationCompleted == null)
            this.GetShopOpenDataNewOperationCompleted = new SendOrPostCallback(this.OnGetShopOpenDataNewOperationCompleted);
        this.InvokeAsync("GetShopOpenDataNew", new object[] { shopId, shopPassword, uniqueCode }, this.GetShopOpenDataNewOperationCompleted, userState);
    }
    private void OnGetShopOpenDataNewOperationCompleted(object arg)
    {
        if (this.GetShopOpenDataNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetShopOpenDataNewCompleted(this, new GetShopOpenDataNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetShopOpenData
    [SoapDocumentMethod(ServiceNamespace + "GetShopOpenData", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public DataSet GetShopOpenData(int shopId, string shopPassword)
    {
        object[] results = this.Invoke("GetShopOpenData", new object[] { shopId, shopPassword });
        return (DataSet)results[0];
    }
    public IAsyncResult BeginGetShopOpenData(int shopId, string shopPassword, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetShopOpenData", new object[] { shopId, shopPassword }, callback, asyncState);
    }
    public DataSet EndGetShopOpenData(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (DataSet)results[0];
    }
    public void GetShopOpenDataAsync(int shopId, string shopPassword)
    {
        this.GetShopOpenDataAsync(shopId, shopPassword, null);
    }
    public void GetShopOpenDataAsync(int shopId, string shopPassword, object userState)
    {
        if (this.GetShopOpenDataOperationCompleted == null)
            this.GetShopOpenDataOperationCompleted = new SendOrPostCallback(this.OnGetShopOpenDataOperationCompleted);
        this.InvokeAsync("GetShopOpenData", new object[] { shopId, shopPassword }, this.GetShopOpenDataOperationCompleted, userState);
    }
    private void OnGetShopOpenDataOperationCompleted(object arg)
    {
        if (this.GetShopOpenDataCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetShopOpenDataCompleted(this, new GetShopOpenDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetCancelWebOrderIdNew
    [SoapDocumentMethod(ServiceNamespace + "GetCancelWebOrderIdNew", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string GetCancelWebOrderIdNew(int shopId, string shopPassword, string uniqueCode)
    {
        object[] results = this.Invoke("GetCancelWebOrderIdNew", new object[] { shopId, shopPassword, uniqueCode });
        return (string)results[0];
    }
    public IAsyncResult BeginGetCancelWebOrderIdNew(int shopId, string shopPassword, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetCancelWebOrderIdNew", new object[] { shopId, shopPassword, uniqueCode }, callback, asyncState);
    }
    public string EndGetCancelWebOrderIdNew(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (string)results[0];
    }
    public void GetCancelWebOrderIdNewAsync(int shopId, string shopPassword, string uniqueCode)
    {
        this.GetCancelWebOrderIdNewAsync(shopId, shopPassword, uniqueCode, null);
    }
    public void GetCancelWebOrderIdNewAsync(int shopId, string shopPassword, string uniqueCode, object userState)
    {
        if (this.GetCancelWebOrderIdNewOperationCompleted == null)
            this.GetCancelWebOrderIdNewOperationCompleted = new SendOrPostCallback(this.OnGetCancelWebOrderIdNewOperationCompleted);
        this.InvokeAsync("GetCancelWebOrderIdNew", new object[] { shopId, shopPassword, uniqueCode }, this.GetCancelWebOrderIdNewOperationCompleted, userState);
    }
    private void OnGetCancelWebOrderIdNewOperationCompleted(object arg)
    {
        if (this.GetCancelWebOrderIdNewCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetCancelWebOrderIdNewCompleted(this, new GetCancelWebOrderIdNewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region GetCancelWebOrderId
    [SoapDocumentMethod(ServiceNamespace + "GetCancelWebOrderId", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string GetCancelWebOrderId(int shopId, string shopPassword)
    {
        object[] results = this.Invoke("GetCancelWebOrderId", new object[] { shopId, shopPassword });
        return (string)results[0];
    }
    public IAsyncResult BeginGetCancelWebOrderId(int shopId, string shopPassword, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("GetCancelWebOrderId", new object[] { shopId, shopPassword }, callback, asyncState);
    }
    public string EndGetCancelWebOrderId(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (string)results[0];
    }
    public void GetCancelWebOrderIdAsync(int shopId, string shopPassword)
    {
        this.GetCancelWebOrderIdAsync(shopId, shopPassword, null);
    }
    public void GetCancelWebOrderIdAsync(int shopId, string shopPassword, object userState)
    {
        if (this.GetCancelWebOrderIdOperationCompleted == null)
            this.GetCancelWebOrderIdOperationCompleted = new SendOrPostCallback(this.OnGetCancelWebOrderIdOperationCompleted);
        this.InvokeAsync("GetCancelWebOrderId", new object[] { shopId, shopPassword }, this.GetCancelWebOrderIdOperationCompleted, userState);
    }
    private void OnGetCancelWebOrderIdOperationCompleted(object arg)
    {
        if (this.GetCancelWebOrderIdCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.GetCancelWebOrderIdCompleted(this, new GetCancelWebOrderIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region AddConfigUniqueCode
    [SoapDocumentMethod(ServiceNamespace + "AddConfigUniqueCode", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public bool AddConfigUniqueCode(int shopId, string shopPassword, string uniqueCode)
    {
        object[] results = this.Invoke("AddConfigUniqueCode", new object[] { shopId, shopPassword, uniqueCode });
        return (bool)results[0];
    }
    public IAsyncResult BeginAddConfigUniqueCode(int shopId, string shopPassword, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("AddConfigUniqueCode", new object[] { shopId, shopPassword, uniqueCode }, callback, asyncState);
    }
    public bool EndAddConfigUniqueCode(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (bool)results[0];
    }
    public void AddConfigUniqueCodeAsync(int shopId, string shopPassword, string uniqueCode)
    {
        this.AddConfigUniqueCodeAsync(shopId, shopPassword, uniqueCode, null);
    }
    public void AddConfigUniqueCodeAsync(int shopId, string shopPassword, string uniqueCode, object userState)
    {
        if (this.AddConfigUniqueCodeOperationCompleted == null)
            this.AddConfigUniqueCodeOperationCompleted = new SendOrPostCallback(this.OnAddConfigUniqueCodeOperationCompleted);
        this.InvokeAsync("AddConfigUniqueCode", new object[] { shopId, shopPassword, uniqueCode }, this.AddConfigUniqueCodeOperationCompleted, userState);
    }
    private void OnAddConfigUniqueCodeOperationCompleted(object arg)
    {
        if (this.AddConfigUniqueCodeCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.AddConfigUniqueCodeCompleted(this, new AddConfigUniqueCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    #region CheckShopUniqueCode
    [SoapDocumentMethod(ServiceNamespace + "CheckShopUniqueCode", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public bool CheckShopUniqueCode(int shopId, string shopPassword, string uniqueCode)
    {
        object[] results = this.Invoke("CheckShopUniqueCode", new object[] { shopId, shopPassword, uniqueCode });
        return (bool)results[0];
    }
    public IAsyncResult BeginCheckShopUniqueCode(int shopId, string shopPassword, string uniqueCode, AsyncCallback callback, object asyncState)
    {
        return this.BeginInvoke("CheckShopUniqueCode", new object[] { shopId, shopPassword, uniqueCode }, callback, asyncState);
    }
    public bool EndCheckShopUniqueCode(IAsyncResult asyncResult)
    {
        object[] results = this.EndInvoke(asyncResult);
        return (bool)results[0];
    }
    public void CheckShopUniqueCodeAsync(int shopId, string shopPassword, string uniqueCode)
    {
        this.CheckShopUniqueCodeAsync(shopId, shopPassword, uniqueCode, null);
    }
    public void CheckShopUniqueCodeAsync(int shopId, string shopPassword, string uniqueCode, object userState)
    {
        if (this.CheckShopUniqueCodeOperationCompleted == null)
            this.CheckShopUniqueCodeOperationCompleted = new SendOrPostCallback(this.OnCheckShopUniqueCodeOperationCompleted);
        this.InvokeAsync("CheckShopUniqueCode", new object[] { shopId, shopPassword, uniqueCode }, this.CheckShopUniqueCodeOperationCompleted, userState);
    }
    private void OnCheckShopUniqueCodeOperationCompleted(object arg)
    {
        if (this.CheckShopUniqueCodeCompleted != null)
        {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            this.CheckShopUniqueCodeCompleted(this, new CheckShopUniqueCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    #endregion

    public new void CancelAsync(object userState)
    {
        base.CancelAsync(userState);
    }
}
