using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace EposServer.Biz
{
    /// <summary>
    /// 上传下载项目: the tables the back office syncs with this shop.
    /// </summary>
    public static class DataSync
    {
        /// <summary>
        /// The TableName column of the shop's sync config; null until InitShopSyncConfig succeeds.
        /// Sync up and down touch only these tables.
        /// </summary>
        internal static List<string> Tables;

        /// <summary>
        /// 初始化上传下载项目. False when the config can't be had; the callers try again on their
        /// next tick.
        /// </summary>
        public static bool InitShopSyncConfig(int shopId, string shopPwd, string shopUniqueCode)
        {
            try
            {
                //下载的数据文件存放在DataSyncDown目录
                Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "DataSyncDown"));
                using (DataSet ds = ServerBiz.Aws.GetShopSyncConfigNew(shopId, shopPwd, shopUniqueCode))
                {
                    if (ds == null || ds.Tables.Count == 0)
                    {
                        return false;
                    }
                    Tables = ds.Tables[0].Rows.Cast<DataRow>().Select(dr => dr["TableName"].ToString()).ToList();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Common.Common.SaveLogicText(Common.Common.LogType.DataSyncErrorLog,
                    "EposServer InitShopSyncConfig error:\n WebServiceUrl:" + ServerBiz.Aws.Url + "\n" + ex.Message, true);
                return false;
            }
        }
    }
}
