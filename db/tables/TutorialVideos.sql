-- dbo.TutorialVideos: the central platform's tutorial videos of an application's forms (GetTutorialVideosByAppByForm
-- of stubs/wsMelleTia; columns as AppCode/Generic.aspx.cs and WebServices/Generic1.asmx.cs read them). No rows.
CREATE TABLE [dbo].[TutorialVideos] (
    [tuvi_intId] INT IDENTITY(1,1) NOT NULL,
    [tuvi_intApplicationId] INT NOT NULL,
    [tuvi_intFrmId] INT NULL,
    [tuvi_strFrmName] VARCHAR(250) NULL,
    [tuvi_strTechnicalName] VARCHAR(250) NULL,
    [tuvi_strTitle] VARCHAR(250) NULL,
    [tuvi_strUrl] VARCHAR(500) NULL,
    [tuvi_bitIsNet] BIT NULL,
    [tuvi_bitState] BIT NOT NULL,
    [tuvi_dtmCreationDate] DATETIME NOT NULL,
    [tuvi_strCreationUser] VARCHAR(50) NULL,
    [tuvi_dtmModifiedDate] DATETIME NULL,
    [tuvi_strModifiedUser] VARCHAR(50) NULL,
    CONSTRAINT [PK_TutorialVideos] PRIMARY KEY ([tuvi_intId])
);
GO
