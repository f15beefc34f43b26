/*
 * Fetches files named by the web service behind Aws and turns them into DataSets, and runs the
 * reverse path to compress and upload. GetWebOrder, GetRefund and GetDataSyncDateSet each ask the
 * service for a relative file path or a sentinel string. They build a download URL in the same
 * folder as the service URL, save the file locally and pass it to DeCompress. DeCompress reads an
 * LZMA header, inflates the body and SOAP-deserializes it through a binder that admits only
 * DataSet and Version, and Compress writes the same layout. FileName and WebOrderfileName keep the
 * latest download paths, and one static Encoder and Decoder serve every call.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Text.RegularExpressions;
using System.Threading;
using EposServer.Common;
using SevenZip;
using SevenZip.Compression.LZMA;

namespace EposServer.Biz
{
    /// <summary>
    ///     HandyServer业务方法的调用
    /// </summary>
    public static class ServerBiz
    {
        #region 域对象声明

        /// <summary>
        ///     声明 Web Service 域对象
        /// </summary>
        internal static AlertWebService Aws = new AlertWebService(20000);

        #endregion

        #region WebOrders

        /// <summary>
        ///     同步数据文件的本地路径
        /// </summary>
        internal static string FileName = "";

        /// <summary>
        ///     从Web服务器获取订单信息存储在FilesDataSet
        /// </summary>
        /// <returns>当产生异常的时候返回一个NULL</returns>
        internal static DataSet GetWebOrder(int id,int shopId,string shopPwd,string shopUniqueCode)
        {
            DataSet dataset;
            try
            {
                // The service URL is read before the call; its folder part becomes the base of the
                // download URL.
                var normalUrl = Aws.Url;
                // Cleared first so a failed call leaves no path from an earlier download.
                WebOrderfileName = "";
                //从web服务器端下载压缩文件
                var awsurl = Aws.GetWebOrdersUrlNew(id,shopId,shopPwd,shopUniqueCode);
                // The service answers with the text PassWord Error, the text No data, or a
                // relative path to a compressed file.
                if (awsurl.Equals("PassWord Error"))
                {
                    dataset = null;
                    // A password rejection counts as a service failure, while No data and a
                    // finished download both reset the count to 0.
                    Common.Common.WebServiceErrorCount++;
                    Common.Common.SaveLogicText(Common.Common.LogType.WebOrderMonitorLog,
                        "WebOrder monitor log\n" + "GetWebOrder Log:" + awsurl,
                        true);
                }
                else if (awsurl.Equals("No data"))
                {
                    dataset = null;
                    Common.Common.WebServiceErrorCount = 0;
                }
                else
                {
                    var di = new DirectoryInfo(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\WebOrders\");
                    if (!di.Exists)
                    {
                        di.Create();
                    }
                    // For a service URL ending in /svc/AlertWebService.asmx and a returned path
                    // files/7.dat, the download URL ends in /svc/files/7.dat.
                    var serveraddress = normalUrl.Substring(0, normalUrl.LastIndexOf('/'));
                    awsurl = serveraddress + "/" + awsurl;
                    // Only the part after the last slash names the local file, so a later download
                    // with the same name replaces the earlier file in WebOrders.
                    var filepath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\WebOrders\" +
                                   awsurl.Substring(awsurl.LastIndexOf('/') + 1);
                    WebOrderfileName = filepath;
                    using (var wClient = new WebClient())
                    {
                        wClient.DownloadFile(awsurl, filepath);
                    }
                    // DeCompress throws on a short or malformed file; that lands in the catch
                    // below and counts as a failure.
                    dataset = DeCompress(filepath);
                    Common.Common.WebServiceErrorCount = 0;
                }
                // After a password rejection awsurl still holds the sentinel, so the service state
                // changes only after No data or a download; an exception skips this as well.
                if (!awsurl.Equals("PassWord Error"))
                {
                    //改变服务器端的服务状态
                    new ChangeServerState().ChangeEposServiceState();
                }
            }
            catch (Exception ex)
            {
                Common.Common.SaveLogicText(Common.Common.LogType.ExceptionErrorLog,
                "EposServer WebOrder log" + "\nMethod:GetWebOrder" + "\nWebService URL:" + Aws.Url + "\nWebOrderID:" + id +
                           "\nMessage: " + ex.Message + "\nInnerException: " + ex.InnerException + "\nSource: " +
                           ex.Source + "\nTargetSite: " + ex.TargetSite + "\nStackTrace" + ex.StackTrace,
                true);
                dataset = null;
                Common.Common.WebServiceErrorCount++;
            }
            // The count must exceed 10, so the eleventh failure without a reset writes status 5 to
            // update.dat and counting starts again.
            if (Common.Common.WebServiceErrorCount > 10)
            {
                ChangeUpdateStatus(5);
                Common.Common.WebServiceErrorCount = 0;
            }
            return dataset;
        }

        private static readonly string UpdateStatuFilePath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "update.dat");

        /// <summary>
        /// Writes status as decimal text at the start of update.dat; on any exception, such as the
        /// file being locked, it sleeps and calls itself with retry + 1.
        /// </summary>
        private static void ChangeUpdateStatus(int status, int retry = 0)
        {
            try
            {
                // OpenOrCreate makes the file on first use; FileShare.Read lets other readers open
                // it while this call writes.
                using (var fo = new FileStream(UpdateStatuFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read))
                {
                    fo.Seek(0, SeekOrigin.Begin);
                    using (TextWriter twr = new StreamWriter(fo))
                    {
                        twr.Write(status.ToString());
                        twr.Close();
                        fo.Close();
                    }
                }
            }
            catch
            {
                //可能出现共享冲突: retries for about 5 s, then gives up
                if (retry < 50)
                {
                    // The recursion ends when retry reaches 50; after that the status is dropped
                    // without an error.
                    Thread.Sleep(100);
                    ChangeUpdateStatus(status, retry + 1);
                }
            }
        }

        /// <summary>
        ///     从Web服务器获取退款数据
        /// </summary>
        /// <returns>DataSet</returns>
        internal static DataSet GetRefund(int id,int shopId,string shopPwd,string shopUniqueCode)
        {
            DataSet dataset;
            try
            {
                var normalUrl = Aws.Url;
                WebOrderfileName = "";
                //从web服务器端下载压缩文件
                var awsurl = Aws.GetRefundInfoUrlNew(id,shopId,shopPwd,shopUniqueCode);
                // Both sentinels give null without logging and without touching the error count,
                // unlike GetWebOrder.
                if (awsurl.Equals("PassWord Error") || awsurl.Equals("No data"))
                {
                    dataset = null;
                }
                else
                {
                    var serveraddress = normalUrl.Substring(0, normalUrl.LastIndexOf('/'));
                    awsurl = serveraddress + "/" + awsurl;
                    // The file goes into WebOrders without creating that folder, so the folder
                    // must already exist, as GetWebOrder ensures.
                    WebOrderfileName = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\WebOrders\" +
                                       awsurl.Substring(awsurl.LastIndexOf('/') + 1);
                    using (var wClient = new WebClient())
                    {
                        wClient.DownloadFile(awsurl, WebOrderfileName);
                    }
                    dataset = DeCompress(WebOrderfileName);
                }
            }
            catch (Exception ex)
            {
                Common.Common.SaveLogicText(Common.Common.LogType.ExceptionErrorLog,
                "EposServer Refund log" + "\nMethod:GetRefund" + "\nWebService URL:" + Aws.Url + "\nWebOrderID:" + id +
                           "\nMessage: " + ex.Message + "\nStackTrace" + ex.StackTrace,
                true);
                // Any failure, including a bad file in DeCompress, is logged and gives null.
                dataset = null;
            }
            return dataset;
        }

        /// <summary>
        ///     从Web服务器端下载服务器推送的数据
        /// </summary>
        /// <returns>DataSet</returns>
        internal static DataSet GetDataSyncDateSet(int shopId,string shopPwd,string shopUniqueCode,out long lastId)
        {
            // There are three outcomes: an empty DataSet when the service has no data or rejects
            // the password, the decoded DataSet after a download, or null after an exception.
            var set = new DataSet();
            // Set before the call so lastId stays 0 if the service call throws before assigning
            // it.
            lastId = 0;
            var awsurl = "";
            var rarUrl = "";
            try
            {
                var normalUrl = Aws.Url;
                awsurl = Aws.GetSyncDataSetUrlNew(shopId,shopPwd,shopUniqueCode, out lastId);

                var serveraddress = normalUrl.Substring(0, normalUrl.LastIndexOf('/'));
                rarUrl = serveraddress + "/" + awsurl;
                // The sentinel is tested on the joined URL, hence EndsWith; lastId becomes -1 to
                // mark that nothing was received.
                if (rarUrl.EndsWith("No data"))
                {
                    lastId = -1;
                    return set;
                }
                else
                {
                    if (rarUrl.Equals("PassWord Error"))
                        return set;
                    // The file is saved under DataSyncDown, which must already exist, and FileName
                    // keeps this path after the call.
                    FileName = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\DataSyncDown\" +
                               rarUrl.Substring(rarUrl.LastIndexOf('/') + 1);
                    using (var wClient = new WebClient())
                    {
                        wClient.DownloadFile(rarUrl, FileName);
                    }
                    set = DeCompress(FileName);
                }
            }
            catch (Exception ex)
            {
                Common.Common.SaveLogicText(Common.Common.LogType.DataSyncErrorLog,
                    "EposServer Sync DOWN GetDataSyncDateSet error:\n WebServiceUrl:"+Aws.Url + "\n awsurl:"+ awsurl +"\n  rarUrl:" + rarUrl + "\n" +ex.Message + "\nInnerException: " + ex.InnerException + "\nSource: " +
                           ex.Source + "\nTargetSite: " + ex.TargetSite + "\nStackTrace" + ex.StackTrace,
                    true);
                set = null;
            }
            return set;
        }

        /// <summary>
        ///     解压数据文件
        /// </summary>
        /// <param name="inpath">数据文件路径</param>
        /// <returns>返回一个DataSet</returns>
        private static DataSet DeCompress(string inpath)
        {
            // Reads this layout: 5 LZMA property bytes, an 8-byte little-endian uncompressed size,
            // then the compressed body up to the end of the file.
            using (var fs = new FileStream(inpath, FileMode.Open, FileAccess.Read))
            {
                Stream outStream = new MemoryStream();
                var properties = new byte[5];
                if (fs.Read(properties, 0, 5) != 5)
                {
                    throw new Exception("input .lzma is too short");
                }
                // The shared Decoder is reconfigured from this file's properties on every call.
                Decode.SetDecoderProperties(properties);
                long outSize = 0;
                for (var i = 0; i < 8; i++)
                {
                    var v = fs.ReadByte();
                    if (v < 0)
                    {
                        throw new Exception("Can't Read 1");
                    }
                    // Bytes 10 27 00 00 00 00 00 00 (hex) build 0x2710, an output size of 10000
                    // bytes.
                    outSize |= ((long) (byte) v) << (8*i);
                }
                // Everything after the 13-byte header is compressed data.
                var compressedSize = fs.Length - fs.Position;
                Decode.Code(fs, outStream, compressedSize, outSize, null);


                // Any type other than DataSet or Version fails with SerializationException, which
                // reaches the caller's catch.
                var sf = new SoapFormatter { Binder = new DataSetBinder() };
                // Decoding leaves the stream at its end, so it is rewound before deserializing.
                outStream.Seek(0, SeekOrigin.Begin);
                var ds = (DataSet) sf.Deserialize(outStream);
                fs.Close();
                outStream.Close();
                return ds;
            }
        }

        /// <summary>
        ///     用LZMA方式压缩数据文件
        /// </summary>
        /// <param name="ds">需要压缩的对象</param>
        /// <param name="outpath">输出的压缩包的路径</param>
        public static void Compress(DataSet ds,string outpath)
        {
            #region LZMA方式压缩文件

            // Serializes ds to SOAP in memory, then writes the header DeCompress expects, followed
            // by the LZMA body.
            var sfs = new SoapFormatter();

            Stream inStream = new MemoryStream();
            sfs.Serialize(inStream,ds);

            using (var fs = new FileStream(outpath,FileMode.OpenOrCreate,FileAccess.ReadWrite))
            {

                inStream.Seek(0,SeekOrigin.Begin);

                // Applies the paired PropIDs and Properties to the shared Encoder, then writes its
                // 5 property bytes.
                Encode.SetCoderProperties(PropIDs,Properties);
                Encode.WriteCoderProperties(fs);
                var fileSize = inStream.Length;
                // Writes the uncompressed length low byte first, matching the read loop in
                // DeCompress.
                for (var i = 0; i < 8; i++)
                    fs.WriteByte((byte) (fileSize >> (8*i)));
                // Sizes of -1 make the encoder read inStream to its end; with EndMarker false, the
                // decoder depends on the stored size to stop.
                Encode.Code(inStream,fs,-1,-1,null);
                fs.Close();
            }
            inStream.Close();

            #endregion
        }

        /// <summary>
        ///     从Web服务器端删除已同步的数据
        /// </summary>
        /// <param name="shopid">ShopID</param>
        /// <param name="shopPassWord">ShopPassWord</param>
        /// <param name="lastId">已同步数据的最后ID</param>
        internal static void DeleteDataSyncByLastId(int shopid,string shopPassWord,long lastId,string shopUniqueCode)
        {
            // A failed service call propagates to the caller.
            Aws.DeleteDataSyncByLastIdNew(shopid,shopPassWord,lastId, shopUniqueCode);
        }

        /// <summary>
        /// 上传数据
        /// </summary>
        /// <param name="filename">需要上传的文件路径</param>
        internal static bool UploadDataFile(string filename)
        {
            try
            {
                // Derived once by replacing AlertWebService.asmx, ignoring case, with
                // UploadData.aspx, then reused from _uploadUrl even if Aws.Url changes later.
                if (string.IsNullOrEmpty(_uploadUrl))
                {
                    _uploadUrl = Regex.Replace(Aws.Url, "AlertWebService.asmx", "UploadData.aspx",
                        RegexOptions.IgnoreCase);
                }

                using (var wclient = new WebClient())
                {
                    // Any upload failure is logged and reported as false rather than thrown.
                    wclient.UploadFile(_uploadUrl, "POST", filename);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Common.Common.SaveLogicText(Common.Common.LogType.DataSyncErrorLog,
                    "EposServer Sync UP UploadDataFile error:\n WebServiceUrl:" + Aws.Url + "\n" + ex.Message + "\nInnerException: " + ex.InnerException + "\nSource: " +
                           ex.Source + "\nTargetSite: " + ex.TargetSite + "\nStackTrace" + ex.StackTrace,
                    true);
                return false;
            }

        }

        private static string _uploadUrl;

        /// <summary>
        ///     获取取消的WEB订单ID.
        /// </summary>
        /// <returns>返回取消的WEBorderId.</returns>
        internal static string GetCancelWebOrderId(int shopId,string shopPwd,string shopUniqueCode)
        {
           // Errors from the service propagate to the caller.
           return Aws.GetCancelWebOrderIdNew(shopId,shopPwd,shopUniqueCode);
        }

        /// <summary>
        /// Path of the last file that GetWebOrder or GetRefund downloaded; each of those calls
        /// clears it first.
        /// </summary>
        internal static string WebOrderfileName;
        #endregion


        #region LZMAEncoder对象

        /// <summary>
        /// Paired by position with Properties: each value applies to the ID at the same index, so
        /// both arrays must keep the same order and length.
        /// </summary>
        private static readonly CoderPropID[] PropIDs =
        {
            CoderPropID.DictionarySize,
            CoderPropID.PosStateBits,
            CoderPropID.LitContextBits,
            CoderPropID.LitPosBits,
            CoderPropID.Algorithm,
            CoderPropID.NumFastBytes,
            CoderPropID.MatchFinder,
            CoderPropID.EndMarker
        };

        /// <summary>
        /// 1 &lt;&lt; 23 gives an 8,388,608-byte dictionary; false leaves out the end marker, so
        /// the stored size marks the end.
        /// </summary>
        private static readonly object[] Properties =
        {
            (1 << 23),
            2,
            3,
            0,
            2,
            128,
            "bt4",
            false
        };

        /// <summary>
        /// These single instances are shared by every compression and decompression, so calls
        /// running at the same time would share their state.
        /// </summary>
        private static readonly Encoder Encode = new Encoder();

        private static readonly Decoder Decode = new Decoder();

        /// <summary>
        ///     A downloaded data file holds a DataSet; the formatter makes no object of any other type it names
        /// </summary>
        private sealed class DataSetBinder : SerializationBinder
        {
            /// <summary>
            /// Matches by full type name only and ignores the assembly name; any other type throws.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(DataSet).FullName) return typeof(DataSet);
                if (typeName == typeof(Version).FullName) return typeof(Version);
                throw new SerializationException("Unexpected type in data file: " + typeName);
            }
        }

        #endregion
    }
}
