/*
 * Search box styles; Default is zero, so an unset value takes it.
 */
namespace Report.MainReport.CustomControls.JwSearchTextBox
{
    public enum ESearchStyle
    {
        Default,
        NoBorder
    }
}
