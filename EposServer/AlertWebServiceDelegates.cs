using System.CodeDom.Compiler;
using System.ComponentModel;

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void AddConfigUniqueCodeCompletedEventHandler(object sender, AddConfigUniqueCodeCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void BlockerPhoneCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void BlockerPhoneNewCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void CheckEposUpdateStatuCompletedEventHandler(object sender, CheckEposUpdateStatuCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void CheckEposUpdateStatuNewCompletedEventHandler(object sender, CheckEposUpdateStatuNewCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void CheckShopPwdCompletedEventHandler(object sender, CheckShopPwdCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void CheckShopPwdNewCompletedEventHandler(object sender, CheckShopPwdNewCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void CheckShopUniqueCodeCompletedEventHandler(object sender, CheckShopUniqueCodeCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void CheckUpdateStatuCompletedEventHandler(object sender, CheckUpdateStatuCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void CheckUpdateStatuNewCompletedEventHandler(object sender, CheckUpdateStatuNewCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void ClearShopDataRemoteCompletedEventHandler(object sender, ClearShopDataRemoteCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void ClearShopDataRemoteNewCompletedEventHandler(object sender, ClearShopDataRemoteNewCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void DeleteDataSyncByLastIdCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void DeleteDataSyncByLastIdNewCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void DeleteTraceCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void DeleteTraceNewCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetCancelWebOrderIdCompletedEventHandler(object sender, GetCancelWebOrderIdCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetCancelWebOrderIdNewCompletedEventHandler(object sender, GetCancelWebOrderIdNewCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetClearShopItemsCompletedEventHandler(object sender, GetClearShopItemsCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetClearShopItemsNewCompletedEventHandler(object sender, GetClearShopItemsNewCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetClearShopRemoteResultsCompletedEventHandler(object sender, GetClearShopRemoteResultsCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetClearShopRemoteResultsNewCompletedEventHandler(object sender, GetClearShopRemoteResultsNewCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetClearShopScriptCompletedEventHandler(object sender, GetClearShopScriptCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetClearShopScriptNewCompletedEventHandler(object sender, GetClearShopScriptNewCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetCompleteListCompletedEventHandler(object sender, GetCompleteListCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetEposServerUpdateCompletedEventHandler(object sender, GetEposServerUpdateCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetEposServerUpdateNewCompletedEventHandler(object sender, GetEposServerUpdateNewCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetEposUpdateCompletedEventHandler(object sender, GetEposUpdateCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetMarketSqlCompletedEventHandler(object sender, GetMarketSqlCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetMarketSqlNewCompletedEventHandler(object sender, GetMarketSqlNewCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetRefundInfoUrlCompletedEventHandler(object sender, GetRefundInfoUrlCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetRefundInfoUrlNewCompletedEventHandler(object sender, GetRefundInfoUrlNewCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetShopOpenDataCompletedEventHandler(object sender, GetShopOpenDataCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetShopOpenDataNewCompletedEventHandler(object sender, GetShopOpenDataNewCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetShopPosCompletedEventHandler(object sender, GetShopPosCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetShopSyncConfigCompletedEventHandler(object sender, GetShopSyncConfigCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetShopSyncConfigNewCompletedEventHandler(object sender, GetShopSyncConfigNewCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetSyncDataSetUrlCompletedEventHandler(object sender, GetSyncDataSetUrlCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetSyncDataSetUrlNewCompletedEventHandler(object sender, GetSyncDataSetUrlNewCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetVNCPosIdCompletedEventHandler(object sender, GetVNCPosIdCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetWebOrdersUrlCompletedEventHandler(object sender, GetWebOrdersUrlCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetWebOrdersUrlNewCompletedEventHandler(object sender, GetWebOrdersUrlNewCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void GetWebTimeCompletedEventHandler(object sender, GetWebTimeCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void InsertTraceCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void InsertTraceNewCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void SendMailAddMessageCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void SendMailAddMessageNewCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void SendMarketMessageCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void SendMarketMessageNewCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void SendMessageCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void SendMessageNewCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void SendOrderAcceptMsgCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void SendOrderMessageCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void SendOrderMsgCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void SendRefuseOrderMailCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void SetClearShopStatusCompletedEventHandler(object sender, SetClearShopStatusCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void SetClearShopStatusNewCompletedEventHandler(object sender, SetClearShopStatusNewCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void ShopUpdateCompleteCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void ShopUpdateCompleteNewCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void SyncRemoteFormLocalCompletedEventHandler(object sender, SyncRemoteFormLocalCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void SyncRemoteFormLocalGetTimeCompletedEventHandler(object sender, SyncRemoteFormLocalGetTimeCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void SyncRemoteFormLocalGetTimeNewCompletedEventHandler(object sender, SyncRemoteFormLocalGetTimeNewCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void SyncRemoteFormLocalNewCompletedEventHandler(object sender, SyncRemoteFormLocalNewCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void UpdateOnlinePaymentStatuCompletedEventHandler(object sender, UpdateOnlinePaymentStatuCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void UpdateOnlinePaymentStatuNewCompletedEventHandler(object sender, UpdateOnlinePaymentStatuNewCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void UpdatePosStatuCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void UpdatePosStatuNewCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void UpdateTraceCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void UpdateTraceNewCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void UpdateWebOrderGetStatuCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void UpdateWebOrderGetStatuNewCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void UploadDataCompletedEventHandler(object sender, UploadDataCompletedEventArgs e);

[GeneratedCode("wsdl", "4.6.1055.0")]
public delegate void UploadDataNewCompletedEventHandler(object sender, UploadDataNewCompletedEventArgs e);
