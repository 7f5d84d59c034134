/*
 * Holds two independent settable strings, Column and Title, with no validation.
 */
namespace Report.MainReport.Model.Export
{
	public class ExportColumnItem
	{
		public string Column
		{
			get;
			set;
		}

		public string Title
		{
			get;
			set;
		}
	}
}
