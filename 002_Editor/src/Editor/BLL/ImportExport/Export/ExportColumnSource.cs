/*
 * Holds one shared column lookup per exported table, each keyed by a string and mapping to an
 * ExportColumnItem. Because the fields are static readonly, each reference can only be assigned
 * while the type initializes, but every caller then shares the same dictionary instances, whose
 * contents stay changeable.
 */
using System.Collections.Generic;
namespace Editor.BLL.ImportExport.Export;
/// <summary>
/// 此处缓存数据列源表头
/// </summary>
public partial class ExportColumnSource
{
	/// <summary>
	/// 账户导出列，账户表
	/// </summary>
	public static readonly Dictionary<string, ExportColumnItem> AccountColumn;
	/// <summary>
	/// 计划导出列，计划表
	/// </summary>
	public static readonly Dictionary<string, ExportColumnItem> PlanColumn;
	/// <summary>
	/// 单元导出列，单元表
	/// </summary>
	public static readonly Dictionary<string, ExportColumnItem> GroupColumn;
	/// <summary>
	/// 普通关键词导出列，关键词表
	/// </summary>
	public static readonly Dictionary<string, ExportColumnItem> KeywordColumn;
	/// <summary>
	/// 创意导出列，创意表
	/// </summary>
	public static readonly Dictionary<string, ExportColumnItem> IdeaColumn;
	/// <summary>
	/// 手机号码导出列，手机表
	/// </summary>
	public static readonly Dictionary<string, ExportColumnItem> PhoneColumn;
	/// <summary>
	/// 子链导出列，子链表
	/// </summary>
	public static readonly Dictionary<string, ExportColumnItem> SublinkColumn;

	/// <summary>
	/// 蹊径窗口导出列
	/// </summary>
	public static readonly Dictionary<string, ExportColumnItem> WindowsColumn;
	public static readonly Dictionary<string, ExportColumnItem> GuidesColumn;
	public static readonly Dictionary<string, ExportColumnItem> LinksColumn;
	public static readonly Dictionary<string, ExportColumnItem> ListsColumn;
	/// <summary>
	/// Short sublinks keep separate PC and mobile maps, so a column must be added to each map that
	/// should export it.
	/// </summary>
	public static readonly Dictionary<string, ExportColumnItem> PCShortSublinksColumn;
	public static readonly Dictionary<string, ExportColumnItem> MobileShortSublinksColumn;
	public static readonly Dictionary<string, ExportColumnItem> ShortGuidesColumn;
	/// <summary>
	/// Indexing any of these maps with a key it lacks throws KeyNotFoundException, so optional
	/// columns need TryGetValue or ContainsKey.
	/// </summary>
	public static readonly Dictionary<string, ExportColumnItem> ReportColumn;
}
