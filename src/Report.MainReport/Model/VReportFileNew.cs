/*
 * Represents one row of the report list: FileUuid, FileName, FileExtension and AccountID are
 * filled once by Copy from an MReportFile, while ProSelected and CurrentValue raise
 * PropertyChanged so bound views update when the selection or the progress changes.
 */
using System.ComponentModel;
using Report.Model.MReportClient;

namespace Report.MainReport.Model
{
    /// <summary>
    /// 报告列表的一行：报告文件、是否勾选与生成进度
    /// </summary>
    public class VReportFileNew : INotifyPropertyChanged
    {
        #region 成员

        private bool mProSelected;
        private double mCurrentValue;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region 属性

        public string FileUuid { get; set; }
        public string FileName { get; set; }
        public string FileExtension { get; set; }
        public long AccountID { get; set; }

        /// <summary>
        /// 是否勾选
        /// </summary>
        public bool ProSelected
        {
            get { return mProSelected; }
            set { mProSelected = value; OnPropertyChanged("ProSelected"); }
        }

        /// <summary>
        /// 生成进度（0-100）
        /// </summary>
        public double CurrentValue
        {
            get { return mCurrentValue; }
            set { mCurrentValue = value; OnPropertyChanged("CurrentValue"); }
        }

        #endregion

        /// <summary>
        /// 从报告文件复制；已完成的报告进度为 100
        /// </summary>
        public void Copy(MReportFile aFile)
        {
            FileUuid = aFile.FileUuid;
            FileName = aFile.FileName;
            FileExtension = aFile.FileExtension;
            AccountID = aFile.AccountID;
            // FileStatus 3 maps to full progress 100 and every other status to 0; going through
            // the setter also raises the CurrentValue change notification.
            CurrentValue = aFile.FileStatus == 3 ? 100 : 0;
        }

        private void OnPropertyChanged(string aName)
        {
            // The event is read into a local first, so a handler removed on another thread between
            // the check and the call cannot lead to a null invocation.
            PropertyChangedEventHandler lHandler = PropertyChanged;
            if (lHandler != null)
            {
                lHandler(this, new PropertyChangedEventArgs(aName));
            }
        }
    }
}
