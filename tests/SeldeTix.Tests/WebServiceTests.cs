/*
 * End-to-end tests that drive the running service through ServiceFixture, sharing one process and
 * data file across the whole class. Each test posts forms or multipart bodies, then reads the
 * answers back and checks ResultCode, a Message prefix and the listed rows through the helpers
 * Rows, Answers and Form. Because the data file is shared, the news test deletes its news item
 * before it ends, and the concurrency test uses a NewsID no other test reads. The cases cover each
 * section's lifecycle, news details, intro content, image saving, concurrency, logging, unknown
 * types and failed calls.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace SeldeTix.Tests
{
    public class WebServiceTests : IClassFixture<ServiceFixture>
    {
        /// <summary>
        /// Base64 image payload for the upload tests; they compare its decoded bytes with the file
        /// the service writes.
        /// </summary>
        const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4z8AAAAMBAQDJ/pLvAAAAAElFTkSuQmCC";
        readonly ServiceFixture service;

        public WebServiceTests(ServiceFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// Picks the first property whose name ends in "Data", which is the row list of every
        /// answer type; First throws if there is none.
        /// </summary>
        static JsonElement Rows(JsonElement answer) =>
            answer.EnumerateObject().First(p => p.Name.EndsWith("Data")).Value;

        /// <summary>
        /// ResultCode must match exactly but Message only by prefix, so failure messages with
        /// appended error text still match.
        /// </summary>
        static void Answers(string text, int resultCode, string message)
        {
            var answer = ServiceFixture.Json(text);
            Assert.Equal(resultCode, answer.GetProperty("ResultCode").GetInt32());
            Assert.StartsWith(message, answer.GetProperty("Message").GetString());
        }

        /// <summary>
        /// Sends type and ID first, then every field as name-value; for fields title,thumb and
        /// value "one" it posts title=title-one and thumb=thumb-one.
        /// </summary>
        static (string, string)[] Form(string type, string id, string[] fields, string value) =>
            new[] { ("type", type), ("ID", id) }.Concat(fields.Select(f => (f, f + "-" + value))).ToArray();

        /// <summary>
        /// Columns: the section that names the endpoint and the list query, the prefix for the
        /// Update and Delete type values, the insert type value, and the posted fields. Type values
        /// are used as they stand: the qualification section uses the Companynews types and
        /// Cooperation uses CooperationInser.
        /// </summary>
        [Theory]
        [InlineData("Banner", "Banner", "BannerInsert", "title,description,thumb")]
        [InlineData("Companynews", "Companynews", "CompanynewsInsert", "title,description,data,thumb,BL10")]
        [InlineData("CompanyQualification", "Companynews", "CompanynewsInsert", "title,img_src")]
        [InlineData("Cooperation", "Cooperation", "CooperationInser", "thumb,data,title,BL10")]
        [InlineData("Media", "Media", "MediaInsert", "VideoPath,title")]
        [InlineData("Productapplication", "Productapplication", "ProductapplicationInsert", "title,data,thumb")]
        public async Task SectionIsAddedListedEditedAndDeleted(string section, string prefix, string insert, string fieldList)
        {
            string method = "Telvovik" + section + "InsertUpDe";
            string[] fields = fieldList.Split(',');
            // The section must be empty at first, and the list answers -1 with this message when
            // it has no rows.
            Answers(await service.Get("TelvovikAllSel?type=" + section), -1, "查询失败，数据为空！");
            Answers(await service.Post(method, Form(insert, "", fields, "one")), 0, "添加成功");
            Answers(await service.Post(method, Form(insert, "", fields, "two")), 0, "添加成功");

            var rows = Rows(ServiceFixture.Json(await service.Get("TelvovikAllSel?type=" + section)));
            Assert.Equal(2, rows.GetArrayLength());
            // The test expects rows in insertion order, so rows[1] is the "two" row; both sides
            // are lower-cased so a column named Title still matches title-two. Only columns
            // present in the answer are checked, so posted fields it leaves out, such as BL10 for
            // news, are ignored.
            foreach (var column in rows[1].EnumerateObject().Where(c => c.Name != "ID"))
                Assert.Equal(column.Name.ToLower() + "-two", column.Value.GetString().ToLower());
            string first = rows[0].GetProperty("ID").GetString(), second = rows[1].GetProperty("ID").GetString();

            // The first row is edited and the second deleted, so the final list must hold just the
            // first ID with the edited values.
            Answers(await service.Post(method, Form(prefix + "Update", first, fields, "edited")), 0, "修改成功");
            Answers(await service.Post(method, Form(prefix + "Delete", second, fields, "")), 0, "删除成功");

            var answer = ServiceFixture.Json(await service.Get("TelvovikAllSel?type=" + section));
            Assert.Equal(0, answer.GetProperty("ResultCode").GetInt32());
            var row = Assert.Single(Rows(answer).EnumerateArray());
            Assert.Equal(first, row.GetProperty("ID").GetString());
            Assert.Contains("-edited", row.ToString());
        }

        [Fact]
        public async Task NewsDetailsCarryTheirNewsItemsBL10()
        {
            // Inserts a news item whose BL10 holds markers; the detail added under it is expected
            // to come back with that BL10 as "<p>正文</p>".
            Answers(await service.Post("TelvovikCompanynewsInsertUpDe", ("type", "CompanynewsInsert"), ("ID", ""), ("title", "details-news"),
                ("description", "d"), ("data", "2026"), ("thumb", "t"), ("BL10", "~p々正文~/p々")), 0, "添加成功");
            var news = Rows(ServiceFixture.Json(await service.Get("TelvovikAllSel?type=Companynews"))).EnumerateArray()
                .First(n => n.GetProperty("Title").GetString() == "details-news").GetProperty("ID").GetString();
            (string, string)[] Details(string type, string id, string title) =>
                new[] { ("type", type), ("ID", id), ("title", title), ("data", "段落"), ("description", "d"), ("thumb", ""), ("NewsID", news) };

            // Details are linked to the news item by NewsID and listed by TelvovikNewsSel with the
            // news ID.
            Answers(await service.Post("TelvovikWebsitedetailsInsertUpDe", Details("WebsitedetailsInsert", "", "明细")), 0, "添加成功");
            var detail = Assert.Single(Rows(ServiceFixture.Json(await service.Get("TelvovikNewsSel?type=Websitedetails&ID=" + news))).EnumerateArray());
            Assert.Equal("明细", detail.GetProperty("Title").GetString());
            Assert.Equal("段落", detail.GetProperty("data").GetString());
            Assert.Equal("<p>正文</p>", detail.GetProperty("BL10").GetString());

            string id = detail.GetProperty("ID").GetString();
            Answers(await service.Post("TelvovikWebsitedetailsInsertUpDe", Details("WebsitedetailsUpdate", id, "改过")), 0, "修改成功");
            detail = Rows(ServiceFixture.Json(await service.Get("TelvovikNewsSel?type=Websitedetails&ID=" + news)))[0];
            Assert.Equal("改过", detail.GetProperty("Title").GetString());
            Answers(await service.Post("TelvovikWebsitedetailsInsertUpDe", Details("WebsitedetailsDelete", id, "")), 0, "删除成功");
            // This empty-list message uses ASCII punctuation, unlike the full-width one from
            // TelvovikAllSel, and the prefix check tells them apart.
            Answers(await service.Get("TelvovikNewsSel?type=Websitedetails&ID=" + news), -1, "查询失败,数据为空!");
            // Deletes the news item so it does not stay in the Companynews section.
            Answers(await service.Post("TelvovikCompanynewsInsertUpDe", ("type", "CompanynewsDelete"), ("ID", news), ("title", ""),
                ("description", ""), ("data", ""), ("thumb", ""), ("BL10", "")), 0, "删除成功");
        }

        [Fact]
        public async Task IntroContentIsAddedReadEditedAndDeleted()
        {
            (string, string)[] Content(string type, string id, string title) =>
                new[] { ("type", type), ("ID", id), ("thumb", "t"), ("data", "介绍"), ("title", title) };

            Answers(await service.Post("TelvovikContentInsertUpDe", Content("ContentInsert", "", "关于我们")), 0, "添加成功");
            var content = Assert.Single(Rows(ServiceFixture.Json(await service.Get("TelvovikContentSel?type=Content&ID=1"))).EnumerateArray());
            Assert.Equal("关于我们", content.GetProperty("title").GetString());
            Assert.Equal("介绍", content.GetProperty("data").GetString());

            Answers(await service.Post("TelvovikContentInsertUpDe", Content("ContentUpdate", "1", "联系我们")), 0, "修改成功");
            Assert.Contains("联系我们", await service.Get("TelvovikContentSel?type=Content&ID=1"));
            Answers(await service.Post("TelvovikContentInsertUpDe", Content("ContentDelete", "1", "")), 0, "删除成功");
            Answers(await service.Get("TelvovikContentSel?type=Content&ID=1"), -1, "查询失败，数据为空！");
        }

        [Fact]
        public async Task Base64ImageIsSavedUnderItsType()
        {
            // Message holds the saved path under the site folder: /Image/, the type, 14 digits and
            // the format as the extension; only the first eight bytes are compared.
            var answer = JsonDocument.Parse(await service.Post("TelvovikWebsitedetailsImageUp", ("type", "News"), ("ImageGS", "png"), ("ImageBase64", Png))).RootElement;
            Assert.Equal(0, answer.GetProperty("ResultCode").GetInt32());
            string path = answer.GetProperty("Message").GetString();
            Assert.Matches(@"^/Image/News/\d{14}\.png$", path);
            Assert.Equal(Convert.FromBase64String(Png).Take(8), File.ReadAllBytes(service.Site + path).Take(8));
        }

        [Fact]
        public async Task UploadedImageIsSavedUnderCompanyNews()
        {
            var form = new MultipartFormDataContent();
            form.Add(new ByteArrayContent(Convert.FromBase64String(Png)), "file", "upload.png");
            var answer = ServiceFixture.Json(await service.Post("Upload", form));
            Assert.Equal(0, answer.GetProperty("ResultCode").GetInt32());
            string path = answer.GetProperty("Message").GetString();
            // A multipart upload is saved under CompanyNews as 14 digits followed by the sent file
            // name, byte for byte; text content is refused with -1.
            Assert.Matches(@"^/Image/CompanyNews/\d{14}upload\.png$", path);
            Assert.Equal(Convert.FromBase64String(Png), File.ReadAllBytes(service.Site + path));

            form = new MultipartFormDataContent();
            form.Add(new ByteArrayContent(Encoding.UTF8.GetBytes("上传的内容")), "file", "upload.txt");
            Answers(await service.Post("Upload", form), -1, "图片上传错误");
        }

        [Fact]
        public async Task ConcurrentCallsAllSucceed()
        {
            // Twenty inserts run at once; because they share NewsID 4242, the listed count is
            // exactly 20 only if no insert was lost.
            var inserts = Enumerable.Range(0, 20).Select(i => service.Post("TelvovikWebsitedetailsInsertUpDe", ("type", "WebsitedetailsInsert"),
                ("ID", ""), ("title", "并发" + i), ("data", ""), ("description", ""), ("thumb", ""), ("NewsID", "4242")));
            foreach (string text in await Task.WhenAll(inserts))
                Answers(text, 0, "添加成功");
            Assert.Equal(20, Rows(ServiceFixture.Json(await service.Get("TelvovikNewsSel?type=Websitedetails&ID=4242"))).GetArrayLength());
        }

        [Fact]
        public async Task EveryCallIsLogged()
        {
            await service.Get("TelvovikAllSel?type=Media");
            // The log file is named by the local date and lives under Website_Log in the site
            // folder.
            string log = Path.Combine(service.Site, "Website_Log", DateTime.Now.ToString("yyyy-MM-dd") + ".txt");
            Assert.Contains("MediaSel查询-->进入查询", File.ReadAllText(log));
        }

        [Fact]
        public async Task UnknownTypesAnswerTheirOwnMessage()
        {
            // Unknown types answer bare text rather than JSON, so the whole answer is compared.
            Assert.Equal("接口传入无效！", await service.Get("TelvovikAllSel?type=Nothing"));
            Assert.Equal("接口参数调用错误!", await service.Get("TelvovikNewsSel?type=Nothing&ID=1"));
            // MediaInser is refused here, while Cooperation accepts CooperationInser and refuses
            // CooperationInsert, so each endpoint keeps its own exact type values.
            Assert.Equal("接口参数调用错误!", await service.Post("TelvovikMediaInsertUpDe", ("type", "MediaInser"), ("ID", "1"), ("VideoPath", ""), ("title", "")));
            Assert.Equal("接口参数调用错误!", await service.Post("TelvovikCooperationInsertUpDe", ("type", "CooperationInsert"), ("ID", ""), ("thumb", ""), ("data", ""), ("title", ""), ("BL10", "")));
        }

        [Fact]
        public async Task FailedDatabaseCallsAnswerMinusOne()
        {
            // ID 999 names no row, so the call fails with -1; a non-numeric ID makes the database
            // conversion fail, and the message starts with 失败 followed by the error text.
            Answers(await service.Get("TelvovikContentSel?type=Content&ID=999"), -1, "查询失败，数据为空！");
            Answers(await service.Post("TelvovikCompanyQualificationInsertUpDe", ("type", "CompanynewsDelete"), ("ID", "999"), ("title", ""), ("img_src", "")), -1, "删除失败");
            Answers(await service.Post("TelvovikBannerInsertUpDe", ("type", "BannerUpdate"), ("ID", "999"), ("title", ""), ("description", ""), ("thumb", "")), -1, "修改失败");
            Answers(await service.Post("TelvovikBannerInsertUpDe", ("type", "BannerDelete"), ("ID", "abc"), ("title", ""), ("description", ""), ("thumb", "")), -1, "失败Error converting dat");
            Answers(await service.Get("TelvovikNewsSel?type=Websitedetails&ID=abc"), -1, "失败Error converting dat");
            Answers(await service.Post("TelvovikProductapplicationInsertUpDe", ("type", "ProductapplicationUpdate"), ("ID", "999"), ("title", ""), ("data", ""), ("thumb", "")), -1, "修改失败");
        }

        [Fact]
        public async Task ImagesThatCannotBeReadAnswerMinusOne()
        {
            // Three unreadable inputs: text that is not Base64, the same payload declared as gif,
            // and a multipart body with no file part.
            Answers(await service.Post("TelvovikWebsitedetailsImageUp", ("type", "News"), ("ImageGS", "png"), ("ImageBase64", "不是图片")), -1, "图片保存出错");
            Answers(await service.Post("TelvovikWebsitedetailsImageUp", ("type", "News"), ("ImageGS", "gif"), ("ImageBase64", Png)), -1, "图片保存出错");
            Answers(await service.Post("Upload", new MultipartFormDataContent { { new StringContent("x"), "field" } }), -1, "图片上传错误");
        }
    }
}
