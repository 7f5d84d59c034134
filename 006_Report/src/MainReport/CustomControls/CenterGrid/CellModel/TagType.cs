/*
 * Cell tag kinds Add, Update and Delete; None is zero and thus the default.
 */
namespace Report.MainReport.CustomControls.CenterGrid.CellModel
{
    public enum TagType
    {
        None,
        Add,
        Update,
        Delete,
    }
}
