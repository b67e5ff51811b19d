/*
 * Declares plain data shapes: a serializable news detail item made of strings, a result wrapper
 * holding a list of those items with an int code and two strings, and an enum of file signature
 * numbers.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace SeldeTix
{
/// <summary>
/// WebsitedetailsPic 的摘要说明
/// </summary>
/// 
    
       [Serializable]
        public class WebsitedetailsPic
         {//公司新闻明细定义类
            /// <summary>
            /// Every property is a string, the ID properties included, so no numeric format is
            /// enforced on them.
            /// </summary>
            public string Title { get; set; }
            public string data { get; set; }
            public string description { get; set; }
            public string thumb { get; set; }
            public string NewsID { get; set; }
            public string ID { get; set; }
            public string BL10 { get; set; }
            
        }

          public class Webs
            {
              //类
                public List<WebsitedetailsPic> WebsitedetailsData { get; set; }

                public int ResultCode { get; set; }
                public string Message { get; set; }
                public string CXDateTime { get; set; }
            
            }
         
        /// <summary>
        ///  文件签名定义
        /// </summary>
        /// 
        public enum FileExtension
        {
            JPG = 255216,
            GIF = 7173,
            BMP = 6677,
            PNG = 13780,
            RAR = 8297
                ,jpg= 255216,
                exe = 7790,
                xml = 6063,
                html= 6033,
                aspx = 239187, 
                cs = 117115,
                js = 119105,
                txt = 210187,
                sql = 255254

    }
}
