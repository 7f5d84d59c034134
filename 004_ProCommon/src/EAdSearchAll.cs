/*
 * Lists every searchable field as one enum. Each member carries an
 * AttachSearchColumnDataAttributes with four parts: a group key such as JW_Plan or JW_Keyword, a
 * SearchColumnValueType of Bool, String, Decimal or DateTime, a column key, and a Chinese display
 * label. Members are laid out group by group with explicit values running from 0 to 271 without
 * gaps, so one number identifies a group, a value type and a column together. The same column key,
 * such as Pause, Tag, PName or GName, recurs under several groups, so only the group key and
 * column key together identify a field.
 */
using System;

namespace Pro.Common
{
    public enum EAdSearchAll
    {
        /// <summary>
        /// 暂停状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Plan", SearchColumnValueType.Bool, "Pause", "计划启用/暂停")]
        PPause = 0,
        /// <summary>
        /// 计划编辑状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Plan", SearchColumnValueType.Bool, "Tag", "计划编辑状态")]
        PTag = 1,
        /// <summary>
        /// 计划名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Plan", SearchColumnValueType.String, "Name", "计划名称")]
        PName = 2,
        /// <summary>
        /// 计划预算
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Plan", SearchColumnValueType.Decimal, "Budget", "计划预算")]
        PBudget = 3,
        /// <summary>
        /// 计划审核状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Plan", SearchColumnValueType.Bool, "OnlineStatus", "计划审核状态")]
        POnlineStatus = 4,
        /// <summary>
        /// 计划开始时间
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Plan", SearchColumnValueType.DateTime, "StartDate", "计划开始时间")]
        PStartDate = 5,
        /// <summary>
        /// 计划结束时间
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Plan", SearchColumnValueType.DateTime, "EndDate", "计划结束时间")]
        PEndDate = 6,
        /// <summary>
        /// 组暂停状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Group", SearchColumnValueType.Bool, "Pause", "组启用/暂停")]
        GPause = 7,
        /// <summary>
        /// 组编辑状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Group", SearchColumnValueType.Bool, "Tag", "组编辑状态")]
        GTag = 8,
        /// <summary>
        /// 组名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Group", SearchColumnValueType.String, "Name", "组名称")]
        GName = 9,
        /// <summary>
        /// 组出价
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Group", SearchColumnValueType.Decimal, "Price", "组出价")]
        GPrice = 10,
        /// <summary>
        /// 组审核状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Group", SearchColumnValueType.Bool, "OnlineStatus", "组审核状态")]
        GOnlineStatus = 11,
        /// <summary>
        /// 关键词暂停状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.Bool, "Pause", "关键词启用/暂停")]
        KPause = 12,
        /// <summary>
        /// 关键词编辑状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.Bool, "Tag", "关键词编辑状态")]
        KTag = 13,
        /// <summary>
        /// 关键词名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.String, "Word", "关键词名称")]
        KKeyword = 14,
        /// <summary>
        /// 关键词审核状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.Bool, "OnlineStatus", "关键词审核状态")]
        KOnlineStatus = 15,
        /// <summary>
        /// 关键词移动审核状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.Bool, "MobileOnlineStatus", "关键词移动审核状态")]
        KMobileOnlineStatus = 16,
        /// <summary>
        /// 关键词出价
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.Decimal, "Price", "关键词出价")]
        KPrice = 17,
        /// <summary>
        /// 关键词访问URL
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.String, "VisitUrl", "关键词访问URL")]
        KUrl = 18,
        /// <summary>
        /// 关键词移动访问URL
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.String, "MobileVisitUrl", "关键词移动访问URL")]
        KMobileUrl = 19,
        /// <summary>
        /// 关键词匹配方式
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.Bool, "MatchType", "关键词匹配方式")]
        KMathType = 20,
        /// <summary>
        /// 推广计划名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.String, "PName", "推广计划名称")]
        KPName = 21,
        /// <summary>
        /// 推广组名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Keyword", SearchColumnValueType.String, "GName", "推广组名称")]
        KGName = 22,
        /// <summary>
        /// 创意暂停状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.Bool, "Pause", "创意启用/暂停")]
        IPause = 23,
        /// <summary>
        /// 创意编辑状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.Bool, "Tag", "创意编辑状态")]
        ITag = 24,
        /// <summary>
        /// 推广计划名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "PName", "推广计划名称")]
        IPName = 25,
        /// <summary>
        /// 推广组名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "GName", "推广组名称")]
        IGName = 26,
        /// <summary>
        /// 创意标题
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "Title", "创意标题")]
        ITitle = 27,
        /// <summary>
        /// 创意描述1
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "Desc1", "创意描述1")]
        IDescription1 = 28,
        /// <summary>
        /// 创意描述2
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "Desc2", "创意描述2")]
        IDescription2 = 29,
        /// <summary>
        /// 创意访问URL
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "VisitUrl", "创意访问URL")]
        IVisitUrl = 30,
        /// <summary>
        /// 创意移动访问URL
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "MobileVisitUrl", "创意移动访问URL")]
        IMobileVisitUrl = 31,
        /// <summary>
        /// 创意显示URL
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "ShowUrl", "创意显示URL")]
        IShowUrl = 32,
        /// <summary>
        /// 创意移动显示URL
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.String, "MobileShowUrl", "创意移动显示URL")]
        IMobileShowUrl = 33,
        /// <summary>
        /// 创意审核状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.Bool, "OnlineStatus", "创意审核状态")]
        IOnlineStatus = 34,
        /// <summary>
        /// 创意移动审核状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Idea", SearchColumnValueType.Bool, "MobileOnlineStatus", "创意移动审核状态")]
        IMobileOnlineStatus = 35,
        /// <summary>
        /// 子链投放设备
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.Bool, "DeviceType", "子链投放设备")]
        SDeviceType = 36,
        /// <summary>
        /// 子链暂停状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.Bool, "Pause", "子链启用/暂停")]
        SPause = 37,
        /// <summary>
        /// 推广计划名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.String, "PName", "推广计划名称")]
        SPName = 38,
        /// <summary>
        /// 推广组名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.String, "GName", "推广组名称")]
        SGName = 39,
        /// <summary>
        /// 子链编辑状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.Bool, "Tag", "子链编辑状态")]
        STag = 40,
        /// <summary>
        /// 子链文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.String, "Desc", "子链文字")]
        SDescription = 41,
        /// <summary>
        /// 子链审核状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.Bool, "OnlineStatus", "子链审核状态")]
        SOnlineStatus = 42,
        /// <summary>
        /// 子链链接
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Sublink", SearchColumnValueType.String, "DescUrl", "子链链接")]
        SDescriptionUrl = 43,
        /// <summary>
        /// 电话暂停状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Phone", SearchColumnValueType.Bool, "Pause", "电话启用/暂停")]
        MPPause = 44,
        /// <summary>
        /// 电话编辑状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Phone", SearchColumnValueType.Bool, "Tag", "电话编辑状态")]
        MPTag = 45,
        /// <summary>
        /// 推广计划名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Phone", SearchColumnValueType.String, "PName", "推广计划名称")]
        MPPName = 46,
        /// <summary>
        /// 推广组名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Phone", SearchColumnValueType.String, "GName", "推广组名称")]
        MPGName = 47,
        /// <summary>
        /// 电话号码
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Phone", SearchColumnValueType.String, "Num", "电话号码")]
        MPPhoneNum = 48,
        /// <summary>
        /// 电话审核状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Phone", SearchColumnValueType.Bool, "OnlineStatus", "电话审核状态")]
        MPOnlineStatus = 49,
        /// <summary>
        /// 图片投放设备
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Image", SearchColumnValueType.Bool, "DeviceType", "图片投放设备")]
        SIDeviceType = 50,
        /// <summary>
        /// 图片暂停状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Image", SearchColumnValueType.Bool, "Pause", "图片启用/暂停")]
        SIPause = 51,
        /// <summary>
        /// 推广计划名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Image", SearchColumnValueType.String, "PName", "推广计划名称")]
        SIPName = 52,
        /// <summary>
        /// 推广组名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Image", SearchColumnValueType.String, "GName", "推广组名称")]
        SIGName = 53,
        /// <summary>
        /// 图片编辑状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Image", SearchColumnValueType.Bool, "Tag", "图片编辑状态")]
        SITag = 54,
        /// <summary>
        /// 图片审核状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Image", SearchColumnValueType.Bool, "OnlineStatus", "图片审核状态")]
        SIOnlineStatus = 55,
        /// <summary>
        /// 图片链接
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Image", SearchColumnValueType.String, "Link", "图片链接")]
        SILink = 56,
        /// <summary>
        /// 橱窗暂停状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.Bool, "Pause", "凤舞橱窗启用/暂停")]
        WPause = 57,
        /// <summary>
        /// 橱窗审核状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.Bool, "OnlineStatus", "凤舞橱窗状态")]
        WOnlineStatus = 58,
        /// <summary>
        ///推广组名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "GName", "推广组名称")]
        WGName = 59,
        /// <summary>
        /// 推广计划名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "PName", "推广计划名称")]
        WPName = 60,
        /// <summary>
        /// 商品1名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Title1", "商品1名称")]
        WTitle1 = 61,
        /// <summary>
        /// 商品1描述
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Description1", "商品1描述")]
        WDescription1 = 62,
        /// <summary>
        /// 商品1网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Url1", "商品1网址")]
        WUrl1 = 63,
        /// <summary>
        /// 商品2名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Title2", "商品2名称")]
        WTitle2 = 64,
        /// <summary>
        /// 商品2描述
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Description2", "商品2描述")]
        WDescription2 = 65,
        /// <summary>
        /// 商品2网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Url2", "商品2网址")]
        WUrl2 = 66,
        /// <summary>
        ///商品3名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Title3", "商品3名称")]
        WTitle3 = 67,
        /// <summary>
        /// 商品3描述
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Description3", "商品3描述")]
        WDescription3 = 68,
        /// <summary>
        /// 商品3网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Url3", "商品3网址")]
        WUrl3 = 69,
        /// <summary>
        /// 商品4名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Title4", "商品4名称")]
        WTitle4 = 70,
        /// <summary>
        /// 商品4描述
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Description4", "商品4描述")]
        WDescription4 = 71,
        /// <summary>
        /// 商品4网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Windows", SearchColumnValueType.String, "Url4", "商品4网址")]
        WUrl4 = 72,
        /// <summary>
        /// 凤舞导航暂停状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.Bool, "Pause", "凤舞导航启用/暂停")]
        FGPause = 73,
        /// <summary>
        /// 凤舞导航审核状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.Bool, "OnlineStatus", "凤舞导航状态")]
        FGOnlineStatus = 74,
        /// <summary>
        /// 推广组名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "GName", "推广组名称")]
        FGGName = 75,
        /// <summary>
        /// 推广计划名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "PName", "推广计划名称")]
        FGPName = 76,
        /// <summary>
        /// 导航A标签名
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Title1", "导航A标签名")]
        FGTitle1 = 77,
        /// <summary>
        /// 导航A子链文字1
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text11", "导航A子链1文字")]
        FGText11 = 78,
        /// <summary>
        /// 导航A子链1网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url11", "导航A子链1网址")]
        FGUrl11 = 79,
        /// <summary>
        /// 导航A子链文字2
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text12", "导航A子链2文字")]
        FGText12 = 80,
        /// <summary>
        /// 导航A子链2网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url12", "导航A子链2网址")]
        FGUrl12 = 81,
        /// <summary>
        /// 导航A子链文字3
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text13", "导航A子链3文字")]
        FGText13 = 82,
        /// <summary>
        /// 导航A子链3网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url13", "导航A子链3网址")]
        FGUrl13 = 83,
        /// <summary>
        /// 导航A子链文字4
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text14", "导航A子链4文字")]
        FGText14 = 84,
        /// <summary>
        /// 导航A子链4网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url14", "导航A子链4网址")]
        FGUrl14 = 85,
        /// <summary>
        /// 导航A子链文字5
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text15", "导航A子链5文字")]
        FGText15 = 86,
        /// <summary>
        /// 导航A子链5网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url15", "导航A子链5网址")]
        FGUrl15 = 87,
        /// <summary>
        /// 导航A子链文字6
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text16", "导航A子链6文字")]
        FGText16 = 88,
        /// <summary>
        ///导航A子链6网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url16", "导航A子链6网址")]
        FGUrl16 = 89,
        /// <summary>
        /// 导航A子链文字7
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text17", "导航A子链7文字")]
        FGText17 = 90,
        /// <summary>
        /// 导航A子链7网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url17", "导航A子链7网址")]
        FGUrl17 = 91,
        /// <summary>
        /// 导航A子链文字8
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text18", "导航A子链8文字")]
        FGText18 = 92,
        /// <summary>
        /// 导航A子链8网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url18", "导航A子链8网址")]
        FGUrl18 = 93,
        /// <summary>
        /// 导航A子链文字9
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text19", "导航A子链9文字")]
        FGText19 = 94,
        /// <summary>
        /// 导航A子链9网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url19", "导航A子链9网址")]
        FGUrl19 = 95,
        /// <summary>
        /// 导航A子链文字10
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text110", "导航A子链10文字")]
        FGText110 = 96,
        /// <summary>
        /// 导航A子链10网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url110", "导航A子链10网址")]
        FGUrl110 = 97,
        /// <summary>
        /// 导航B标签名
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Title2", "导航B标签名")]
        FGTitle2 = 98,
        /// <summary>
        /// 导航B子链文字1
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text21", "导航B子链1文字")]
        FGText21 = 99,
        /// <summary>
        /// 导航B子链1网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url21", "导航B子链1网址")]
        FGUrl21 = 100,
        /// <summary>
        /// 导航B子链文字2
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text22", "导航B子链2文字")]
        FGText22 = 101,
        /// <summary>
        /// 导航B子链2网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url22", "导航B子链2网址")]
        FGUrl22 = 102,
        /// <summary>
        /// 导航B子链文字3
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text23", "导航B子链3文字")]
        FGText23 = 103,
        /// <summary>
        /// 导航B子链3网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url23", "导航B子链3网址")]
        FGUrl23 = 104,
        /// <summary>
        /// 导航B子链文字4
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text24", "导航B子链4文字")]
        FGText24 = 105,
        /// <summary>
        /// 导航B子链4网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url24", "导航B子链4网址")]
        FGUrl24 = 106,
        /// <summary>
        /// 导航B子链文字5
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text25", "导航B子链5文字")]
        FGText25 = 107,
        /// <summary>
        /// 导航B子链5网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url25", "导航B子链5网址")]
        FGUrl25 = 108,
        /// <summary>
        /// 导航B子链文字6
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text26", "导航B子链6文字")]
        FGText26 = 109,
        /// <summary>
        /// 导航B子链6网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url26", "导航B子链6网址")]
        FGUrl26 = 110,
        /// <summary>
        /// 导航B子链文字7
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text27", "导航B子链7文字")]
        FGText27 = 111,
        /// <summary>
        /// 导航B子链7网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url27", "导航B子链7网址")]
        FGUrl27 = 112,
        /// <summary>
        /// 导航B子链文字8
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text28", "导航B子链8文字")]
        FGText28 = 113,
        /// <summary>
        /// 导航B子链8网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url28", "导航B子链8网址")]
        FGUrl28 = 114,
        /// <summary>
        /// 导航B子链文字9
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text29", "导航B子链9文字")]
        FGText29 = 115,
        /// <summary>
        /// 导航B子链9网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url29", "导航B子链9网址")]
        FGUrl29 = 116,
        /// <summary>
        /// 导航B子链文字10
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text210", "导航B子链10文字")]
        FGText210 = 117,
        /// <summary>
        /// 导航B子链10网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url210", "导航B子链10网址")]
        FGUrl210 = 118,
        /// <summary>
        /// 导航C标签名
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Title3", "导航C标签名")]
        FGTitle3 = 119,
        /// <summary>
        ///导航C子链文字1
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text31", "导航C子链1文字")]
        FGText31 = 120,
        /// <summary>
        /// 导航C子链1网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url31", "导航C子链1网址")]
        FGUrl31 = 121,
        /// <summary>
        /// 导航C子链文字2
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text32", "导航C子链2文字")]
        FGText32 = 122,
        /// <summary>
        /// 导航C子链2网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url32", "导航C子链2网址")]
        FGUrl32 = 123,
        /// <summary>
        /// 导航C子链文字3
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text33", "导航C子链3文字")]
        FGText33 = 124,
        /// <summary>
        /// 导航C子链3网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url33", "导航C子链3网址")]
        FGUrl33 = 125,
        /// <summary>
        /// 导航C子链文字4
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text34", "导航C子链4文字")]
        FGText34 = 126,
        /// <summary>
        /// 导航C子链4网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url34", "导航C子链4网址")]
        FGUrl34 = 127,
        /// <summary>
        /// 导航C子链文字5
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text35", "导航C子链5文字")]
        FGText35 = 128,
        /// <summary>
        /// 导航C子链5网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url35", "导航C子链5网址")]
        FGUrl35 = 129,
        /// <summary>
        /// 导航C子链文字6
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text36", "导航C子链6文字")]
        FGText36 = 130,
        /// <summary>
        /// 导航C子链6网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url36", "导航C子链6网址")]
        FGUrl36 = 131,
        /// <summary>
        /// 导航C子链文字7
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text37", "导航C子链7文字")]
        FGText37 = 132,
        /// <summary>
        /// 导航C子链7网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url37", "导航C子链7网址")]
        FGUrl37 = 133,
        /// <summary>
        /// 导航C子链文字8
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text38", "导航C子链8文字")]
        FGText38 = 134,
        /// <summary>
        /// 导航C子链8网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url38", "导航C子链8网址")]
        FGUrl38 = 135,
        /// <summary>
        /// 导航C子链文字9
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text39", "导航C子链9文字")]
        FGText39 = 136,
        /// <summary>
        ///导航C子链9网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url39", "导航C子链9网址")]
        FGUrl39 = 137,
        /// <summary>
        /// 导航C子链文字10
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Text310", "导航C子链10文字")]
        FGText310 = 138,
        /// <summary>
        /// 导航C子链10网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Guides", SearchColumnValueType.String, "Url310", "导航C子链10网址")]
        FGUrl310 = 139,
        /// <summary>
        /// 凤舞长链接暂停状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.Bool, "Pause", "凤舞长链接启用/暂停")]
        FLPause = 140,
        /// <summary>
        /// 凤舞长链接审核状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.Bool, "OnlineStatus", "凤舞长链接状态")]
        FLOnlineStatus = 141,
        /// <summary>
        /// 推广组名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "GName", "推广组名称")]
        FLGName = 142,
        /// <summary>
        /// 推广计划名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "PName", "推广计划名称")]
        FLPName = 143,
        /// <summary>
        /// 链接1标签
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Dece1", "链接1标签")]
        FLDece1 = 144,
        /// <summary>
        /// 链接1文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Text1", "链接1文字")]
        FLText1 = 145,
        /// <summary>
        /// 链接1网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Url1", "链接1网址")]
        FLUrl1 = 146,
        /// <summary>
        /// 链接2标签
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Dece2", "链接2标签")]
        FLDece2 = 147,
        /// <summary>
        /// 链接2文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Text2", "链接2文字")]
        FLText2 = 148,
        /// <summary>
        /// 链接2网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Url2", "链接2网址")]
        FLUrl2 = 149,
        /// <summary>
        /// 链接3标签
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Dece3", "链接3标签")]
        FLDece3 = 150,
        /// <summary>
        /// 链接3文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Text3", "链接3文字")]
        FLText3 = 151,
        /// <summary>
        /// 链接3网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Url3", "链接3网址")]
        FLUrl3 = 152,
        /// <summary>
        /// 链接4标签
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Dece4", "链接4标签")]
        FLDece4 = 153,
        /// <summary>
        /// 链接4文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Text4", "链接4文字")]
        FLText4 = 154,
        /// <summary>
        /// 链接4网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Url4", "链接4网址")]
        FLUrl4 = 155,
        /// <summary>
        /// 链接5标签
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Dece5", "链接5标签")]
        FLDece5 = 156,
        /// <summary>
        /// 链接5文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Text5", "链接5文字")]
        FLText5 = 157,
        /// <summary>
        /// 链接5网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Url5", "链接5网址")]
        FLUrl5 = 158,
        /// <summary>
        /// 链接6标签
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Dece6", "链接6标签")]
        FLDece6 = 159,
        /// <summary>
        ///链接6文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Text6", "链接6文字")]
        FLText6 = 160,
        /// <summary>
        /// 链接6网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Url6", "链接6网址")]
        FLUrl6 = 161,
        /// <summary>
        /// 链接7标签
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Dece7", "链接7标签")]
        FLDece7 = 162,
        /// <summary>
        /// 链接7文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Text7", "链接7文字")]
        FLText7 = 163,
        /// <summary>
        /// 链接7网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Url7", "链接7网址")]
        FLUrl7 = 164,
        /// <summary>
        /// 链接8标签
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Dece8", "链接8标签")]
        FLDece8 = 165,
        /// <summary>
        /// 链接8文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Text8", "链接8文字")]
        FLText8 = 166,
        /// <summary>
        /// 链接8网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Url8", "链接8网址")]
        FLUrl8 = 167,
        /// <summary>
        /// 链接9标签
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Dece9", "链接9标签")]
        FLDece9 = 168,
        /// <summary>
        /// 链接9文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Text9", "链接9文字")]
        FLText9 = 169,
        /// <summary>
        /// 链接9网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Url9", "链接9网址")]
        FLUrl9 = 170,
        /// <summary>
        /// 链接10标签
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Dece10", "链接10标签")]
        FLDece10 = 171,
        /// <summary>
        /// 链接10文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Text10", "链接10文字")]
        FLText10 = 172,
        /// <summary>
        /// 链接10网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Links", SearchColumnValueType.String, "Url10", "链接10网址")]
        FLUrl10 = 173,
        /// <summary>
        /// 凤舞列表暂停状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.Bool, "Pause", "凤舞列表启用/暂停")]
        FLtPause = 174,
        /// <summary>
        /// 凤舞列表审核状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.Bool, "OnlineStatus", "凤舞列表状态")]
        FLtOnlineStatus = 175,
        /// <summary>
        /// 推广组名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "GName", "推广组名称")]
        FLtGName = 176,
        /// <summary>
        /// 推广计划名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "PName", "推广计划名称")]
        FLtPName = 177,
        /// <summary>
        /// 商品1名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Title1", "商品1名称")]
        FLtTitle1 = 178,
        /// <summary>
        /// 商品1描述
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Description1", "商品1商品描述")]
        FLtDescription1 = 179,
        /// <summary>
        /// 商品1描述
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Text1", "商品1描述")]
        FLtText1 = 180,
        /// <summary>
        /// 商品1点击标签
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "ClickTitle1", "商品1点击标签")]
        FLtClickTitle1 = 181,
        /// <summary>
        /// 商品1链接网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Url1", "商品1链接网址")]
        FLtUrl1 = 182,
        /// <summary>
        /// 商品2名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Title2", "商品2名称")]
        FLtTitle2 = 183,
        /// <summary>
        /// 商品2描述
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Description2", "商品2商品描述")]
        FLtDescription2 = 184,
        /// <summary>
        /// 商品2描述
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Text2", "商品2描述")]
        FLtText2 = 185,
        /// <summary>
        /// 商品2点击标签
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "ClickTitle2", "商品2点击标签")]
        FLtClickTitle2 = 186,
        /// <summary>
        /// 商品2链接网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Url2", "商品2链接网址")]
        FLtUrl2 = 187,
        /// <summary>
        /// 商品3名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Title3", "商品3名称")]
        FLtTitle3 = 188,
        /// <summary>
        /// 商品3描述
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Description3", "商品3商品描述")]
        FLtDescription3 = 189,
        /// <summary>
        /// 商品3描述
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Text3", "商品3描述")]
        FLtText3 = 190,
        /// <summary>
        /// 商品3点击标签
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "ClickTitle3", "商品3点击标签")]
        FLtClickTitle3 = 191,
        /// <summary>
        /// 商品3链接网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Url3", "商品3链接网址")]
        FLtUrl3 = 192,
        /// <summary>
        /// 商品4名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Title4", "商品4名称")]
        FLtTitle4 = 193,
        /// <summary>
        /// 商品4描述
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Description4", "商品4商品描述")]
        FLtDescription4 = 194,
        /// <summary>
        /// 商品4描述
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Text4", "商品4描述")]
        FLtText4 = 195,
        /// <summary>
        /// 商品4点击标签
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "ClickTitle4", "商品4点击标签")]
        FLtClickTitle4 = 196,
        /// <summary>
        /// 商品4链接网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Url4", "商品4链接网址")]
        FLtUrl4 = 197,
        /// <summary>
        /// 商品5名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Title5", "商品5名称")]
        FLtTitle5 = 198,
        /// <summary>
        /// 商品5描述
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Description5", "商品5商品描述")]
        FLtDescription5 = 199,
        /// <summary>
        /// 商品5描述
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Text5", "商品5描述")]
        FLtText5 = 200,
        /// <summary>
        /// 商品5点击标签
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "ClickTitle5", "商品5点击标签")]
        FLtClickTitle5 = 201,
        /// <summary>
        /// 商品5链接网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Url5", "商品5链接网址")]
        FLtUrl5 = 202,
        /// <summary>
        /// 商品6名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Title6", "商品6名称")]
        FLtTitle6 = 203,
        /// <summary>
        /// 商品6描述
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Description6", "商品6商品描述")]
        FLtDescription6 = 204,
        /// <summary>
        /// 商品6描述
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Text6", "商品6描述")]
        FLtText6 = 205,
        /// <summary>
        /// 商品6点击标签
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "ClickTitle6", "商品6点击标签")]
        FLtClickTitle6 = 206,
        /// <summary>
        /// 商品6链接网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_Lists", SearchColumnValueType.String, "Url6", "商品6链接网址")]
        FLtUrl6 = 207,
        /// <summary>
        /// 凤舞短子链暂停状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.Bool, "Pause", "凤舞短子链启用/暂停")]
        FPPause = 208,
        /// <summary>
        /// 凤舞短子链审核状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.Bool, "OnlineStatus", "凤舞短子链状态")]
        FPOnlineStatus = 209,
        /// <summary>
        /// 推广组名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "GName", "推广组名称")]
        FPGName = 210,
        /// <summary>
        /// 推广计划名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "PName", "推广计划名称")]
        FPPName = 211,
        /// <summary>
        /// 链接1文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Text1", "链接1文字")]
        FPText1 = 212,
        /// <summary>
        /// 链接1网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Url1", "链接1网址")]
        FPUrl1 = 213,
        /// <summary>
        /// 链接2文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Text2", "链接2文字")]
        FPText2 = 214,
        /// <summary>
        /// 链接2网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Url2", "链接2网址")]
        FPUrl2 = 215,
        /// <summary>
        /// 链接3文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Text3", "链接3文字")]
        FPText3 = 216,
        /// <summary>
        /// 链接3网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Url3", "链接3网址")]
        FPUrl3 = 217,
        /// <summary>
        /// 链接4文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Text4", "链接4文字")]
        FPText4 = 218,
        /// <summary>
        /// 链接4网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Url4", "链接4网址")]
        FPUrl4 = 219,
        /// <summary>
        /// 链接5文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Text5", "链接5文字")]
        FPText5 = 220,
        /// <summary>
        /// 链接5网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Url5", "链接5网址")]
        FPUrl5 = 221,
        /// <summary>
        /// 链接6文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Text6", "链接6文字")]
        FPText6 = 222,
        /// <summary>
        ///链接6网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Url6", "链接6网址")]
        FPUrl6 = 223,
        /// <summary>
        /// 链接7文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Text7", "链接7文字")]
        FPText7 = 224,
        /// <summary>
        /// 链接7网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Url7", "链接7网址")]
        FPUrl7 = 225,
        /// <summary>
        /// 链接8文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Text8", "链接8文字")]
        FPText8 = 226,
        /// <summary>
        /// 链接8网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Url8", "链接8网址")]
        FPUrl8 = 227,
        /// <summary>
        /// 链接9文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Text9", "链接9文字")]
        FPText9 = 228,
        /// <summary>
        /// 链接9网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Url9", "链接9网址")]
        FPUrl9 = 229,
        /// <summary>
        /// 链接10文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Text10", "链接10文字")]
        FPText10 = 230,
        /// <summary>
        /// 链接10网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_PCShortSublinks", SearchColumnValueType.String, "Url10", "链接10网址")]
        FPUrl10 = 231,
        /// <summary>
        /// 凤舞短导航暂停状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.Bool, "Pause", "凤舞短导航启用/暂停")]
        FSGPause = 232,
        /// <summary>
        /// 凤舞短导航审核状态
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.Bool, "OnlineStatus", "凤舞短导航状态")]
        FSGOnlineStatus = 233,
        /// <summary>
        /// 推广组名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "GName", "推广组名称")]
        FSGGName = 234,
        /// <summary>
        /// 推广计划名称
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "PName", "推广计划名称")]
        FSGPName = 235,
        /// <summary>
        /// 导航A标签名
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Title1", "导航A标签名")]
        FSGTitle1 = 236,
        /// <summary>
        /// 导航A子链1文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text11", "导航A子链1文字")]
        FSGText11 = 237,
        /// <summary>
        /// 导航A子链1网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url11", "导航A子链1网址")]
        FSGUrl11 = 238,
        /// <summary>
        /// 导航A子链2文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text12", "导航A子链2文字")]
        FSGText12 = 239,
        /// <summary>
        /// 导航A子链2网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url12", "导航A子链2网址")]
        FSGUrl12 = 240,
        /// <summary>
        /// 导航A子链3文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text13", "导航A子链3文字")]
        FSGText13 = 241,
        /// <summary>
        /// 导航A子链3网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url13", "导航A子链3网址")]
        FSGUrl13 = 242,
        /// <summary>
        /// 导航A子链4文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text14", "导航A子链4文字")]
        FSGText14 = 243,
        /// <summary>
        /// 导航A子链4网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url14", "导航A子链4网址")]
        FSGUrl14 = 244,
        /// <summary>
        /// 导航B标签名
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Title2", "导航B标签名")]
        FSGTitle2 = 245,
        /// <summary>
        /// 导航B子链1文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text21", "导航B子链1文字")]
        FSGText21 = 246,
        /// <summary>
        /// 导航B子链1网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url21", "导航B子链1网址")]
        FSGUrl21 = 247,
        /// <summary>
        /// 导航B子链2文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text22", "导航B子链2文字")]
        FSGText22 = 248,
        /// <summary>
        /// 导航B子链2网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url22", "导航B子链2网址")]
        FSGUrl22 = 249,
        /// <summary>
        /// 导航B子链3文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text23", "导航B子链3文字")]
        FSGText23 = 250,
        /// <summary>
        /// 导航B子链3网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url23", "导航B子链3网址")]
        FSGUrl23 = 251,
        /// <summary>
        /// 导航B子链4文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text24", "导航B子链4文字")]
        FSGText24 = 252,
        /// <summary>
        /// 导航B子链4网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url24", "导航B子链4网址")]
        FSGUrl24 = 253,
        /// <summary>
        /// 导航C标签名
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Title3", "导航C标签名")]
        FSGTitle3 = 254,
        /// <summary>
        /// 导航C子链1文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text31", "导航C子链1文字")]
        FSGText31 = 255,
        /// <summary>
        /// 导航C子链1网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url31", "导航C子链1网址")]
        FSGUrl31 = 256,
        /// <summary>
        /// 导航C子链2文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text32", "导航C子链2文字")]
        FSGText32 = 257,
        /// <summary>
        /// 导航C子链2网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url32", "导航C子链2网址")]
        FSGUrl32 = 258,
        /// <summary>
        /// 导航C子链3文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text33", "导航C子链3文字")]
        FSGText33 = 259,
        /// <summary>
        /// 导航C子链3网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url33", "导航C子链3网址")]
        FSGUrl33 = 260,
        /// <summary>
        /// 导航C子链4文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text34", "导航C子链4文字")]
        FSGText34 = 261,
        /// <summary>
        /// 导航C子链4网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url34", "导航C子链4网址")]
        FSGUrl34 = 262,
        /// <summary>
        /// 导航D标签名
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Title4", "导航D标签名")]
        FSGTitle4 = 263,
        /// <summary>
        /// 导航D子链1文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text41", "导航D子链1文字")]
        FSGText41 = 264,
        /// <summary>
        /// 导航D子链1网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url41", "导航D子链1网址")]
        FSGUrl41 = 265,
        /// <summary>
        /// 导航D子链2文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text42", "导航D子链2文字")]
        FSGText42 = 266,
        /// <summary>
        /// 导航D子链2网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url42", "导航D子链2网址")]
        FSGUrl42 = 267,
        /// <summary>
        /// 导航D子链3文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text43", "导航D子链3文字")]
        FSGText43 = 268,
        /// <summary>
        /// 导航D子链3网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url43", "导航D子链3网址")]
        FSGUrl43 = 269,
        /// <summary>
        /// 导航D子链4文字
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Text44", "导航D子链4文字")]
        FSGText44 = 270,
        /// <summary>
        /// 导航D子链4网址
        /// </summary>
        [AttachSearchColumnDataAttributes("JW_ShortGuides", SearchColumnValueType.String, "Url44", "导航D子链4网址")]
        FSGUrl44 = 271,
    }

}
