using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetCompleteListCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetCompleteListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetWebOrdersUrlNewCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetWebOrdersUrlNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetWebOrdersUrlCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetWebOrdersUrlCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetRefundInfoUrlNewCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetRefundInfoUrlNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetRefundInfoUrlCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetRefundInfoUrlCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetWebTimeCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetWebTimeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public DateTime Result { get { this.RaiseExceptionIfNecessary(); return ((DateTime)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetSyncDataSetUrlNewCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetSyncDataSetUrlNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }

    public long lastId { get { this.RaiseExceptionIfNecessary(); return ((long)(this.results[1])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetSyncDataSetUrlCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetSyncDataSetUrlCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }

    public long lastId { get { this.RaiseExceptionIfNecessary(); return ((long)(this.results[1])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class ClearShopDataRemoteNewCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal ClearShopDataRemoteNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class ClearShopDataRemoteCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal ClearShopDataRemoteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetClearShopItemsNewCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetClearShopItemsNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetClearShopItemsCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetClearShopItemsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetClearShopScriptNewCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetClearShopScriptNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetClearShopScriptCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetClearShopScriptCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetClearShopRemoteResultsNewCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetClearShopRemoteResultsNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetClearShopRemoteResultsCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetClearShopRemoteResultsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class SetClearShopStatusNewCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal SetClearShopStatusNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class SetClearShopStatusCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal SetClearShopStatusCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class SyncRemoteFormLocalNewCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal SyncRemoteFormLocalNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class SyncRemoteFormLocalCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal SyncRemoteFormLocalCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class SyncRemoteFormLocalGetTimeNewCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal SyncRemoteFormLocalGetTimeNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class SyncRemoteFormLocalGetTimeCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal SyncRemoteFormLocalGetTimeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class CheckShopPwdNewCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal CheckShopPwdNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class CheckShopPwdCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal CheckShopPwdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetVNCPosIdCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetVNCPosIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetShopPosCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetShopPosCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public DataSet Result { get { this.RaiseExceptionIfNecessary(); return ((DataSet)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetEposUpdateCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetEposUpdateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public DataSet Result { get { this.RaiseExceptionIfNecessary(); return ((DataSet)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetEposServerUpdateNewCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetEposServerUpdateNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public DataSet Result { get { this.RaiseExceptionIfNecessary(); return ((DataSet)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetEposServerUpdateCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetEposServerUpdateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public DataSet Result { get { this.RaiseExceptionIfNecessary(); return ((DataSet)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetMarketSqlNewCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetMarketSqlNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public DataSet Result { get { this.RaiseExceptionIfNecessary(); return ((DataSet)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetMarketSqlCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetMarketSqlCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public DataSet Result { get { this.RaiseExceptionIfNecessary(); return ((DataSet)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class CheckUpdateStatuNewCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal CheckUpdateStatuNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class CheckUpdateStatuCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal CheckUpdateStatuCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class CheckEposUpdateStatuNewCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal CheckEposUpdateStatuNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class CheckEposUpdateStatuCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal CheckEposUpdateStatuCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetShopSyncConfigNewCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetShopSyncConfigNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public DataSet Result { get { this.RaiseExceptionIfNecessary(); return ((DataSet)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetShopSyncConfigCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetShopSyncConfigCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public DataSet Result { get { this.RaiseExceptionIfNecessary(); return ((DataSet)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class UploadDataNewCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal UploadDataNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class UploadDataCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal UploadDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class UpdateOnlinePaymentStatuNewCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal UpdateOnlinePaymentStatuNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class UpdateOnlinePaymentStatuCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal UpdateOnlinePaymentStatuCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetShopOpenDataNewCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetShopOpenDataNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public DataSet Result { get { this.RaiseExceptionIfNecessary(); return ((DataSet)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetShopOpenDataCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetShopOpenDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public DataSet Result { get { this.RaiseExceptionIfNecessary(); return ((DataSet)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetCancelWebOrderIdNewCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetCancelWebOrderIdNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class GetCancelWebOrderIdCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal GetCancelWebOrderIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class AddConfigUniqueCodeCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal AddConfigUniqueCodeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
}

[GeneratedCode("wsdl", "4.6.1055.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
public partial class CheckShopUniqueCodeCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal CheckShopUniqueCodeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
}
