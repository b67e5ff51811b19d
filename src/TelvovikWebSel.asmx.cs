/*
 * Serves a website's content through ASMX web methods. One group reads rows for banners, news,
 * qualifications, partners, media, products and introductions through stored procedures. Another
 * group inserts, updates and deletes those rows, and two methods store uploaded images under the
 * Image folder. Each call chooses its branch from an exact type string, runs one SQLDBHelper
 * command, and writes a JSON object straight into Context.Response instead of returning it.
 * Replies share one envelope: a data list, ResultCode 0 for success or -1 for failure, a Message
 * and a CXDateTime stamp. Every method logs through the static WriteLogs, and every argument
 * spliced into EXEC text first passes through SqlSafe.
 */
namespace SeldeTix
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Script.Serialization;
    using System.Web.Services;
    using Newtonsoft.Json;
    using JsonSerializer = Newtonsoft.Json.JsonSerializer;
    using System.Text;

    /// <summary>
    /// Its public methods can be called as SOAP operations and, because of ScriptService, from
    /// script clients. Each reply is built the same way. A one-element list of an envelope type
    /// (Root, Comp, ComQ, Coop, Med, Prod, Cont or Webs) is serialized with Json.NET, and the outer
    /// brackets are cut off so the client receives a single object. Failure replies are written and
    /// then followed by Response.End. In ASP.NET that call raises ThreadAbortException and stops
    /// the request, so for that call nothing after a failure block runs.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class TelvovikWebSel : System.Web.Services.WebService
    {

        /// <summary>
        /// 查询网站的banner图片、公司新闻、荣誉资质、合作伙伴、媒体和产品应用
        /// </summary>
        /// <param name="type"></param>
        [WebMethod(EnableSession = true)]
        public void TelvovikAllSel(string type)
        {
            // Clearing drops anything already buffered, so the body holds only the JSON written
            // below and no output the framework may have queued earlier.
            Context.Response.Clear();//清空response存储区  
            // This header is set once for every branch. The unknown-type branch at the bottom
            // still writes plain text under this JSON content type.
            Context.Response.ContentType = "application/json";//把response对象数据头设置 
            #region 查询网站banner图片
            // Branches are chosen by exact, case-sensitive string equality. "banner" or "Banner "
            // matches nothing and falls through to the final else. A null type also fails every
            // comparison and lands there.
            if (type == "Banner")
            {

                WriteLogs("Website_Log", "BannerSel查询", "进入查询");
                // pics starts empty and is reused in the failure replies. BannerdData therefore
                // serializes as an empty array rather than null when the query fails or returns
                // nothing.
                List<BannerPic> pics = new List<BannerPic>();
                List<Root> rootList = new List<Root>();
                DataTable dtBannerInf = new DataTable();
                Root rootbanner = new Root();
                string responseStringbanner = "";
                try
                {
                    WriteLogs("Website_Log", "BannerSel查询", "查询数据库内容");
                    // The stored procedure takes no arguments, so every banner row comes back. The
                    // result is assigned straight to a DataTable, so the helper's return is used
                    // as a single table.
                    dtBannerInf = SQLDBHelper.GetDataSet("EXEC BannerTable_Select ");
                }
                catch (Exception ex)
                {
                    // The full exception text goes to the log, while the client only gets a
                    // shortened form of it in Message below.
                    WriteLogs("Website_Log", "BannerSel查询", "查询数据库报错" + ex.Message);
                    rootbanner = new Root();
                    rootbanner.BannerdData = pics;
                    rootbanner.ResultCode = -1;
                    // Message is cut to at most 20 characters of the exception text after the
                    // prefix. A 12-character message is kept whole. A 60-character one keeps its
                    // first 20. Math.Min prevents Substring from throwing on short messages.
                    rootbanner.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    // CXDateTime uses the server's local time in 24-hour "yyyy-MM-dd HH:mm:ss"
                    // form. Every reply in the class uses this same format.
                    rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(rootbanner);
                    responseStringbanner = JsonConvert.SerializeObject(rootList);
                    // The list holds exactly one element, so removing the first and last character
                    // turns an array into a bare object. For example, [{"ResultCode":-1}] becomes
                    // {"ResultCode":-1}. The trick depends on the list having one entry: with two,
                    // the result would not be valid JSON.
                    responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);

                    // Charset sets the charset named in the Content-Type header. ContentEncoding
                    // decides how the written string is turned into bytes. Both are set to GB2312
                    // so the Chinese messages decode as the header says.
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseStringbanner);
                    // Response.End raises ThreadAbortException here. The request stops, and the
                    // empty-table check below is not reached with the unfilled dtBannerInf.
                    Context.Response.End();
                }
                // Rows.Count cannot be negative, so this is the zero-row case. It reports
                // ResultCode -1 just like a database error, and the client can tell the two apart
                // only by Message.
                if (dtBannerInf.Rows.Count <= 0)
                {
                    WriteLogs("Website_Log", "BannerSel查询", "查询数据为空");
                    rootbanner = new Root();
                    rootbanner.BannerdData = pics;
                    rootbanner.ResultCode = -1;
                    rootbanner.Message = "查询失败，数据为空！";
                    rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(rootbanner);
                    responseStringbanner = JsonConvert.SerializeObject(rootList);
                    responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);

                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseStringbanner);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "BannerSel查询", "查询数据库成功");
                // Each row becomes one BannerPic whose fields are plain strings. A DBNull cell
                // becomes an empty string through ToString, so NULL columns arrive as "" in the
                // JSON.
                for (int i = 0; i < dtBannerInf.Rows.Count; i++)
                {
                    BannerPic pic = new BannerPic();

                    // Cells are looked up by column name. A result set without one of these
                    // columns makes the indexer throw. This loop sits outside the try, so that
                    // error does not become the JSON failure reply.
                    pic.ID = dtBannerInf.Rows[i]["ID"].ToString();
                    pic.title = dtBannerInf.Rows[i]["title"].ToString();
                    pic.description = dtBannerInf.Rows[i]["description"].ToString();
                    pic.thumb = dtBannerInf.Rows[i]["thumb"].ToString();

                    pics.Add(pic);
                }



                // A fresh envelope is built for success. ResultCode 0 is the only value the client
                // should treat as success. The pics list now holds one entry per row, in the order
                // the procedure returned them.
                rootbanner = new Root();
                rootbanner.BannerdData = pics;
                rootbanner.ResultCode = 0;
                rootbanner.Message = "查询成功";
                rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(rootbanner);
                WriteLogs("Website_Log", "BannerSel查询", "数据转JSON格式输出");
                responseStringbanner = "";
                responseStringbanner = JsonConvert.SerializeObject(rootList);

                // The reply is a single object carrying BannerdData, ResultCode, Message and
                // CXDateTime.
                responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseStringbanner);
                // The success path returns normally instead of calling Response.End, unlike the
                // failure paths above it.
                return;
            }
            #endregion
            #region 查询网站的公司新闻
            else if (type == "Companynews")
            {
                // Same shape as the banner branch, but it reads news rows into CompanynewsPic and
                // wraps them in Comp, whose list property is CompanynewsData.
                WriteLogs("Website_Log", "CompanynewsSel查询", "进入查询");
                List<CompanynewsPic> pics = new List<CompanynewsPic>();
                List<Comp> rootList = new List<Comp>();
                DataTable dtCompanynewsInf = new DataTable();
                Comp rootbanner = new Comp();
                string responseStringbanner = "";
                try
                {
                    WriteLogs("Website_Log", "CompanynewsSel查询", "查询数据库内容");
                    // The stored procedure is called without arguments, so every news row is
                    // returned.
                    dtCompanynewsInf = SQLDBHelper.GetDataSet("EXEC CompanynewsTable_Select");
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "CompanynewsSel查询", "查询数据库报错" + ex.Message);
                    rootbanner = new Comp();
                    rootbanner.CompanynewsData = pics;
                    rootbanner.ResultCode = -1;
                    rootbanner.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(rootbanner);
                    responseStringbanner = JsonConvert.SerializeObject(rootList);
                    responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);

                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseStringbanner);
                    Context.Response.End();
                }
                // Zero rows gives ResultCode -1 with the "empty data" message, not a success with
                // an empty list.
                if (dtCompanynewsInf.Rows.Count <= 0)
                {
                    WriteLogs("Website_Log", "CompanynewsSel查询", "查询数据为空！");
                    rootbanner = new Comp();
                    rootbanner.CompanynewsData = pics;
                    rootbanner.ResultCode = -1;
                    rootbanner.Message = "查询失败，数据为空！";
                    rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(rootbanner);
                    responseStringbanner = JsonConvert.SerializeObject(rootList);
                    responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);

                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseStringbanner);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "CompanynewsSel查询", "查询数据库成功");
                // Five columns are copied per row. ID, Title, data, description and thumb must all
                // exist in the result set, and Title is read with a capital T, unlike the other
                // branches.
                for (int i = 0; i < dtCompanynewsInf.Rows.Count; i++)
                {
                    CompanynewsPic pic = new CompanynewsPic();

                    pic.ID = dtCompanynewsInf.Rows[i]["ID"].ToString();
                    pic.Title = dtCompanynewsInf.Rows[i]["Title"].ToString();
                    pic.data = dtCompanynewsInf.Rows[i]["data"].ToString();
                    pic.description = dtCompanynewsInf.Rows[i]["description"].ToString();
                    pic.thumb = dtCompanynewsInf.Rows[i]["thumb"].ToString();
                    pics.Add(pic);
                }

                // The success envelope for news carries every mapped row in CompanynewsData with
                // ResultCode 0.
                rootbanner = new Comp();
                rootbanner.CompanynewsData = pics;
                rootbanner.ResultCode = 0;
                rootbanner.Message = "查询成功";
                rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(rootbanner);
                WriteLogs("Website_Log", "CompanynewsSel查询", "数据转JSON格式输出");
                responseStringbanner = "";
                responseStringbanner = JsonConvert.SerializeObject(rootList);

                responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseStringbanner);
                return;
            }
            #endregion
            #region 查询公司荣誉资质证书
            else if (type == "CompanyQualification")
            {
                // Qualification rows carry only ID, title and img_src, and they go into
                // ComQ.CompanyQualificationData.
                WriteLogs("Website_Log", "CompanyQualificationSel查询", "进入查询");
                List<CompanyQualificationPic> pics = new List<CompanyQualificationPic>();
                List<ComQ> rootList = new List<ComQ>();
                DataTable dtCompanyQualificationInf = new DataTable();
                ComQ rootbanner = new ComQ();
                string responseStringbanner = "";
                try
                {
                    WriteLogs("Website_Log", "CompanyQualificationSel查询", "查询数据库内容");
                    // A parameterless procedure call, so the whole qualification list is returned.
                    dtCompanyQualificationInf = SQLDBHelper.GetDataSet("EXEC CompanyQualificationTable_Select");
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "CompanyQualificationSel查询", "查询数据库报错" + ex.Message);
                    rootbanner = new ComQ();
                    rootbanner.CompanyQualificationData = pics;
                    rootbanner.ResultCode = -1;
                    rootbanner.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(rootbanner);
                    responseStringbanner = JsonConvert.SerializeObject(rootList);
                    responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);

                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseStringbanner);
                    Context.Response.End();
                }
                // An empty qualification list is reported as a failure (-1) with the shared "empty
                // data" text.
                if (dtCompanyQualificationInf.Rows.Count <= 0)
                {
                    WriteLogs("Website_Log", "CompanyQualificationSel查询", "查询数据为空！");
                    rootbanner = new ComQ();
                    rootbanner.CompanyQualificationData = pics;
                    rootbanner.ResultCode = -1;
                    rootbanner.Message = "查询失败，数据为空！";
                    rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(rootbanner);
                    responseStringbanner = JsonConvert.SerializeObject(rootList);
                    responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);

                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseStringbanner);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "CompanyQualificationSel查询", "查询数据库成功");
                // Only three columns are mapped here. The image reference comes from img_src
                // rather than thumb.
                for (int i = 0; i < dtCompanyQualificationInf.Rows.Count; i++)
                {
                    CompanyQualificationPic pic = new CompanyQualificationPic();

                    pic.ID = dtCompanyQualificationInf.Rows[i]["ID"].ToString();
                    pic.title = dtCompanyQualificationInf.Rows[i]["title"].ToString();
                    pic.img_src = dtCompanyQualificationInf.Rows[i]["img_src"].ToString();
                    pics.Add(pic);
                }

                rootbanner = new ComQ();
                rootbanner.CompanyQualificationData = pics;
                rootbanner.ResultCode = 0;
                rootbanner.Message = "查询成功";
                rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(rootbanner);
                WriteLogs("Website_Log", "CompanyQualificationSel查询", "数据转JSON格式输出");
                responseStringbanner = "";
                responseStringbanner = JsonConvert.SerializeObject(rootList);

                responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseStringbanner);
                return;
            }
            #endregion
            #region 查询合作伙伴
            else if (type == "Cooperation")
            {
                // Partner rows map to CooperationPic and are wrapped in Coop. The flow matches the
                // other read branches: log, query, handle the exception, handle the empty result,
                // map, then reply.
                WriteLogs("Website_Log", "CooperationSel查询", "进入查询");
                List<CooperationPic> pics = new List<CooperationPic>();
                List<Coop> rootList = new List<Coop>();
                DataTable dtCooperationInf = new DataTable();
                Coop rootbanner = new Coop();
                string responseStringbanner = "";
                try
                {
                    WriteLogs("Website_Log", "CooperationSel查询", "查询数据库内容");
                    // Called without arguments, so every partner row is returned.
                    dtCooperationInf = SQLDBHelper.GetDataSet("EXEC CooperationTable_Select");
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "CooperationSel查询", "查询数据库报错" + ex.Message);
                    rootbanner = new Coop();
                    rootbanner.CooperationData = pics;
                    rootbanner.ResultCode = -1;
                    rootbanner.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(rootbanner);
                    responseStringbanner = JsonConvert.SerializeObject(rootList);
                    responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);

                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseStringbanner);
                    Context.Response.End();
                }
                // Zero partner rows produce ResultCode -1 and the failure reply, followed by
                // Response.End.
                if (dtCooperationInf.Rows.Count <= 0)
                {
                    WriteLogs("Website_Log", "CooperationSel查询", "查询数据为空");
                    rootbanner = new Coop();
                    rootbanner.CooperationData = pics;
                    rootbanner.ResultCode = -1;
                    rootbanner.Message = "查询失败，数据为空！";
                    rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(rootbanner);
                    responseStringbanner = JsonConvert.SerializeObject(rootList);
                    responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);

                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseStringbanner);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "CooperationSel查询", "查询数据库成功");
                // Four columns per partner row: ID, title, data and thumb.
                for (int i = 0; i < dtCooperationInf.Rows.Count; i++)
                {
                    CooperationPic pic = new CooperationPic();

                    pic.ID = dtCooperationInf.Rows[i]["ID"].ToString();
                    pic.title = dtCooperationInf.Rows[i]["title"].ToString();
                    pic.data = dtCooperationInf.Rows[i]["data"].ToString();
                    pic.thumb = dtCooperationInf.Rows[i]["thumb"].ToString();
                    pics.Add(pic);
                }

                rootbanner = new Coop();
                rootbanner.CooperationData = pics;
                rootbanner.ResultCode = 0;
                rootbanner.Message = "查询成功";
                rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(rootbanner);
                WriteLogs("Website_Log", "CooperationSel查询", "数据转JSON格式输出");
                responseStringbanner = "";
                responseStringbanner = JsonConvert.SerializeObject(rootList);

                responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseStringbanner);
                return;
            }
            #endregion
            #region 查询媒体
            else if (type == "Media")
            {
                // Media rows carry a VideoPath instead of an image field and are wrapped in
                // Med.MediaData.
                WriteLogs("Website_Log", "MediaSel查询", "进入查询");
                List<MediaPic> pics = new List<MediaPic>();
                List<Med> rootList = new List<Med>();
                DataTable dtMediaInf = new DataTable();
                Med rootbanner = new Med();
                string responseStringbanner = "";
                try
                {
                    WriteLogs("Website_Log", "MediaSel查询", "查询数据库内容");
                    // Parameterless call, so every media row comes back.
                    dtMediaInf = SQLDBHelper.GetDataSet("EXEC MediaTable_Select");
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "MediaSel查询", "查询数据库报错" + ex.Message);
                    rootbanner = new Med();
                    rootbanner.MediaData = pics;
                    rootbanner.ResultCode = -1;
                    rootbanner.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(rootbanner);
                    responseStringbanner = JsonConvert.SerializeObject(rootList);
                    responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);

                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseStringbanner);
                    Context.Response.End();
                }
                // An empty media table ends the request with ResultCode -1.
                if (dtMediaInf.Rows.Count <= 0)
                {
                    WriteLogs("Website_Log", "MediaSel查询", "查询数据为空");
                    rootbanner = new Med();
                    rootbanner.MediaData = pics;
                    rootbanner.ResultCode = -1;
                    rootbanner.Message = "查询失败，数据为空！";
                    rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(rootbanner);
                    responseStringbanner = JsonConvert.SerializeObject(rootList);
                    responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);

                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseStringbanner);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "MediaSel查询", "查询数据库成功");
                // Three columns per media row: ID, title and VideoPath.
                for (int i = 0; i < dtMediaInf.Rows.Count; i++)
                {
                    MediaPic pic = new MediaPic();
                    pic.ID = dtMediaInf.Rows[i]["ID"].ToString();
                    pic.title = dtMediaInf.Rows[i]["title"].ToString();
                    pic.VideoPath = dtMediaInf.Rows[i]["VideoPath"].ToString();
                    pics.Add(pic);
                }

                rootbanner = new Med();
                rootbanner.MediaData = pics;
                rootbanner.ResultCode = 0;
                rootbanner.Message = "查询成功";
                rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(rootbanner);
                WriteLogs("Website_Log", "MediaSel查询", "数据转JSON格式输出");
                responseStringbanner = "";
                responseStringbanner = JsonConvert.SerializeObject(rootList);

                responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseStringbanner);
                return;
            }
            #endregion
            #region 查询产品应用
            else if (type == "Productapplication")
            {
                // Product-application rows map to ProductapplicationPic inside Prod. The log
                // category here has no "查询" suffix, unlike the other branches.
                WriteLogs("Website_Log", "ProductapplicationSel", "进入查询");
                List<ProductapplicationPic> pics = new List<ProductapplicationPic>();
                List<Prod> rootList = new List<Prod>();
                DataTable dtProductapplicationInf = new DataTable();
                Prod rootbanner = new Prod();
                string responseStringbanner = "";
                try
                {
                    WriteLogs("Website_Log", "ProductapplicationSel", "查询数据库内容");
                    // The procedure takes no arguments, so every product-application row is
                    // returned.
                    dtProductapplicationInf = SQLDBHelper.GetDataSet("EXEC ProductapplicationTable_Select");
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "ProductapplicationSel", "查询数据库报错" + ex.Message);
                    rootbanner = new Prod();
                    rootbanner.ProductapplicationData = pics;
                    rootbanner.ResultCode = -1;
                    rootbanner.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(rootbanner);
                    responseStringbanner = JsonConvert.SerializeObject(rootList);
                    responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);

                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseStringbanner);
                    Context.Response.End();
                }
                // Zero product rows is answered as a failure with the "empty data" message.
                if (dtProductapplicationInf.Rows.Count <= 0)
                {
                    WriteLogs("Website_Log", "ProductapplicationSel", "查询数据为空");
                    rootbanner = new Prod();
                    rootbanner.ProductapplicationData = pics;
                    rootbanner.ResultCode = -1;
                    rootbanner.Message = "查询失败，数据为空！";
                    rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(rootbanner);
                    responseStringbanner = JsonConvert.SerializeObject(rootList);
                    responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);

                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseStringbanner);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "ProductapplicationSel", "查询数据库成功");
                // Four columns per row: ID, title, data and thumb.
                for (int i = 0; i < dtProductapplicationInf.Rows.Count; i++)
                {
                    ProductapplicationPic pic = new ProductapplicationPic();
                    pic.ID = dtProductapplicationInf.Rows[i]["ID"].ToString();
                    pic.title = dtProductapplicationInf.Rows[i]["title"].ToString();
                    pic.data = dtProductapplicationInf.Rows[i]["data"].ToString();
                    pic.thumb = dtProductapplicationInf.Rows[i]["thumb"].ToString();
                    pics.Add(pic);
                }

                rootbanner = new Prod();
                rootbanner.ProductapplicationData = pics;
                rootbanner.ResultCode = 0;
                rootbanner.Message = "查询成功";
                rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(rootbanner);
                WriteLogs("Website_Log", "ProductapplicationSel", "数据转JSON格式输出");
                responseStringbanner = "";
                responseStringbanner = JsonConvert.SerializeObject(rootList);

                responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseStringbanner);
                return;
            }
            #endregion
            else
            {
                // Any other type value, including null, gets this plain-text message instead of
                // the JSON envelope. There is no ResultCode for clients to check.
                Context.Response.Write("接口传入无效！");
            }
        }

        /// <summary>
        /// 查询公司新闻明细
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ID"></param>
        [WebMethod(EnableSession = true)]
        public void TelvovikNewsSel(string type, string ID)
        {
            #region 查询公司新闻明细
            // Unlike TelvovikAllSel, this method neither clears the response nor sets a content
            // type before writing. Any type other than "Websitedetails" falls through to the
            // message at the end.
            if (type == "Websitedetails")
            {
                WriteLogs("Website_Log", "WebsitedetailsSel查询", "进入查询");
                List<WebsitedetailsPic> pics = new List<WebsitedetailsPic>();
                List<Webs> rootList = new List<Webs>();
                DataTable dtWebsitedetailsInf = new DataTable();
                Webs rootbanner = new Webs();
                string responseStringbanner = "";
                try
                {
                    WriteLogs("Website_Log", "WebsitedetailsSel查询", "查询数据库内容");
                    // The ID is sent as one quoted string argument. SqlSafe doubles any single
                    // quote inside it, so the value stays within the literal. A null ID becomes an
                    // empty string, because string concatenation treats null as "".
                    dtWebsitedetailsInf = SQLDBHelper.GetDataSet("EXEC WebsitedetailsTable_Select_1'" + SqlSafe(ID) + "'");
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "WebsitedetailsSel查询", "查询数据库报错" + ex.Message);
                    rootbanner = new Webs();
                    rootbanner.WebsitedetailsData = pics;
                    rootbanner.ResultCode = -1;
                    rootbanner.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(rootbanner);
                    responseStringbanner = JsonConvert.SerializeObject(rootList);
                    responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);

                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseStringbanner);
                    Context.Response.End();
                }
                // The zero-row case is not logged here, unlike the other read branches. It still
                // answers with -1 and ends the request.
                if (dtWebsitedetailsInf.Rows.Count <= 0)
                {
                    rootbanner = new Webs();
                    rootbanner.WebsitedetailsData = pics;
                    rootbanner.ResultCode = -1;
                    rootbanner.Message = "查询失败,数据为空!";
                    rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(rootbanner);
                    responseStringbanner = JsonConvert.SerializeObject(rootList);
                    responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);

                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseStringbanner);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "WebsitedetailsSel查询", "查询数据库成功");
                // Four columns are copied per detail row: ID, Title, data and BL10. Title is read
                // with a capital T here as well.
                for (int i = 0; i < dtWebsitedetailsInf.Rows.Count; i++)
                {
                    WebsitedetailsPic pic = new WebsitedetailsPic();
                    pic.ID = dtWebsitedetailsInf.Rows[i]["ID"].ToString();
                    pic.Title = dtWebsitedetailsInf.Rows[i]["Title"].ToString();
                    pic.data = dtWebsitedetailsInf.Rows[i]["data"].ToString();
                    pic.BL10 = dtWebsitedetailsInf.Rows[i]["BL10"].ToString();
                    pics.Add(pic);
                }

                rootbanner = new Webs();
                rootbanner.WebsitedetailsData = pics;
                rootbanner.ResultCode = 0;
                rootbanner.Message = "查询成功";
                rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(rootbanner);
                WriteLogs("Website_Log", "WebsitedetailsSel查询", "数据转JSON格式输出");
                responseStringbanner = "";
                responseStringbanner = JsonConvert.SerializeObject(rootList);

                responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);
                // On success no charset or content encoding is set, so the body uses the response
                // defaults. The failure replies above switch to GB2312.
                Context.Response.Write(responseStringbanner);
                return;
            }
            #endregion

            // Reached only when type is not "Websitedetails". The reply is plain text, and
            // Response.End stops the request.
            Context.Response.Write("接口参数调用错误!");
            Context.Response.End();
        }
        /// <summary>
        /// 查询网站的介绍信息
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ID"></param>
        [WebMethod(EnableSession = true)]
        public void TelvovikContentSel(string type, string ID)
        {
            #region 介绍信息
            // Reads introduction rows for one ID. Only the exact type "Content" is served, and
            // anything else falls through to the message at the end.
            if (type == "Content")
            {
                WriteLogs("Website_Log", "ContentSel查询", "进入查询");
                List<ContentPic> pics = new List<ContentPic>();
                List<Cont> rootList = new List<Cont>();
                DataTable dtContentInf = new DataTable();
                Cont rootbanner = new Cont();
                string responseStringbanner = "";
                try
                {
                    WriteLogs("Website_Log", "ContentSel查询", "查询数据库内容");
                    // The procedure name is bracketed and the ID goes in as a single quoted
                    // argument after SqlSafe escaping. For example, an ID of 7 produces EXEC
                    // [ConTentTable_Select_1] '7'.
                    dtContentInf = SQLDBHelper.GetDataSet(string.Format("EXEC [ConTentTable_Select_1] '{0}'", SqlSafe(ID)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "ContentSel查询", "查询数据库报错" + ex.Message);
                    rootbanner = new Cont();
                    rootbanner.ContentData = pics;
                    rootbanner.ResultCode = -1;
                    rootbanner.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(rootbanner);
                    responseStringbanner = JsonConvert.SerializeObject(rootList);
                    responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);

                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseStringbanner);
                    Context.Response.End();
                }
                if (dtContentInf.Rows.Count <= 0)
                {
                    WriteLogs("Website_Log", "ContentSel查询", "查询数据为空!");
                    rootbanner = new Cont();
                    rootbanner.ContentData = pics;
                    rootbanner.ResultCode = -1;
                    rootbanner.Message = "查询失败，数据为空！";
                    rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(rootbanner);
                    responseStringbanner = JsonConvert.SerializeObject(rootList);
                    responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);

                    // This empty-result reply skips the GB2312 settings that the exception reply
                    // above applies, so it goes out with the response defaults.
                    Context.Response.Write(responseStringbanner);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "ContentSel查询", "查询数据库成功");
                for (int i = 0; i < dtContentInf.Rows.Count; i++)
                {
                    ContentPic pic = new ContentPic();

                    // Four columns per introduction row: ID, title, data and BL10. Each is read
                    // through ToString, so NULLs become "".
                    pic.ID = dtContentInf.Rows[i]["ID"].ToString();
                    pic.title = dtContentInf.Rows[i]["title"].ToString();
                    pic.data = dtContentInf.Rows[i]["data"].ToString();
                    pic.BL10 = dtContentInf.Rows[i]["BL10"].ToString();
                    pics.Add(pic);
                }

                rootbanner = new Cont();
                rootbanner.ContentData = pics;
                rootbanner.ResultCode = 0;
                rootbanner.Message = "查询成功";
                rootbanner.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(rootbanner);
                WriteLogs("Website_Log", "ContentSel查询", "数据转JSON格式输出");
                responseStringbanner = "";
                responseStringbanner = JsonConvert.SerializeObject(rootList);

                responseStringbanner = responseStringbanner.Substring(1, responseStringbanner.Length - 2);
                // The success reply also uses the default response encoding and returns without
                // Response.End.
                Context.Response.Write(responseStringbanner);
                return;
            }
            #endregion


            // Plain-text reply for any type other than "Content", followed by the end of the
            // request.
            Context.Response.Write("接口参数调用错误!");
            Context.Response.End();
        }
        /// <summary> 
        /// 插入和更新banner数据库
        /// </summary>
        /// <param name="type">插入更新类型</param>
        /// <param name="title">标题</param>
        /// <param name="description">banner描述</param>
        /// <param name="thumb">图片地址</param>
        [WebMethod(EnableSession = true)]
        public void TelvovikBannerInsertUpDe(string type, string ID, string title, string description, string thumb)
        {
            #region Banner插入
            // Three type values are served: BannerInsert, BannerUpdate and BannerDelete. Each runs
            // one command and answers with a Root envelope whose BannerdData is null.
            if (type == "BannerInsert")
            {

                // The raw inputs are logged before escaping, joined with "|", so the log shows
                // exactly what the caller sent.
                WriteLogs("Website_Log", "BannerSel添加", "进入添加,传入数据为" + title + "|" + description + "|" + thumb);
                List<BannerPic> pics = new List<BannerPic>();
                List<Root> rootList = new List<Root>();
                int rowsAffected = -1;
                Root root = new Root();
                string responseString = "";
                try
                {
                    WriteLogs("Website_Log", "BannerSel添加", "添加数据库内容");
                    // Arguments are positional in the order title, description, thumb. ID is not
                    // passed on insert, so the procedure supplies the key. The helper's integer
                    // result is taken as the affected-row count.
                    rowsAffected = SQLDBHelper.ExecuteCommand(string.Format("exec [BannerTable_Insert] '{0}','{1}','{2}'", SqlSafe(title), SqlSafe(description), SqlSafe(thumb)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "BannerSel添加", "添加数据库报错" + ex.Message);
                    root = new Root();
                    // BannerdData is null, so Json.NET writes "BannerdData":null rather than an
                    // empty array in these write replies.
                    root.BannerdData = null;
                    root.ResultCode = -1;
                    root.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                // Any count of zero or below is treated as failure. An insert that reports 0 rows,
                // or -1 from the initial value, answers "添加失败".
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "BannerSel添加", "添加数据库失败");
                    root = new Root();
                    root.BannerdData = null;
                    root.ResultCode = -1;
                    root.Message = "添加失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }

                root = new Root();
                root.BannerdData = null;
                root.ResultCode = 0;
                root.Message = "添加成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                // Success also ends the request, so the return on the next line is not reached.
                Context.Response.End();
                return;
            }
            #endregion
            #region Banner修改
            else if (type == "BannerUpdate")
            {
                // The update logs every field plus the ID, in the order title, description, thumb,
                // ID.
                WriteLogs("Website_Log", "BannerSel修改", "进入修改,传入数据为" + title + "|" + description + "|" + thumb + "|" + ID);
                List<BannerPic> pics = new List<BannerPic>();
                List<Root> rootList = new List<Root>();
                int rowsAffected = -1;
                Root root = new Root();
                string responseString = "";
                try
                {
                    // Here ID comes first, followed by title, description and thumb, matching the
                    // parameter order BannerTable_Update expects.
                    rowsAffected = SQLDBHelper.ExecuteCommand(string.Format("exec [BannerTable_Update] '{0}','{1}','{2}','{3}'", SqlSafe(ID), SqlSafe(title), SqlSafe(description), SqlSafe(thumb)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "BannerUpdate修改", "修改数据库失败" + ex.Message);
                    root = new Root();
                    root.BannerdData = null;
                    root.ResultCode = -1;
                    root.Message = "修改失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);

                    Context.Response.End();
                }
                // An ID that matches no row gives 0 affected rows, which this check reports as
                // "修改失败" with ResultCode -1.
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "BannerUpdate修改", "修改数据库失败");
                    root = new Root();
                    root.BannerdData = null;
                    root.ResultCode = -1;
                    root.Message = "修改失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "BannerUpdate修改", "修改成功");
                root = new Root();
                root.BannerdData = null;
                root.ResultCode = 0;
                root.Message = "修改成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion

            #region Banner删除
            else if (type == "BannerDelete")
            {
                // Delete uses only ID. The title, description and thumb arguments are accepted but
                // ignored in this branch.
                WriteLogs("Website_Log", "BannerDelete删除", "进入删除,传入数据为" + ID);
                List<BannerPic> pics = new List<BannerPic>();
                List<Root> rootList = new List<Root>();
                int rowsAffected = -1;
                Root root = new Root();
                string responseString = "";
                try
                {
                    WriteLogs("Website_Log", "BannerDelete删除", "修改开始调用");
                    // A single quoted argument, for example ID 12 produces exec
                    // [BannerTable_Delete] '12'.
                    rowsAffected = SQLDBHelper.ExecuteCommand(
                        string.Format("exec [BannerTable_Delete] '{0}'", SqlSafe(ID)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "BannerDelete删除", "删除失败" + ex.Message);
                    root = new Root();
                    root.BannerdData = null;
                    root.ResultCode = -1;
                    root.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }

                // Deleting an ID that no longer exists affects 0 rows and is answered as "删除失败".
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "BannerDelete删除", "删除失败");
                    root = new Root();
                    root.BannerdData = null;
                    root.ResultCode = -1;
                    root.Message = "删除失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "BannerDelete删除", "删除成功");
                root = new Root();
                root.BannerdData = null;
                root.ResultCode = 0;
                root.Message = "删除成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion

            // Plain-text reply for any type outside the three banner operations.
            Context.Response.Write("接口参数调用错误!");
            Context.Response.End();
        }

        /// <summary>
        /// 插入，修改和删除公司新闻数据
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ID"></param>
        /// <param name="title"></param>
        /// <param name="description"></param>
        /// <param name="data"></param>
        /// <param name="thumb"></param>
        /// <param name="BL10"></param>
        [WebMethod(EnableSession = true)]
        public void TelvovikCompanynewsInsertUpDe(string type, string ID, string title, string description, string data, string thumb, string BL10)
        {
            #region 公司新闻插入
            // News insert, update and delete are chosen by CompanynewsInsert, CompanynewsUpdate
            // and CompanynewsDelete. Only the insert branch rewrites BL10.
            if (type == "CompanynewsInsert")
            {
                // BL10 is converted only when it holds both markers. Every '~' becomes '<' and
                // every '々' becomes '>', so "~p々text~/p々" is stored as "<p>text</p>". A value with
                // just one of the markers is left unchanged. BL10 must be non-null, because
                // Contains runs before the try.
                if (BL10.Contains("~") && BL10.Contains("々"))
                {
                    BL10 = BL10.Replace('~', '<');
                    BL10 = BL10.Replace('々', '>');

                }
                // The log records BL10 after the marker conversion, so it shows the markup that
                // will be stored.
                WriteLogs("Website_Log", "CompanynewsSel查询", "进入添加,传入数据为" + title + "|" + description + "|" + data + "|" + thumb + "|" + BL10);
                List<CompanynewsPic> pics = new List<CompanynewsPic>();
                List<Comp> rootList = new List<Comp>();
                Comp root = new Comp();
                string responseString = "";
                int rowsAffected = -1;
                try
                {
                    WriteLogs("Website_Log", "CompanynewsSel添加", "进入添加,查询数据中");
                    // Five positional arguments in the order title, description, data, thumb,
                    // BL10. ID is not sent on insert.
                    rowsAffected = SQLDBHelper.ExecuteCommand(string.Format("exec [CompanynewsTable_Insert] '{0}','{1}','{2}','{3}','{4}'", SqlSafe(title), SqlSafe(description), SqlSafe(data), SqlSafe(thumb), SqlSafe(BL10)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "CompanynewsSel添加", "添加失败" + ex.Message);
                    root = new Comp();
                    root.CompanynewsData = null;
                    root.ResultCode = -1;
                    root.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    // Unlike the other write branches, news insert replies in UTF-8. Charset,
                    // ContentEncoding and ContentType are all set to match.
                    Context.Response.Charset = "utf-8";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
                    Context.Response.ContentType = "application/json; charset=utf-8";
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                // Zero or fewer affected rows counts as a failed insert.
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "CompanynewsSel添加", "添加失败");
                    root = new Comp();
                    root.CompanynewsData = null;
                    root.ResultCode = -1;
                    root.Message = "添加失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "utf-8";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
                    Context.Response.ContentType = "application/json; charset=utf-8";
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "CompanynewsSel添加", "添加成功");
                root = new Comp();
                root.CompanynewsData = null;
                root.ResultCode = 0;
                root.Message = "添加成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                // The success reply uses the same UTF-8 settings as the insert's failure replies.
                Context.Response.Charset = "utf-8";
                Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
                Context.Response.ContentType = "application/json; charset=utf-8";
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion
            #region 公司新闻修改
            else if (type == "CompanynewsUpdate")
            {
                // The update passes BL10 as received. The '~' and '々' conversion applied on insert
                // does not happen here.
                WriteLogs("Website_Log", "CompanynewsUpdate修改", "修改传入数据" + ID + "|" + title + "|" + data + "|" + description + "|" + thumb + "|" + BL10);
                List<CompanynewsPic> pics = new List<CompanynewsPic>();
                List<Comp> rootList = new List<Comp>();
                Comp root = new Comp();
                string responseString = "";
                int rowsAffected = -1;
                try
                {
                    WriteLogs("Website_Log", "CompanynewsUpdate修改", "修改数据中");
                    // Six arguments with ID first, followed by title, description, data, thumb and
                    // BL10.
                    rowsAffected = SQLDBHelper.ExecuteCommand(string.Format("exec [CompanynewsTable_Update] '{0}','{1}','{2}','{3}','{4}','{5}'", SqlSafe(ID), SqlSafe(title), SqlSafe(description), SqlSafe(data), SqlSafe(thumb), SqlSafe(BL10)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "CompanynewsUpdate修改", "修改数据错误" + ex.Message);
                    root = new Comp();
                    root.CompanynewsData = null;
                    root.ResultCode = -1;
                    root.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    // Update and delete reply in GB2312, while insert in this same method replies
                    // in UTF-8.
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }

                // No matching ID means 0 rows and a "修改失败" reply.
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "CompanynewsUpdate修改", "修改数据失败");
                    root = new Comp();
                    root.CompanynewsData = null;
                    root.ResultCode = -1;
                    root.Message = "修改失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "CompanynewsUpdate修改", "修改成功");
                root = new Comp();
                root.CompanynewsData = null;
                root.ResultCode = 0;
                root.Message = "修改成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion
            #region 公司新闻删除
            else if (type == "CompanynewsDelete")
            {
                // Delete sends only the ID. The other parameters of the method are ignored here.
                WriteLogs("Website_Log", "CompanynewsDelete删除", "删除传入数据" + ID);
                List<CompanynewsPic> pics = new List<CompanynewsPic>();
                List<Comp> rootList = new List<Comp>();
                Comp root = new Comp();
                string responseString = "";
                int rowsAffected = -1;
                try
                {
                    WriteLogs("Website_Log", "CompanynewsDelete删除", "删除数据中");
                    // exec [CompanynewsTable_Delete] with the escaped ID as its one quoted
                    // argument.
                    rowsAffected = SQLDBHelper.ExecuteCommand(string.Format("exec [CompanynewsTable_Delete] '{0}'", SqlSafe(ID)));
                }
                catch (Exception ex)
                {
                    // This log line carries no exception text, unlike most catch blocks, but the
                    // reply still includes up to 20 characters of it.
                    WriteLogs("Website_Log", "CompanynewsDelete删除", "删除数据错误");
                    root = new Comp();
                    root.CompanynewsData = null;
                    root.ResultCode = -1;
                    root.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "CompanynewsDelete删除", "删除失败");
                    root = new Comp();
                    root.CompanynewsData = null;
                    root.ResultCode = -1;
                    root.Message = "删除失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "CompanynewsDelete删除", "删除成功");
                root = new Comp();
                root.CompanynewsData = null;
                root.ResultCode = 0;
                root.Message = "删除成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion

            // Plain-text reply when type is none of the three news operations.
            Context.Response.Write("接口参数调用错误!");
            Context.Response.End();
        }

        /// <summary>
        /// 插入，修改和删除公司荣誉资质数据
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ID"></param>
        /// <param name="title"></param>
        /// <param name="img_src"></param>
        [WebMethod(EnableSession = true)]
        public void TelvovikCompanyQualificationInsertUpDe(string type, string ID, string title, string img_src)
        {
            #region 公司荣誉资质插入
            // Qualification operations are chosen by the same strings the news method uses:
            // CompanynewsInsert, CompanynewsUpdate and CompanynewsDelete. Which table is changed
            // depends on which web method is called, not on type.
            if (type == "CompanynewsInsert")
            {
                // ID is logged but not sent to the insert procedure. Only title and img_src are
                // passed.
                WriteLogs("Website_Log", "CompanyQualificationInsert添加", "添加传入数据" + ID + "|" + title + "|" + img_src);
                List<CompanyQualificationPic> pics = new List<CompanyQualificationPic>();
                List<ComQ> rootList = new List<ComQ>();
                ComQ root = new ComQ();
                string responseString = "";
                int rowsAffected = -1;
                try
                {
                    WriteLogs("Website_Log", "CompanyQualificationInsert添加", "添加传入数据");
                    // Two positional arguments, title then img_src, each escaped by SqlSafe.
                    rowsAffected = SQLDBHelper.ExecuteCommand(
                        string.Format("exec [CompanyQualificationTable_Insert] '{0}','{1}' ", SqlSafe(title), SqlSafe(img_src)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "CompanyQualificationInsert添加", "添加失败" + ex.Message);
                    root = new ComQ();
                    root.CompanyQualificationData = null;
                    root.ResultCode = -1;
                    root.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                // Zero rows affected is answered as "添加失败" with ResultCode -1.
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "CompanyQualificationInsert添加", "添加失败");
                    root = new ComQ();
                    root.CompanyQualificationData = null;
                    root.ResultCode = -1;
                    root.Message = "添加失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "CompanyQualificationInsert添加", "添加成功");
                root = new ComQ();
                root.CompanyQualificationData = null;
                root.ResultCode = 0;
                root.Message = "添加成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion
            #region 公司荣誉资质修改
            else if (type == "CompanynewsUpdate")
            {
                // The update logs ID, title and img_src before running.
                WriteLogs("Website_Log", "CompanyQualificationUpdate修改", "修改数据" + ID + "|" + title + "|" + img_src);
                List<CompanyQualificationPic> pics = new List<CompanyQualificationPic>();
                List<ComQ> rootList = new List<ComQ>();
                ComQ root = new ComQ();
                string responseString = "";
                int rowsAffected = -1;
                try
                {
                    WriteLogs("Website_Log", "CompanyQualificationUpdate修改", "修改数据中");
                    // Three arguments with ID first, then title and img_src.
                    rowsAffected = SQLDBHelper.ExecuteCommand(string.Format
                    ("exec [CompanyQualificationTable_Update] '{0}','{1}','{2}' ", SqlSafe(ID), SqlSafe(title), SqlSafe(img_src)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "CompanyQualificationUpdate修改", "修改数据错误" + ex.Message);
                    root = new ComQ();
                    root.CompanyQualificationData = null;
                    root.ResultCode = -1;
                    root.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }

                // An unknown ID affects 0 rows and is reported as "修改失败".
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "CompanyQualificationUpdate修改", "修改失败");
                    root = new ComQ();
                    root.CompanyQualificationData = null;
                    root.ResultCode = -1;
                    root.Message = "修改失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "CompanyQualificationUpdate修改", "修改成功");
                root = new ComQ();
                root.CompanyQualificationData = null;
                root.ResultCode = 0;
                root.Message = "修改成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion

            #region 公司荣誉资质删除
            else if (type == "CompanynewsDelete")
            {
                // Delete uses only ID. The log category here reads "删除删除".
                WriteLogs("Website_Log", "删除删除", "删除传入数据" + ID);
                List<CompanyQualificationPic> pics = new List<CompanyQualificationPic>();
                List<ComQ> rootList = new List<ComQ>();
                ComQ root = new ComQ();
                string responseString = "";
                int rowsAffected = -1;
                try
                {
                    WriteLogs("Website_Log", "删除删除", "删除数据中");
                    // exec [CompanyQualificationTable_Delete] with the escaped ID.
                    rowsAffected = SQLDBHelper.ExecuteCommand(string.Format("exec [CompanyQualificationTable_Delete] '{0}'", SqlSafe(ID)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "删除删除", "删除数据错误" + ex.Message);
                    root = new ComQ();
                    root.CompanyQualificationData = null;
                    root.ResultCode = -1;
                    root.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                // 0 rows deleted is answered as "删除失败".
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "删除删除", "删除数据错误");
                    root = new ComQ();
                    root.CompanyQualificationData = null;
                    root.ResultCode = -1;
                    root.Message = "删除失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "删除删除", "删除成功");
                root = new ComQ();
                root.CompanyQualificationData = null;
                root.ResultCode = 0;
                root.Message = "删除成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion
            // Plain-text reply for any other type.
            Context.Response.Write("接口参数调用错误!");
            Context.Response.End();
        }

        /// <summary>
        /// 插入，修改和删除介绍信息数据
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ID"></param>
        /// <param name="thumb"></param>
        /// <param name="data"></param>
        /// <param name="title"></param>
        [WebMethod(EnableSession = true)]
        public void TelvovikContentInsertUpDe(string type, string ID, string thumb, string data, string title)
        {
            #region 介绍信息插入
            // Introduction insert, update and delete are selected by ContentInsert, ContentUpdate
            // and ContentDelete. Each replies with a Cont envelope whose ContentData is null.
            if (type == "ContentInsert")
            {
                WriteLogs("Website_Log", "ContentInsert添加", "进入添加，传入数据" + ID + "|" + title + "|" + data + "|" + thumb);
                List<ContentPic> pics = new List<ContentPic>();
                List<Cont> rootList = new List<Cont>();
                Cont root = new Cont();
                string responseString = "";
                int rowsAffected = -1;
                try
                {
                    WriteLogs("Website_Log", "ContentInsert添加", "添加数据中");
                    // Argument order is thumb, data, title, which differs from the method's
                    // parameter list. ID is not sent on insert.
                    rowsAffected = SQLDBHelper.ExecuteCommand(
                    string.Format("exec [ContentTable_Insert] '{0}','{1}','{2}'", SqlSafe(thumb), SqlSafe(data), SqlSafe(title)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "ContentInsert添加", "添加数据失败" + ex.Message);
                    root = new Cont();
                    root.ContentData = null;
                    root.ResultCode = -1;
                    root.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                // Zero or negative counts are reported as a failed insert.
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "ContentInsert添加", "添加数据失败");
                    root = new Cont();
                    root.ContentData = null;
                    root.ResultCode = -1;
                    root.Message = "添加失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "ContentInsert添加", "添加成功");
                root = new Cont();
                root.ContentData = null;
                root.ResultCode = 0;
                root.Message = "添加成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion
            #region 介绍信息修改
            else if (type == "ContentUpdate")
            {
                // The update logs with the same "进入添加" wording as insert, under the ContentUpdate
                // category.
                WriteLogs("Website_Log", "ContentUpdate修改", "进入添加，传入数据" + ID + "|" + title + "|" + data + "|" + thumb);
                List<ContentPic> pics = new List<ContentPic>();
                List<Cont> rootList = new List<Cont>();
                Cont root = new Cont();
                string responseString = "";
                int rowsAffected = -1;
                try
                {
                    WriteLogs("Website_Log", "ContentUpdate修改", "添加数据中");
                    // Four arguments: ID, thumb, data, title.
                    rowsAffected = SQLDBHelper.ExecuteCommand(
                            string.Format("exec [ContentTable_Update] '{0}','{1}','{2}','{3}'", SqlSafe(ID), SqlSafe(thumb), SqlSafe(data), SqlSafe(title)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "ContentUpdate修改", "添加数据错误" + ex.Message);
                    root = new Cont();
                    root.ContentData = null;
                    root.ResultCode = -1;
                    root.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }

                // An ID with no matching row gives 0 and the "修改失败" reply.
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "ContentUpdate修改", "添加数据错误");
                    root = new Cont();
                    root.ContentData = null;
                    root.ResultCode = -1;
                    root.Message = "修改失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "ContentUpdate修改", "修改成功");
                root = new Cont();
                root.ContentData = null;
                root.ResultCode = 0;
                root.Message = "修改成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion
            #region 介绍信息删除
            else if (type == "ContentDelete")
            {
                // Delete needs only ID. The thumb, data and title parameters are unused in this
                // branch.
                WriteLogs("Website_Log", "ContentDelete删除", "进入删除，传入数据" + ID);
                List<ContentPic> pics = new List<ContentPic>();
                List<Cont> rootList = new List<Cont>();
                Cont root = new Cont();
                string responseString = "";
                int rowsAffected = -1;
                try
                {
                    WriteLogs("Website_Log", "ContentDelete删除", "删除数据中");
                    // exec [ContentTable_Delete] with the escaped ID as its single argument.
                    rowsAffected = SQLDBHelper.ExecuteCommand(
                        string.Format("exec [ContentTable_Delete] '{0}'", SqlSafe(ID)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "ContentDelete删除", "删除数据错误" + ex.Message);
                    root = new Cont();
                    root.ContentData = null;
                    root.ResultCode = -1;
                    root.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }

                // Zero rows deleted is reported as "删除失败".
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "ContentDelete删除", "删除数据错误");
                    root = new Cont();
                    root.ContentData = null;
                    root.ResultCode = -1;
                    root.Message = "删除失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "ContentDelete删除", "删除成功");
                root = new Cont();
                root.ContentData = null;
                root.ResultCode = 0;
                root.Message = "删除成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion
            // Plain-text reply for any other type value.
            Context.Response.Write("接口参数调用错误!");
            Context.Response.End();
        }


        /// <summary>
        /// 插入，修改和删除合作伙伴数据
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ID"></param>
        /// <param name="thumb"></param>
        /// <param name="data"></param>
        /// <param name="title"></param>
        /// <param name="BL10"></param>
        [WebMethod(EnableSession = true)]
        public void TelvovikCooperationInsertUpDe(string type, string ID, string thumb, string data, string title, string BL10)
        {
            #region 合作伙伴插入
            // The insert branch matches the exact string "CooperationInser". Update and delete use
            // CooperationUpdate and CooperationDelete.
            if (type == "CooperationInser")
            {
                // The markers differ from the news insert: '~' becomes '<' and '&' becomes '>',
                // and only when both characters occur. For example, "~b&bold~/b&" becomes
                // "<b>bold</b>". Every '&' in the value is converted, including one written as
                // ordinary text. BL10 must be non-null, because Contains runs before the try.
                if (BL10.Contains("~") && BL10.Contains("&"))
                {
                    BL10 = BL10.Replace('~', '<');
                    BL10 = BL10.Replace('&', '>');

                }
                WriteLogs("Website_Log", "CooperationInsert添加", "传入添加数据" + ID + "|" + title + "|" + data + "|" + thumb + "|" + BL10);
                List<CooperationPic> pics = new List<CooperationPic>();
                List<Coop> rootList = new List<Coop>();
                Coop root = new Coop();
                int rowsAffected = -1;
                string responseString = "";
                try
                {
                    WriteLogs("Website_Log", "CooperationInsert添加", "添加数据中");
                    // Four arguments in the order thumb, data, title, BL10. ID is not sent on
                    // insert.
                    rowsAffected = SQLDBHelper.ExecuteCommand(
                        string.Format("exec [CooperationTable_Insert] '{0}','{1}','{2}','{3}'", SqlSafe(thumb), SqlSafe(data), SqlSafe(title), SqlSafe(BL10)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "CooperationInsert添加", "添加数据错误" + ex.Message);
                    root = new Coop();
                    root.CooperationData = null;
                    root.ResultCode = -1;
                    root.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                // Zero affected rows is treated as a failed insert.
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "CooperationInsert添加", "添加数据错误");
                    root = new Coop();
                    root.CooperationData = null;
                    root.ResultCode = -1;
                    root.Message = "添加失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "CooperationInsert添加", "添加成功");
                root = new Coop();
                root.CooperationData = null;
                root.ResultCode = 0;
                root.Message = "添加成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion
            #region 合作伙伴修改
            else if (type == "CooperationUpdate")
            {
                // BL10 goes to the update unchanged. No marker conversion happens in this branch.
                WriteLogs("Website_Log", "CooperationUpdate修改", "传入修改数据" + ID + "|" + title + "|" + data + "|" + thumb + "|" + BL10);
                List<CooperationPic> pics = new List<CooperationPic>();
                List<Coop> rootList = new List<Coop>();
                Coop root = new Coop();
                int rowsAffected = -1;
                string responseString = "";
                try
                {
                    WriteLogs("Website_Log", "CooperationUpdate修改", "传入修改数据中");
                    // Five arguments: ID, thumb, data, title, BL10.
                    rowsAffected = SQLDBHelper.ExecuteCommand(
                            string.Format("exec [CooperationTable_Update] '{0}','{1}','{2}','{3}','{4}'", SqlSafe(ID), SqlSafe(thumb), SqlSafe(data), SqlSafe(title), SqlSafe(BL10)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "CooperationUpdate修改", "修改数据错误" + ex.Message);
                    root = new Coop();
                    root.CooperationData = null;
                    root.ResultCode = -1;
                    root.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                // An ID that matches nothing yields 0 rows and the "修改失败" reply.
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "CooperationUpdate修改", "修改数据错误");
                    root = new Coop();
                    root.CooperationData = null;
                    root.ResultCode = -1;
                    root.Message = "修改失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "CooperationUpdate修改", "修改成功");
                root = new Coop();
                root.CooperationData = null;
                root.ResultCode = 0;
                root.Message = "修改成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion
            #region 合作伙伴删除
            else if (type == "CooperationDelete")
            {
                // Delete uses only the ID.
                WriteLogs("Website_Log", "CooperationDelete删除", "传入删除数据" + ID);
                List<CooperationPic> pics = new List<CooperationPic>();
                List<Coop> rootList = new List<Coop>();
                Coop root = new Coop();
                int rowsAffected = -1;
                string responseString = "";
                try
                {
                    WriteLogs("Website_Log", "CooperationDelete删除", "删除数据中");
                    // exec [CooperationTable_Delete] with the escaped ID.
                    rowsAffected = SQLDBHelper.ExecuteCommand(
                        string.Format("exec [CooperationTable_Delete] '{0}'", SqlSafe(ID)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "CooperationDelete删除", "删除数据失败" + ex.Message);
                    root = new Coop();
                    root.CooperationData = null;
                    root.ResultCode = -1;
                    root.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                // 0 rows deleted is answered as "删除失败".
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "CooperationDelete删除", "删除数据失败");
                    root = new Coop();
                    root.CooperationData = null;
                    root.ResultCode = -1;
                    root.Message = "删除失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "CooperationDelete删除", "删除成功");
                root = new Coop();
                root.CooperationData = null;
                root.ResultCode = 0;
                root.Message = "删除成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion
            // Plain-text reply for any other type.
            Context.Response.Write("接口参数调用错误!");
            Context.Response.End();
        }

        /// <summary>
        /// 插入，修改和删除媒体数据
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ID"></param>
        /// <param name="VideoPath"></param>
        /// <param name="title"></param>
        [WebMethod(EnableSession = true)]
        public void TelvovikMediaInsertUpDe(string type, string ID, string VideoPath, string title)
        {
            #region 媒体插入
            // Media insert, update and delete are chosen by MediaInsert, MediaUpdate and
            // MediaDelete, each answering with Med and a null MediaData.
            if (type == "MediaInsert")
            {
                WriteLogs("Website_Log", "MediaInsert添加", "进入添加,传入数据" + ID + "|" + title + "|" + VideoPath);
                List<MediaPic> pics = new List<MediaPic>();
                List<Med> rootList = new List<Med>();
                Med root = new Med();
                int rowsAffected = -1;
                string responseString = "";
                try
                {
                    WriteLogs("Website_Log", "MediaInsert添加", "查询数据中");
                    // Two arguments in the order VideoPath, title. ID is logged but not passed.
                    rowsAffected = SQLDBHelper.ExecuteCommand(
                            string.Format("exec [MediaTable_Insert] '{0}','{1}' ", SqlSafe(VideoPath), SqlSafe(title)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "MediaInsert添加", "查询数据错误" + ex.Message);
                    root = new Med();
                    root.MediaData = null;
                    root.ResultCode = -1;
                    root.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                // Zero affected rows is reported as a failed insert.
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "MediaInsert添加", "查询数据错误");
                    root = new Med();
                    root.MediaData = null;
                    root.ResultCode = -1;
                    root.Message = "添加失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "MediaInsert添加", "添加成功");
                root = new Med();
                root.MediaData = null;
                root.ResultCode = 0;
                root.Message = "添加成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion
            #region 媒体修改
            else if (type == "MediaUpdate")
            {
                // The update logs ID, title and VideoPath before the command.
                WriteLogs("Website_Log", "MediaUpdate修改", "进入修改,传入数据" + ID + "|" + title + "|" + VideoPath);
                List<MediaPic> pics = new List<MediaPic>();
                List<Med> rootList = new List<Med>();
                Med root = new Med();
                string responseString = "";
                int rowsAffected = -1;
                try
                {
                    WriteLogs("Website_Log", "MediaUpdate修改", "修改数据中");
                    // Three arguments: ID, VideoPath, title.
                    rowsAffected = SQLDBHelper.ExecuteCommand(
                            string.Format("exec [MediaTable_Update] '{0}','{1}','{2}'", SqlSafe(ID), SqlSafe(VideoPath), SqlSafe(title)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "MediaUpdate修改", "修改数据错误" + ex.Message);
                    root = new Med();
                    root.MediaData = null;
                    root.ResultCode = -1;
                    root.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }

                // An unmatched ID yields 0 rows and ResultCode -1. The Message text is "添加失败".
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "MediaUpdate修改", "修改数据错误");
                    root = new Med();
                    root.MediaData = null;
                    root.ResultCode = -1;
                    root.Message = "添加失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "MediaUpdate修改", "修改成功");
                root = new Med();
                root.MediaData = null;
                root.ResultCode = 0;
                root.Message = "修改成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion
            #region 修改媒体删除
            else if (type == "MediaDelete")
            {
                // Delete uses only ID.
                WriteLogs("Website_Log", "MediaDelete删除", "进入删除,传入数据" + ID);
                List<MediaPic> pics = new List<MediaPic>();
                List<Med> rootList = new List<Med>();
                Med root = new Med();
                string responseString = "";
                int rowsAffected = -1;
                try
                {
                    WriteLogs("Website_Log", "MediaDelete删除", "删除数据中");
                    // exec [MediaTable_Delete] with the escaped ID.
                    rowsAffected = SQLDBHelper.ExecuteCommand(
                        string.Format("exec [MediaTable_Delete] '{0}'", SqlSafe(ID)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "MediaDelete删除", "删除数据错误");
                    root = new Med();
                    root.MediaData = null;
                    root.ResultCode = -1;
                    root.Message = "失败" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }

                // 0 rows deleted gives ResultCode -1. The Message text is "添加失败".
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "MediaDelete删除", "删除数据失败");
                    root = new Med();
                    root.MediaData = null;
                    root.ResultCode = -1;
                    root.Message = "添加失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "MediaDelete删除", "删除成功");
                root = new Med();
                root.MediaData = null;
                root.ResultCode = 0;
                root.Message = "删除成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion

            // Plain-text reply for any other type.
            Context.Response.Write("接口参数调用错误!");
            Context.Response.End();
        }

        /// <summary>
        /// 插入，修改和删除产品应用数据
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ID"></param>
        /// <param name="title"></param>
        /// <param name="data"></param>
        /// <param name="thumb"></param>
        [WebMethod(EnableSession = true)]
        public void TelvovikProductapplicationInsertUpDe(string type, string ID, string title, string data, string thumb)
        {
            #region 插入产品应用数据
            // Product-application writes use ProductapplicationInsert, ProductapplicationUpdate
            // and ProductapplicationDelete. Their replies carry an empty list in
            // ProductapplicationData rather than null.
            if (type == "ProductapplicationInsert")
            {
                WriteLogs("Website_Log", "ProductapplicationInsert添加", "进入添加，传入数据" + ID + "|" + title + "|" + data + "|" + thumb);
                List<ProductapplicationPic> pics = new List<ProductapplicationPic>();
                List<Prod> rootList = new List<Prod>();
                int rowsAffected = -1;
                Prod root = new Prod();
                string responseString = "";
                try
                {
                    WriteLogs("Website_Log", "ProductapplicationInsert添加", "添加数据库内容");
                    // Three arguments: title, data, thumb. ID is not passed on insert.
                    rowsAffected = SQLDBHelper.ExecuteCommand(string.Format("EXEC ProductapplicationTable_Insert '{0}','{1}','{2}' ", SqlSafe(title), SqlSafe(data), SqlSafe(thumb)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "ProductapplicationInsert添加", "添加出错" + ex.Message);
                    root = new Prod();
                    // pics is empty, so ProductapplicationData serializes as [] in every reply of
                    // this method.
                    root.ProductapplicationData = pics;
                    root.ResultCode = -1;
                    root.Message = "添加出错" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                // This insert checks for a negative count only. A command that reports 0 affected
                // rows is answered as "添加成功"; only -1 or lower is a failure.
                if (rowsAffected < 0)
                {
                    WriteLogs("Website_Log", "ProductapplicationInsert添加", "添加失败");
                    root = new Prod();
                    root.ProductapplicationData = pics;
                    root.ResultCode = -1;
                    root.Message = "添加失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "ProductapplicationInsert添加", "添加成功");
                root = new Prod();
                root.ProductapplicationData = pics;
                root.ResultCode = 0;
                root.Message = "添加成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                WriteLogs("Website_Log", "ProductapplicationInsert添加", "数据转JSON格式输出");
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion
            #region 修改产品应用数据
            else if (type == "ProductapplicationUpdate")
            {
                // The update logs ID, title, data and thumb.
                WriteLogs("Website_Log", "ProductapplicationUpdate修改", "进入修改，传入数据" + ID + "|" + title + "|" + data + "|" + thumb);
                List<ProductapplicationPic> pics = new List<ProductapplicationPic>();
                List<Prod> rootList = new List<Prod>();
                int rowsAffected = -1;
                Prod root = new Prod();
                string responseString = "";
                try
                {
                    WriteLogs("Website_Log", "ProductapplicationUpdate修改", "修改数据库内容");
                    // Four arguments: ID, title, data, thumb.
                    rowsAffected = SQLDBHelper.ExecuteCommand(string.Format("EXEC ProductapplicationTable_Update '{0}','{1}','{2}' ,'{3}'", SqlSafe(ID), SqlSafe(title), SqlSafe(data), SqlSafe(thumb)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "ProductapplicationUpdate修改", "修改出错" + ex.Message);
                    root = new Prod();
                    root.ProductapplicationData = pics;
                    root.ResultCode = -1;
                    root.Message = "修改出错" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                // Unlike the insert above, the update treats 0 affected rows as a failure.
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "ProductapplicationUpdate修改", "修改失败");
                    root = new Prod();
                    root.ProductapplicationData = pics;
                    root.ResultCode = -1;
                    root.Message = "修改失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "ProductapplicationUpdate修改", "修改成功");
                root = new Prod();
                root.ProductapplicationData = pics;
                root.ResultCode = 0;
                root.Message = "修改成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                WriteLogs("Website_Log", "ProductapplicationUpdate修改", "数据转JSON格式输出");
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion
            #region 删除产品应用数据
            else if (type == "ProductapplicationDelete")
            {
                // Every field is logged, although only ID reaches the procedure.
                WriteLogs("Website_Log", "ProductapplicationDelete删除", "进入删除，传入数据" + ID + "|" + title + "|" + data + "|" + thumb);
                List<ProductapplicationPic> pics = new List<ProductapplicationPic>();
                List<Prod> rootList = new List<Prod>();
                int rowsAffected = -1;
                Prod root = new Prod();
                string responseString = "";
                try
                {
                    WriteLogs("Website_Log", "ProductapplicationDelete删除", "删除数据库内容");
                    // The delete procedure receives the escaped ID as its one quoted argument.
                    rowsAffected = SQLDBHelper.ExecuteCommand(string.Format("EXEC ProductapplicationTable_Delete'{0}' ", SqlSafe(ID)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "ProductapplicationDelete删除", "删除出错" + ex.Message);
                    root = new Prod();
                    root.ProductapplicationData = pics;
                    root.ResultCode = -1;
                    root.Message = "删除出错" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                // 0 rows deleted is answered as "删除失败".
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "ProductapplicationDelete删除", "删除失败");
                    root = new Prod();
                    root.ProductapplicationData = pics;
                    root.ResultCode = -1;
                    root.Message = "删除失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "ProductapplicationDelete删除", "删除成功");
                root = new Prod();
                root.ProductapplicationData = pics;
                root.ResultCode = 0;
                root.Message = "删除成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                WriteLogs("Website_Log", "ProductapplicationDelete删除", "数据转JSON格式输出");
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion
            // Plain-text reply for any other type.
            Context.Response.Write("接口参数调用错误!");
            Context.Response.End();
        }

        /// <summary>
        /// 公司新闻详情数据插入，更新，和删除
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ID"></param>
        /// <param name="title"></param>
        /// <param name="data"></param>
        /// <param name="description"></param>
        /// <param name="thumb"></param>
        /// <param name="NewsID"></param>
        [WebMethod(EnableSession = true)]
        public void TelvovikWebsitedetailsInsertUpDe(string type, string ID, string title, string data, string description, string thumb, string NewsID)
        {
            #region 公司新闻详情插入
            // Detail rows are written under WebsitedetailsInsert, WebsitedetailsUpdate and
            // WebsitedetailsDelete. Replies carry an empty WebsitedetailsData list.
            if (type == "WebsitedetailsInsert")
            {
                WriteLogs("Website_Log", "WebsitedetailsSel添加", "进入添加，传入数据" + ID + "|" + title + "|" + data + "|" + description + "|" + NewsID);
                List<WebsitedetailsPic> pics = new List<WebsitedetailsPic>();
                List<Webs> rootList = new List<Webs>();
                int rowsAffected = -1;
                Webs root = new Webs();
                string responseString = "";
                try
                {
                    WriteLogs("Website_Log", "WebsitedetailsSel添加", "添加数据库内容");
                    // Four arguments: title, data, description, NewsID. Neither ID nor thumb is
                    // passed, and thumb is not logged either. NewsID ties the detail row to a news
                    // entry.
                    rowsAffected = SQLDBHelper.ExecuteCommand(
                        string.Format("EXEC WebsitedetailsTable_Insert '{0}','{1}','{2}','{3}'", SqlSafe(title), SqlSafe(data), SqlSafe(description), SqlSafe(NewsID)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "WebsitedetailsSel添加", "添加出错" + ex.Message);
                    root = new Webs();
                    root.WebsitedetailsData = pics;
                    root.ResultCode = -1;
                    root.Message = "添加出错" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                // As with product insert, only a negative count fails. 0 affected rows is reported
                // as success.
                if (rowsAffected < 0)
                {
                    WriteLogs("Website_Log", "WebsitedetailsSel添加", "添加失败");
                    root = new Webs();
                    root.WebsitedetailsData = pics;
                    root.ResultCode = -1;
                    root.Message = "添加失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "WebsitedetailsSel添加", "添加成功");
                root = new Webs();
                root.WebsitedetailsData = pics;
                root.ResultCode = 0;
                root.Message = "添加成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                WriteLogs("Website_Log", "WebsitedetailsSelt添加", "数据转JSON格式输出");
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion
            #region 公司新闻详情更新
            else if (type == "WebsitedetailsUpdate")
            {
                // The update logs ID, title, data, description and NewsID.
                WriteLogs("Website_Log", "WebsitedetailsUpdate修改", "进入修改，传入数据" + ID + "|" + title + "|" + data + "|" + description + "|" + NewsID);
                List<WebsitedetailsPic> pics = new List<WebsitedetailsPic>();
                List<Webs> rootList = new List<Webs>();
                int rowsAffected = -1;
                Webs root = new Webs();
                string responseString = "";
                try
                {
                    WriteLogs("Website_Log", "WebsitedetailsUpdate修改", "修改数据库内容");
                    // Five arguments: ID, title, data, description, NewsID. thumb is not sent.
                    rowsAffected = SQLDBHelper.ExecuteCommand(
                        string.Format("EXEC WebsitedetailsTable_Update '{0}','{1}','{2}','{3}','{4}'", SqlSafe(ID), SqlSafe(title), SqlSafe(data), SqlSafe(description), SqlSafe(NewsID)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "WebsitedetailsUpdate修改", "修改出错" + ex.Message);
                    root = new Webs();
                    root.WebsitedetailsData = pics;
                    root.ResultCode = -1;
                    root.Message = "修改出错" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                // The zero-row failure is not logged here, but it still ends the request with
                // ResultCode -1.
                if (rowsAffected <= 0)
                {
                    root = new Webs();
                    root.WebsitedetailsData = pics;
                    root.ResultCode = -1;
                    root.Message = "修改失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                root = new Webs();
                root.WebsitedetailsData = pics;
                root.ResultCode = 0;
                root.Message = "修改成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                WriteLogs("Website_Log", "WebsitedetailsUpdate修改", "数据转JSON格式输出");
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion
            #region 公司新闻详情删除
            else if (type == "WebsitedetailsDelete")
            {
                // Delete logs only that it started, without the ID.
                WriteLogs("Website_Log", "WebsitedetailsDelete删除", "进入删除");
                List<WebsitedetailsPic> pics = new List<WebsitedetailsPic>();
                List<Webs> rootList = new List<Webs>();
                int rowsAffected = -1;
                Webs root = new Webs();
                string responseString = "";
                try
                {
                    WriteLogs("Website_Log", "WebsitedetailsDelete删除", "删除数据库内容");
                    // WebsitedetailsTable_Delete receives the escaped ID.
                    rowsAffected = SQLDBHelper.ExecuteCommand(string.Format("EXEC WebsitedetailsTable_Delete '{0}'", SqlSafe(ID)));
                }
                catch (Exception ex)
                {
                    WriteLogs("Website_Log", "WebsitedetailsDelete删除", "删除出错" + ex.Message);
                    root = new Webs();
                    root.WebsitedetailsData = pics;
                    root.ResultCode = -1;
                    // The catch reply for delete uses the "修改出错" prefix before the shortened
                    // exception text.
                    root.Message = "修改出错" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                // 0 rows deleted is answered as "删除失败".
                if (rowsAffected <= 0)
                {
                    WriteLogs("Website_Log", "WebsitedetailsDelete删除", "删除失败");
                    root = new Webs();
                    root.WebsitedetailsData = pics;
                    root.ResultCode = -1;
                    root.Message = "删除失败";
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "GB2312";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                WriteLogs("Website_Log", "WebsitedetailsDelete删除", "删除成功");
                root = new Webs();
                root.WebsitedetailsData = pics;
                root.ResultCode = 0;
                root.Message = "删除成功";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                WriteLogs("Website_Log", "WebsitedetailsDelete删除", "数据转JSON格式输出");
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "GB2312";
                Context.Response.ContentEncoding = Encoding.GetEncoding("GB2312");
                Context.Response.Write(responseString);
                Context.Response.End();
                return;
            }
            #endregion
            // Plain-text reply for any other type.
            Context.Response.Write("接口参数调用错误!");
            Context.Response.End();
        }
        /// <summary>
        /// 传入文件名称和文件Base64码，把Base64码转为图片保存在根目录
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ImageGS"></param>
        /// <param name="ImageBase64"></param>
        /// <returns></returns>
        [WebMethod(EnableSession = true)]
        public string TelvovikWebsitedetailsImageUp(string type, string ImageGS, string ImageBase64)
        {
            // The content type is set to UTF-8 JSON before anything else, and the replies below
            // set the matching charset and encoding.
            Context.Response.ContentType = "application/json; charset=utf-8";
            #region web服务的图片写入local目录
            // type names the subfolder under Image that receives the file, so an empty or null
            // type is rejected before any decoding.
            if (!string.IsNullOrEmpty(type))
            {
                WriteLogs("Website_Log", "TelvovikWebsitedetailsImageUp图片保存", "图片保存，图片保存" + type + "|");
                List<WebsitedetailsPic> pics = new List<WebsitedetailsPic>();
                List<Webs> rootList = new List<Webs>();
                Webs root = new Webs();
                string responseString = "";
                // The timestamp is taken once, so the saved file name and the path returned in
                // Message use the same value.
                string dateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                // Declared outside the try so the finally block can release them whether decoding,
                // saving or the format check fails.
                MemoryStream ms = null;
                Bitmap bmp = null;
                try
                {
                    WriteLogs("Website_Log", "WebsitedetailsSel图片保存", "图片保存内容");
                    // A '+' sent in a URL-encoded form value arrives as a space, so spaces are
                    // turned back into '+' before decoding. A null ImageBase64 throws here and is
                    // answered by the catch.
                    ImageBase64 = ImageBase64.Replace(" ", "+");
                    // Invalid Base64 raises FormatException, which the catch turns into a -1
                    // reply.
                    ms = new MemoryStream(Convert.FromBase64String(ImageBase64));
                    // The Bitmap constructor throws ArgumentException when the bytes are not an
                    // image format GDI+ can read. The stream stays open until the finally block,
                    // as GDI+ reads from it while the Bitmap lives.
                    bmp = new Bitmap(ms);
                    // The format is compared in lower case, so "PNG" and "png" both take this
                    // branch. A null ImageGS throws here and is caught below.
                    if (ImageGS.ToLower() == "png")
                    {
                        // type is appended as a subfolder, for example "News" gives ~/Image/News.
                        // MapImagePath throws if the result lands outside the Image folder.
                        string virtualPath = "~/Image/" + type;   //路径
                        string path = MapImagePath(virtualPath);
                        // CreateDirectory also builds any missing parent folders, so a nested type
                        // such as "a/b" works on first use.
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);

                        }
                        // The file is named from the timestamp plus the extension exactly as sent,
                        // so "PNG" produces an upper-case ".PNG" file.
                        bmp.Save(path + "/" + dateTime + "." + ImageGS, System.Drawing.Imaging.ImageFormat.Png);

                    }
                    else if (ImageGS.ToLower() == "jpeg" || ImageGS.ToLower() == "jpg")
                    {
                        // Same folder rule as the PNG branch, but the mapped physical path is also
                        // logged.
                        string virtualPath = "~/Image/" + type;   //路径
                        string path = MapImagePath(virtualPath);
                        WriteLogs("Website_Log", "WebsitedetailsSel图片保存", "图片根目录" + path);
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);

                        }
                        // Both "jpg" and "jpeg" are re-encoded as JPEG. The extension keeps the
                        // caller's spelling.
                        bmp.Save(path + "/" + dateTime + "." + ImageGS, System.Drawing.Imaging.ImageFormat.Jpeg);

                    }
                    else
                    {
                        // Any other format reaches the catch below and gets a -1 reply whose
                        // Message starts with "图片保存出错".
                        throw new ArgumentException("图片格式无效: ImageGS");
                    }
                }
                catch (Exception ex)
                {
                    // A failure in decoding, the path check, directory creation or Save ends up
                    // here. Response.End then stops the request after the finally block has run.
                    WriteLogs("Website_Log", "WebsitedetailsSel图片保存", "图片保存出错" + ex.Message);
                    root = new Webs();
                    root.WebsitedetailsData = pics;
                    root.ResultCode = -1;
                    root.Message = "图片保存出错" + ex.Message.Substring(0, Math.Min(20, ex.Message.Length));
                    root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    rootList.Add(root);
                    responseString = "";
                    responseString = JsonConvert.SerializeObject(rootList);
                    responseString = responseString.Substring(1, responseString.Length - 2);
                    Context.Response.Charset = "utf-8";
                    Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
                    Context.Response.ContentType = "application/json; charset=utf-8";
                    Context.Response.Write(responseString);
                    Context.Response.End();
                }
                finally
                {
                    // Runs on success and also while the ThreadAbortException from Response.End in
                    // the catch unwinds. The Bitmap is disposed before its underlying stream is
                    // closed.
                    if (bmp != null)
                    {
                        bmp.Dispose();
                    }
                    if (ms != null)
                    {
                        ms.Close();
                    }
                }
                WriteLogs("Website_Log", "WebsitedetailsSel图片保存", "图片保存成功");
                root = new Webs();
                root.WebsitedetailsData = pics;
                root.ResultCode = 0;
                // Message carries the site-relative path of the saved image. For example, type
                // "News" and ImageGS "png" give "/Image/News/<timestamp>.png", which the client
                // can use as a URL.
                root.Message = "/Image/" + type + "/" + dateTime + "." + ImageGS;
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                WriteLogs("Website_Log", "WebsitedetailsSelt图片保存", "图片保存数据转JSON格式输出");
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "utf-8";
                Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
                Context.Response.ContentType = "application/json; charset=utf-8";
                Context.Response.Write(responseString);
                // Success ends the request, so the string returned below is not what the client
                // reads. The JSON written here is the reply.
                Context.Response.End();
            }
            else
            {
                // An empty or null type gets this plain-text reply under the JSON content type set
                // above.
                Context.Response.Write("接口参数type传入错误!");
                Context.Response.End();
            }
            #endregion
            // Both branches end the response before this line, so this value is not part of the
            // reply.
            return "";
        }


        /// <summary>
        /// html上传图片地址并保存图片名称，类型和图片文件， 
        /// </summary>
        [WebMethod(EnableSession = true)]
        public void Upload()
        {
            // Accepts a multipart upload, keeps the first file posted, and stores it under
            // /Image/CompanyNews with a timestamp prefix. The client receives the stored path in
            // Message.
            WriteLogs("Website_Log", "UploadPic图片保存", "开始保存图片");
            List<WebsitedetailsPic> pics = new List<WebsitedetailsPic>();
            List<Webs> rootList = new List<Webs>();
            Webs root = new Webs();
            string responseString = "";
            string dateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            HttpPostedFile file = null;
            // Keys are scanned in posting order and the loop stops at the first non-null file. Any
            // further files in the same request are ignored.
            foreach (string fileKey in HttpContext.Current.Request.Files.AllKeys)
            {
                if (HttpContext.Current.Request.Files[fileKey] != null)
                {
                    file = HttpContext.Current.Request.Files[fileKey];
                    break;
                }

            }
            // The request is rejected if no file was posted or if IsImageFile fails its extension
            // or header check.
            if (file == null || !IsImageFile(file))
            {
                root = new Webs();
                root.WebsitedetailsData = pics;
                root.ResultCode = -1;
                // The message tells the two rejections apart: no file at all, or a file that is
                // not a jpg, png, gif or bmp image.
                root.Message = file == null ? "图片上传错误，获取图片名称为空" : "图片上传错误，文件不是jpg、png、gif或bmp图片";
                root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rootList.Add(root);
                WriteLogs("Website_Log", "WebsitedetailsSelt图片保存", "图片保存数据转JSON格式输出");
                responseString = "";
                responseString = JsonConvert.SerializeObject(rootList);
                responseString = responseString.Substring(1, responseString.Length - 2);
                Context.Response.Charset = "utf-8";
                Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
                Context.Response.ContentType = "application/json; charset=utf-8";
                Context.Response.Write(responseString);
                // Response.End stops the request here, so the save below never runs with a null or
                // rejected file.
                Context.Response.End();
            }
            // The folder is fixed and root-relative, so Server.MapPath resolves it from the site
            // root regardless of where this service sits.
            string virtualPath = "/Image/CompanyNews";   //服务器端路径
            string path = Server.MapPath(virtualPath);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            // GetFileName drops any directory part a client sends with the name, so
            // "C:\pics\a.png" becomes "a.png".
            string name = Path.GetFileName(file.FileName);
            // The stored name is the 14-digit timestamp followed directly by the original name,
            // with no separator, for example "<timestamp>a.png".
            file.SaveAs(path + "/" + dateTime + name);
            root = new Webs();
            root.WebsitedetailsData = pics;
            root.ResultCode = 0;
            // The returned path has the same form, /Image/CompanyNews/<timestamp><name>, and
            // matches the file just written.
            root.Message = virtualPath + "/" + dateTime + name;
            root.CXDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            rootList.Add(root);
            WriteLogs("Website_Log", "WebsitedetailsSelt图片保存", "图片保存数据转JSON格式输出");
            responseString = "";
            responseString = JsonConvert.SerializeObject(rootList);
            responseString = responseString.Substring(1, responseString.Length - 2);
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.ContentType = "application/json; charset=utf-8";
            // This success path writes the JSON and returns without Response.End.
            Context.Response.Write(responseString);
        }
        /// <summary>
        /// 创建文件夹并在文件夹中保存日志文件
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="type">类型</param>
        /// <param name="content">内容</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static void WriteLogs(string fileName, string type, string content)
        {
            // Appends one line to a per-day text file in a folder named by fileName under the
            // application base directory. The method is marked Synchronized, which on a static
            // method locks on the type, so concurrent requests in one process write their lines
            // one at a time.
            string path = AppDomain.CurrentDomain.BaseDirectory;
            if (!string.IsNullOrEmpty(path))
            {
                // fileName is appended directly to the base directory string with no separator
                // added, so this relies on BaseDirectory ending with one. Every caller in this
                // class passes "Website_Log".
                path = AppDomain.CurrentDomain.BaseDirectory + fileName;
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // Each day gets its own file named "yyyy-MM-dd.txt", so one log file collects
                // every call made on that date.
                path = path + @"\" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                if (!File.Exists(path))
                {
                    // The FileStream returned by Create is closed at once, so the file exists
                    // without holding a handle that would block the StreamWriter below.
                    File.Create(path).Close();
                }
                if (File.Exists(path))
                {
                    // Append mode adds to the day's file. Encoding.Default is the system ANSI code
                    // page on .NET Framework, so the Chinese text is stored in that code page.
                    StreamWriter sw = new StreamWriter(path, true, Encoding.Default);
                    // The timestamp runs straight into type with no space, then "-->" and the
                    // content. For example, type "BannerSel查询" and content "进入查询" produce
                    // "<timestamp>BannerSel查询-->进入查询".
                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + type + "-->" + content);
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// 按扩展名和文件头签名(FileExtension)判断上传文件是否为jpg、png、gif或bmp图片
        /// </summary>
        /// <param name="file">上传文件</param>
        /// <returns></returns>
        private static bool IsImageFile(HttpPostedFile file)
        {
            // The extension must be one of these five. The comparison is made on the lower-cased
            // extension, so ".PNG" passes.
            string[] extensions = { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };
            // Only four header signatures are accepted. The ".jpeg" extension relies on the same
            // JPG header entry as ".jpg".
            FileExtension[] signatures = { FileExtension.JPG, FileExtension.PNG, FileExtension.GIF, FileExtension.BMP };
            byte[] head = new byte[2];
            // Only the first two bytes are read. A file shorter than two bytes makes read less
            // than 2 and is rejected.
            int read = file.InputStream.Read(head, 0, 2);
            // The stream is rewound after peeking, so later readers of InputStream start again at
            // the first byte.
            file.InputStream.Position = 0;
            // The two bytes are turned into decimal text, joined, and parsed as one number before
            // the cast to FileExtension. For example, bytes 0x12 and 0x34 give "18" + "52" = 1852.
            // The extension test and the header test are independent: the name must have a listed
            // extension, and the header must match any one listed signature.
            return read == 2 && extensions.Contains(Path.GetExtension(file.FileName).ToLower())
                && signatures.Contains((FileExtension)int.Parse(head[0].ToString() + head[1].ToString()));
        }

        /// <summary>
        /// 把图片虚拟路径映射为物理路径，并确认其位于Image目录下
        /// </summary>
        /// <param name="virtualPath">虚拟路径</param>
        /// <returns></returns>
        private string MapImagePath(string virtualPath)
        {
            // The base is the full physical path of ~/Image with exactly one trailing separator.
            // Without that separator, a sibling folder such as "ImageX" would also pass the prefix
            // test.
            string basePath = Path.GetFullPath(Context.Server.MapPath("~/Image")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves any ".." segments, so the check below compares real locations,
            // not the raw text.
            string path = Path.GetFullPath(Context.Server.MapPath(virtualPath));
            // The candidate also gets a trailing separator before the case-insensitive prefix
            // test. For example, ~/Image/News maps under the base and passes, while
            // ~/Image/../Other resolves outside it and throws. The thrown ArgumentException is
            // caught by the caller's catch and turned into a -1 reply.
            if (!(path.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar).StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("图片路径无效: type");
            }
            return path;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">传入值</param>
        /// <returns></returns>
        private static string SqlSafe(string value)
        {
            // Each single quote is doubled so it stays inside the quoted T-SQL literal. For
            // example, "O'Neil" becomes "O''Neil". Null is returned unchanged, and string.Format
            // and string concatenation then insert it as an empty string, so the procedure
            // receives ''.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
