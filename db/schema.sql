-- 网站内容数据库：每个栏目一张表和它的存储过程（SQL Server T-SQL，以 GO 分批）

-- 横幅
CREATE TABLE BannerTable (
    ID int IDENTITY(1,1) PRIMARY KEY,
    title nvarchar(max),
    description nvarchar(max),
    thumb nvarchar(max)
)
GO
CREATE PROCEDURE BannerTable_Select
AS
    SELECT ID, title, description, thumb FROM BannerTable
GO
CREATE PROCEDURE BannerTable_Insert @title nvarchar(max), @description nvarchar(max), @thumb nvarchar(max)
AS
    INSERT INTO BannerTable (title, description, thumb) VALUES (@title, @description, @thumb)
GO
CREATE PROCEDURE BannerTable_Update @ID int, @title nvarchar(max), @description nvarchar(max), @thumb nvarchar(max)
AS
    UPDATE BannerTable SET title = @title, description = @description, thumb = @thumb WHERE ID = @ID
GO
CREATE PROCEDURE BannerTable_Delete @ID int
AS
    DELETE FROM BannerTable WHERE ID = @ID
GO

-- 公司新闻
CREATE TABLE CompanynewsTable (
    ID int IDENTITY(1,1) PRIMARY KEY,
    Title nvarchar(max),
    description nvarchar(max),
    data nvarchar(max),
    thumb nvarchar(max),
    BL10 nvarchar(max)
)
GO
CREATE PROCEDURE CompanynewsTable_Select
AS
    SELECT ID, Title, data, description, thumb FROM CompanynewsTable
GO
CREATE PROCEDURE CompanynewsTable_Insert @title nvarchar(max), @description nvarchar(max), @data nvarchar(max), @thumb nvarchar(max), @BL10 nvarchar(max)
AS
    INSERT INTO CompanynewsTable (Title, description, data, thumb, BL10) VALUES (@title, @description, @data, @thumb, @BL10)
GO
CREATE PROCEDURE CompanynewsTable_Update @ID int, @title nvarchar(max), @description nvarchar(max), @data nvarchar(max), @thumb nvarchar(max), @BL10 nvarchar(max)
AS
    UPDATE CompanynewsTable SET Title = @title, description = @description, data = @data, thumb = @thumb, BL10 = @BL10 WHERE ID = @ID
GO
CREATE PROCEDURE CompanynewsTable_Delete @ID int
AS
    DELETE FROM CompanynewsTable WHERE ID = @ID
GO

-- 荣誉资质
CREATE TABLE CompanyQualificationTable (
    ID int IDENTITY(1,1) PRIMARY KEY,
    title nvarchar(max),
    img_src nvarchar(max)
)
GO
CREATE PROCEDURE CompanyQualificationTable_Select
AS
    SELECT ID, title, img_src FROM CompanyQualificationTable
GO
CREATE PROCEDURE CompanyQualificationTable_Insert @title nvarchar(max), @img_src nvarchar(max)
AS
    INSERT INTO CompanyQualificationTable (title, img_src) VALUES (@title, @img_src)
GO
CREATE PROCEDURE CompanyQualificationTable_Update @ID int, @title nvarchar(max), @img_src nvarchar(max)
AS
    UPDATE CompanyQualificationTable SET title = @title, img_src = @img_src WHERE ID = @ID
GO
CREATE PROCEDURE CompanyQualificationTable_Delete @ID int
AS
    DELETE FROM CompanyQualificationTable WHERE ID = @ID
GO

-- 合作伙伴
CREATE TABLE CooperationTable (
    ID int IDENTITY(1,1) PRIMARY KEY,
    thumb nvarchar(max),
    data nvarchar(max),
    title nvarchar(max),
    BL10 nvarchar(max)
)
GO
CREATE PROCEDURE CooperationTable_Select
AS
    SELECT ID, title, data, thumb FROM CooperationTable
GO
CREATE PROCEDURE CooperationTable_Insert @thumb nvarchar(max), @data nvarchar(max), @title nvarchar(max), @BL10 nvarchar(max)
AS
    INSERT INTO CooperationTable (thumb, data, title, BL10) VALUES (@thumb, @data, @title, @BL10)
GO
CREATE PROCEDURE CooperationTable_Update @ID int, @thumb nvarchar(max), @data nvarchar(max), @title nvarchar(max), @BL10 nvarchar(max)
AS
    UPDATE CooperationTable SET thumb = @thumb, data = @data, title = @title, BL10 = @BL10 WHERE ID = @ID
GO
CREATE PROCEDURE CooperationTable_Delete @ID int
AS
    DELETE FROM CooperationTable WHERE ID = @ID
GO

-- 媒体
CREATE TABLE MediaTable (
    ID int IDENTITY(1,1) PRIMARY KEY,
    VideoPath nvarchar(max),
    title nvarchar(max)
)
GO
CREATE PROCEDURE MediaTable_Select
AS
    SELECT ID, title, VideoPath FROM MediaTable
GO
CREATE PROCEDURE MediaTable_Insert @VideoPath nvarchar(max), @title nvarchar(max)
AS
    INSERT INTO MediaTable (VideoPath, title) VALUES (@VideoPath, @title)
GO
CREATE PROCEDURE MediaTable_Update @ID int, @VideoPath nvarchar(max), @title nvarchar(max)
AS
    UPDATE MediaTable SET VideoPath = @VideoPath, title = @title WHERE ID = @ID
GO
CREATE PROCEDURE MediaTable_Delete @ID int
AS
    DELETE FROM MediaTable WHERE ID = @ID
GO

-- 产品应用
CREATE TABLE ProductapplicationTable (
    ID int IDENTITY(1,1) PRIMARY KEY,
    title nvarchar(max),
    data nvarchar(max),
    thumb nvarchar(max)
)
GO
CREATE PROCEDURE ProductapplicationTable_Select
AS
    SELECT ID, title, data, thumb FROM ProductapplicationTable
GO
CREATE PROCEDURE ProductapplicationTable_Insert @title nvarchar(max), @data nvarchar(max), @thumb nvarchar(max)
AS
    INSERT INTO ProductapplicationTable (title, data, thumb) VALUES (@title, @data, @thumb)
GO
CREATE PROCEDURE ProductapplicationTable_Update @ID int, @title nvarchar(max), @data nvarchar(max), @thumb nvarchar(max)
AS
    UPDATE ProductapplicationTable SET title = @title, data = @data, thumb = @thumb WHERE ID = @ID
GO
CREATE PROCEDURE ProductapplicationTable_Delete @ID int
AS
    DELETE FROM ProductapplicationTable WHERE ID = @ID
GO

-- 公司新闻明细：NewsID 为所属新闻的 ID，BL10 取自该新闻
CREATE TABLE WebsitedetailsTable (
    ID int IDENTITY(1,1) PRIMARY KEY,
    title nvarchar(max),
    data nvarchar(max),
    description nvarchar(max),
    NewsID int
)
GO
CREATE PROCEDURE WebsitedetailsTable_Select_1 @ID int
AS
    SELECT d.ID, d.title AS Title, d.data, n.BL10 FROM WebsitedetailsTable d LEFT JOIN CompanynewsTable n ON n.ID = d.NewsID WHERE d.NewsID = @ID
GO
CREATE PROCEDURE WebsitedetailsTable_Insert @title nvarchar(max), @data nvarchar(max), @description nvarchar(max), @NewsID int
AS
    INSERT INTO WebsitedetailsTable (title, data, description, NewsID) VALUES (@title, @data, @description, @NewsID)
GO
CREATE PROCEDURE WebsitedetailsTable_Update @ID int, @title nvarchar(max), @data nvarchar(max), @description nvarchar(max), @NewsID int
AS
    UPDATE WebsitedetailsTable SET title = @title, data = @data, description = @description, NewsID = @NewsID WHERE ID = @ID
GO
CREATE PROCEDURE WebsitedetailsTable_Delete @ID int
AS
    DELETE FROM WebsitedetailsTable WHERE ID = @ID
GO

-- 介绍信息
CREATE TABLE ContentTable (
    ID int IDENTITY(1,1) PRIMARY KEY,
    thumb nvarchar(max),
    data nvarchar(max),
    title nvarchar(max),
    BL10 nvarchar(max)
)
GO
CREATE PROCEDURE ContentTable_Select_1 @ID int
AS
    SELECT ID, title, data, BL10 FROM ContentTable WHERE ID = @ID
GO
CREATE PROCEDURE ContentTable_Insert @thumb nvarchar(max), @data nvarchar(max), @title nvarchar(max)
AS
    INSERT INTO ContentTable (thumb, data, title) VALUES (@thumb, @data, @title)
GO
CREATE PROCEDURE ContentTable_Update @ID int, @thumb nvarchar(max), @data nvarchar(max), @title nvarchar(max)
AS
    UPDATE ContentTable SET thumb = @thumb, data = @data, title = @title WHERE ID = @ID
GO
CREATE PROCEDURE ContentTable_Delete @ID int
AS
    DELETE FROM ContentTable WHERE ID = @ID
GO
