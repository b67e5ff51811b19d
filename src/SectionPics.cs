/*
 * Plain data classes for the site's sections, paired as a row type and an answer type that wraps a
 * list of those rows with ResultCode, Message and CXDateTime. The tests read these fields back by
 * exact name, so case counts: CompanynewsPic has Title where the other rows have title. In the
 * tests, ResultCode 0 means the call worked and -1 means it failed or found no rows.
 */
using System;
using System.Collections.Generic;

namespace SeldeTix
{
    /// <summary>
    /// 网站各栏目的数据行和应答包装类：成员名即JSON字段名，不可改动
    /// </summary>
    [Serializable]
    public class BannerPic
    {//横幅定义类
        public string ID { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public string thumb { get; set; }
    }

    public class Root
    {//横幅应答类
        /// <summary>
        /// The name ends in "Data", which is all the test helper needs to find the row list, so
        /// every answer's list keeps that suffix.
        /// </summary>
        public List<BannerPic> BannerdData { get; set; }
        public int ResultCode { get; set; }
        public string Message { get; set; }
        public string CXDateTime { get; set; }
    }

    [Serializable]
    public class CompanynewsPic
    {//公司新闻定义类
        public string ID { get; set; }
        public string Title { get; set; }
        public string data { get; set; }
        public string description { get; set; }
        public string thumb { get; set; }
    }

    public class Comp
    {//公司新闻应答类
        /// <summary>
        /// Companynews rows carry no BL10 member, although the insert form posts one; the tests
        /// check BL10 only on detail rows.
        /// </summary>
        public List<CompanynewsPic> CompanynewsData { get; set; }
        public int ResultCode { get; set; }
        public string Message { get; set; }
        public string CXDateTime { get; set; }
    }

    [Serializable]
    public class CompanyQualificationPic
    {//荣誉资质定义类
        public string ID { get; set; }
        public string title { get; set; }
        public string img_src { get; set; }
    }

    public class ComQ
    {//荣誉资质应答类
        /// <summary>
        /// Rows listed here are written through the qualification endpoint using the Companynews
        /// insert, update and delete type values, as the tests show.
        /// </summary>
        public List<CompanyQualificationPic> CompanyQualificationData { get; set; }
        public int ResultCode { get; set; }
        public string Message { get; set; }
        public string CXDateTime { get; set; }
    }

    [Serializable]
    public class CooperationPic
    {//合作伙伴定义类
        public string ID { get; set; }
        public string title { get; set; }
        public string data { get; set; }
        public string thumb { get; set; }
    }

    public class Coop
    {//合作伙伴应答类
        public List<CooperationPic> CooperationData { get; set; }
        public int ResultCode { get; set; }
        public string Message { get; set; }
        public string CXDateTime { get; set; }
    }

    [Serializable]
    public class MediaPic
    {//媒体定义类
        public string ID { get; set; }
        public string title { get; set; }
        public string VideoPath { get; set; }
    }

    public class Med
    {//媒体应答类
        public List<MediaPic> MediaData { get; set; }
        public int ResultCode { get; set; }
        public string Message { get; set; }
        public string CXDateTime { get; set; }
    }

    [Serializable]
    public class ProductapplicationPic
    {//产品应用定义类
        public string ID { get; set; }
        public string title { get; set; }
        public string data { get; set; }
        public string thumb { get; set; }
    }

    public class Prod
    {//产品应用应答类
        public List<ProductapplicationPic> ProductapplicationData { get; set; }
        public int ResultCode { get; set; }
        public string Message { get; set; }
        public string CXDateTime { get; set; }
    }

    [Serializable]
    public class ContentPic
    {//介绍信息定义类
        public string ID { get; set; }
        public string title { get; set; }
        public string data { get; set; }
        public string BL10 { get; set; }
    }

    public class Cont
    {//介绍信息应答类
        /// <summary>
        /// The tests address content rows by ID and expect the first one added to a fresh data file
        /// to be ID 1.
        /// </summary>
        public List<ContentPic> ContentData { get; set; }
        public int ResultCode { get; set; }
        public string Message { get; set; }
        public string CXDateTime { get; set; }
    }
}
