/*
 * Names the JW_ShortGuides table and its columns as string constants, so SQL text and parameters
 * can refer to them without literals. Changing a value changes which database column the code
 * addresses, so each value must stay equal to the column name. The existing comment states how
 * constant names map to column names.
 */
namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 表 JW_ShortGuides 的表名
    /// </summary>
    public static class JW_ShortGuides
    {
        /// <summary>
        /// Table name used when building SQL text for this table.
        /// </summary>
        public const string TableName = "JW_ShortGuides";
    }

    /// <summary>
    /// 表 JW_ShortGuides 的字段名，字段名为常量名去掉 Field_ 前缀
    /// </summary>
    public static class ShortGuidesCode
    {
        /// <summary>
        /// The column list follows the table's field set; adding a column means adding a constant
        /// here with the same spelling as the database field.
        /// </summary>
        public const string Field_ShortGuidesId = "ShortGuidesId";
        public const string Field_ShortGuidesName = "ShortGuidesName";
        public const string Field_ShortGuidesTitle = "ShortGuidesTitle";
        public const string Field_ShortGuidesShortTitle = "ShortGuidesShortTitle";
        /// <summary>
        /// ShortGuidesShortTitle and ShortGuidesSortTitle are distinct columns whose names differ
        /// by one letter.
        /// </summary>
        public const string Field_ShortGuidesSortTitle = "ShortGuidesSortTitle";
        public const string Field_ShortGuidesDescription = "ShortGuidesDescription";
        public const string Field_ReservedField = "ReservedField";
        public const string Field_ShortGuidesDataBase = "ShortGuidesDataBase";
        public const string Field_IsHide = "IsHide";
        public const string Field_ShortGuidesTableName = "ShortGuidesTableName";
        public const string Field_SituationAnalysisWay = "SituationAnalysisWay";
        public const string Field_TimeAnalysisWay = "TimeAnalysisWay";
        public const string Field_SpaceAnalysisWay = "SpaceAnalysisWay";
        public const string Field_ContrastAnalysisWay = "ContrastAnalysisWay";
        public const string Field_LogicAnalysisWay = "LogicAnalysisWay";
        public const string Field_ShortGuidesAuthor = "ShortGuidesAuthor";
        public const string Field_WorkMode = "WorkMode";
        public const string Field_ShowName = "ShowName";
        public const string Field_SystemID = "SystemID";
        public const string Field_SourceID = "SourceID";
        public const string Field_SourceName = "SourceName";
        public const string Field_CreateDate = "CreateDate";
        /// <summary>
        /// Check state and its date, then publish state and its date, are stored as separate
        /// columns.
        /// </summary>
        public const string Field_InQualityChkState = "InQualityChkState";
        public const string Field_InQualityChkDate = "InQualityChkDate";
        public const string Field_PublishState = "PublishState";
        public const string Field_PublishDate = "PublishDate";
        public const string Field_BackColor = "BackColor";
        public const string Field_ForeColor = "ForeColor";
        public const string Field_IsStandard = "IsStandard";
        public const string Field_Summary = "Summary";
        public const string Field_ObjCheckLog = "ObjCheckLog";
        public const string Field_Delmk = "Delmk";
        public const string Field_RefreshTs = "RefreshTs";
    }
}
