/*
 * Holds fixed, ordered lists of string entries, one per report kind, as static fields shared by
 * the whole program. The lists overlap heavily: every list opens with the same two entries, all in
 * one order except CompareAccountRpt, which swaps them. Position within a list is the only
 * ordering the code gives, so any reader relying on index sees that order.
 */
using System.Collections.Generic;

namespace Report.MainReport.Model.Export
{
	public class ExportColumnConfig
	{
		/// <summary>
		/// Nine entries. The readonly modifier only stops the field from being reassigned; the list
		/// itself stays mutable, so a caller that adds or removes an entry changes it for every
		/// later reader.
		/// </summary>
		public static readonly List<string> AccountRpt = new List<string>
		{
			"kt@\"\\\"jzg~k",
			"kt@\"t~\"n{",
			"kt@\"?A840",
			"kt@\"?A250",
			"kt@\">?F;\"Cz~k",
			"kt@\">?A84;\"Cz~k",
			"kt@\"JjpjnlV70",
			"kt@\"K@2@:Cz~k",
			"kt@\"T`jrjzgLV?d~\""
		};

		public static readonly List<string> PlanRpt = new List<string>
		{
			"kt@\"\\\"jzg~k",
			"kt@\"t~\"n{",
			"kt@\"v~k~\"\\\"pE~\"",
			"kt@\"I@2@\"\\\"pE~\"",
			"kt@\"J1=9=\"Jow~k\"Wz",
			"kt@\"JjpjnlV70",
			"kt@\"_CqV?d~\"",
			"kt@\"T`jrjzgLV?d~\""
		};

		/// <summary>
		/// Eleven entries: all eight of PlanRpt in the same order, with three more inserted after
		/// the third.
		/// </summary>
		public static readonly List<string> GroupRpt = new List<string>
		{
			"kt@\"\\\"jzg~k",
			"kt@\"t~\"n{",
			"kt@\"v~k~\"\\\"pE~\"",
			"kt@\"u~Ad~}\"\\\"pE~\"",
			"kt@\"?A840",
			"kt@\"?A250",
			"kt@\"I@2@\"\\\"pE~\"",
			"kt@\"J1=9=\"Jow~k\"Wz",
			"kt@\"JjpjnlV70",
			"kt@\"_CqV?d~\"",
			"kt@\"T`jrjzgLV?d~\""
		};

		public static readonly List<string> InvalidateRpt = new List<string>
		{
			"kt@\"\\\"jzg~k",
			"kt@\"t~\"n{",
			"kt@\"V2J?2I\"t~\"n{",
			"kt@\"VJ7E@I\"Vyz~a",
			"kt@\"QL:P\"Jj~Vyz~a",
			"kt@\"VDhHQQL:P\"Vyz~a",
			"kt@\"Rz~p>n}\"Jj~Vyz~a",
			"kt@\"Rz~p>n}\"JowVT"
		};

		public static readonly List<string> KeywordRpt = new List<string>
		{
			"kt@\"\\\"jzg~k",
			"kt@\"t~\"n{",
			"kt@\"V2J?2I\"t~\"n{",
			"kt@\"VJ7E@I\"Vyz~a",
			"kt@\"GFH8\"Vyz~a",
			"kt@\">?F;\"Cz~k",
			"kt@\">?A84;\"Cz~k",
			"kt@\"JjpjnlV70",
			"kt@\"K@2@:Cz~k",
			"kt@\"T`jrjzgLV?d~\"",
			"kt@\"_CqV?d~\"",
			"kt@\"_CqV?d~\""
		};

		public static readonly List<string> CreativeRpt = new List<string>
		{
			"kt@\"\\\"jzg~k",
			"kt@\"t~\"n{",
			"kt@\"V2J?2I\"t~\"n{",
			"kt@\"VJ7E@I\"Vyz~a",
			"kt@\"N~~uGD~Ap\"Vyz~a",
			"kt@\">?F;\"Cz~k",
			"kt@\">?A84;\"Cz~k",
			"kt@\"JjpjnlV70",
			"kt@\"K@2@:Cz~k",
			"kt@\"_CqV?d~\""
		};

		public static readonly List<string> SublinkRpt = new List<string>
		{
			"kt@\"\\\"jzg~k",
			"kt@\"t~\"n{",
			"kt@\"V2J?2I\"t~\"n{",
			"kt@\"VJ7E@I\"Vyz~a",
			"kt@\"JWL>?V\"Jj~Vyz~a",
			"kt@\">?F;\"Cz~k",
			"kt@\">?A84;\"Cz~k",
			"kt@\"JjpjnlV70",
			"kt@\"K@2@:Cz~k",
			"kt@\"_CqV?d~\""
		};

		public static readonly List<string> QuerywordRpt = new List<string>
		{
			"kt@\"\\\"jzg~k",
			"kt@\"t~\"n{",
			"kt@\"V2J?2I\"t~\"n{",
			"kt@\"VJ7E@I\"Vyz~a",
			"kt@\"I=JOC:PQj~Vyz~a\"Vyz~a",
			"kt@\"HC<J1=9=\"Jj~Vyz~a",
			"kt@\"HC<J1=9=\"JowVT",
			"kt@\"TAVC:PQ\"Vyz~a",
			"kt@\">?F;\"Cz~k",
			"kt@\">?A84;\"Cz~k",
			"kt@\"JjpjnlV70",
			"kt@\"K@2@:Cz~k",
			"kt@\"_CqV?d~\""
		};

		public static readonly List<string> FengwuRpt = new List<string>
		{
			"kt@\"\\\"jzg~k",
			"kt@\"t~\"n{",
			"kt@\"V2J?2I\"t~\"n{",
			"kt@\"VJ7E@I\"Vyz~a",
			"kt@\"CDE Vyz~a",
			"kt@\">?F;\"Cz~k",
			"kt@\">?A84;\"Cz~k",
			"kt@\"JjpjnlV70",
			"kt@\"K@2@:Cz~k",
			"kt@\"_CqV?d~\""
		};

		/// <summary>
		/// Thirteen entries, and the only list whose first two entries are swapped relative to
		/// every other list here.
		/// </summary>
		public static readonly List<string> CompareAccountRpt = new List<string>
		{
			"kt@\"t~\"n{",
			"kt@\"\\\"jzg~k",
			"kt@\"\\\"jzg`yT~mu",
			"kt@\">?F;\"Cz~k",
			"kt@\"?A840`^\"",
			"kt@\">?A84;\"Cz~k",
			"kt@\"?A250`^\"",
			"kt@\"JjpjnlV70",
			"kt@\"JjpjnlV?d~6S7Twy",
			"kt@\"K@2@:Cz~k",
			"kt@\"K@2@:Cz~k`^\"",
			"kt@\"T`jrjzgLV?d~\"",
			"kt@\"JjpjnlV?d~\""
		};
	}
}
