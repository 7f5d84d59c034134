/*
 * Edits an image's tag words in a text editor, one tag per line, and validates them before handing
 * them back. Init wires the buttons and editor events, then starts a background worker. The worker
 * loads the stored tags into the editor, keeping Sure and Border_Negative disabled until it
 * completes. Once the window is loaded, each text change rebuilds _tempList from the editor lines.
 * Sure accepts one to five tags of at most 40 bytes each, copies the list to mReturnData and
 * closes; Cancel closes without touching it.
 */
using ICSharpCode.AvalonEdit.Document;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using Pro.ExControls.Windows;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.BLL.Factory;



namespace Editor.Application.Operate.Advanced
{
    /// <summary>
    /// ImageTagEdit.xaml 的交互逻辑
    /// </summary>
    public partial class ImageTagEdit : PopupWindow
    {
        /// <summary>
        /// Fills the editor off the UI thread. Its handlers reach the controls through
        /// InvokeHelper.Invoke.
        /// </summary>
        BackgroundWorker _bw = new BackgroundWorker();
        MImage _image;
        /// <summary>
        /// Result of the dialog. Init sets it to the deserialized TagWord list, and only a
        /// successful Sure replaces it, so Cancel leaves that initial list.
        /// </summary>
        public List<string> mReturnData;
        /// <summary>
        /// The current parsed tags: set from the stored tags by the worker, then rebuilt on every
        /// edit, and checked by Sure.
        /// </summary>
        private List<string> _tempList = new List<string>();
        public ImageTagEdit(MImage aImage)
        {
            InitializeComponent();
            _image = aImage;
            Init();
        }
        private void Init()
        {
            InvokeHelper.Invoke(this, () =>
            {
                btnCancle.Click += new RoutedEventHandler(btnCancle_Click);
                btnSure.Click += new RoutedEventHandler(btnSure_Click);
                TextEditor_ImageTags.TextChanged += new EventHandler(TextEditor_ImageTags_TextChanged);
                // Fixed "/5" suffix after the live count, showing the cap of five that Sure
                // enforces.
                Record_Tags.RecordCountTextStr = "/5";
                _bw.ProgressChanged += bw_ProgressChanged;
                _bw.DoWork += bw_DoWork;
                _bw.RunWorkerCompleted += bw_RunWorkerCompleted;
                _bw.WorkerSupportsCancellation = true;
                _bw.WorkerReportsProgress = true;
                _bw.RunWorkerAsync();
                // Runs after RunWorkerAsync, so mReturnData is set independently of when the
                // worker's own read of TagWord finishes.
                mReturnData = JsonHelper.Deserialize<List<string>>(_image.TagWord);
            }, DispatcherPriority.Normal);
        }
        private void btnCancle_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void btnSure_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_tempList == null || _tempList.Count == 0)
                {
                    MessageDialog.Show("请填写标签关键词");
                    return;
                }
                if (_tempList.Count > 5)
                {
                    MessageDialog.Show("标签关键词数量不能超过5个,请重新设置标签");
                    return;
                }

                foreach (var tag in _tempList)
                {
                    // Length is measured in bytes of the default code page, not characters. Where
                    // that code page uses two bytes per Chinese character, 21 such characters make
                    // 42 bytes and are rejected, while 40 ASCII letters pass.
                    if (Encoding.GetEncoding(0).GetByteCount(tag) > 40)
                    {
                        MessageDialog.Show("标签长度不能超过40个字符，请检查您的标签");
                        return;
                    }
                }
                // Hands over the same list object that text edits rebuild.
                mReturnData = _tempList;
                this.Close();
            }
            catch (Exception ex)
            {
                PLogger.Print.Error("设置标签", ex);
            }
        }

        void TextEditor_ImageTags_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Edits made before the window is loaded do not rebuild the list; the worker's
                // initial fill sets it from the stored tags itself.
                if (this.IsLoaded)
                {
                    var lineFragments = TextEditor_ImageTags.TextArea.Document.Lines;
                    // Character class removing ordinary spaces, full-width spaces, tabs and the
                    // caret anywhere in a line, not only at its ends. For example, "  red car\t"
                    // becomes "redcar".
                    var specialChars = "[ 　^\\t]";
                    _tempList.Clear();
                    for (int j = 0; j < lineFragments.Count; j++)
                    {
                        var line = lineFragments[j] as DocumentLine;
                        string strLine = TextEditor_ImageTags.Document.GetText(line.Offset, line.Length);
                        strLine = System.Text.RegularExpressions.Regex.Replace(strLine, specialChars, "");
                        // Blank lines, including the empty line after the final newline, are
                        // skipped, and repeated tags are kept once. Lines "cat", "cat ", "" give
                        // just ["cat"].
                        if (!string.IsNullOrEmpty(strLine) && !_tempList.Contains(strLine))
                        {
                            _tempList.Add(strLine);
                        }
                    }
                    Record_Tags.SelectedCountTextStr = _tempList.Count.ToString();
                }

            }
            catch (Exception ex)
            {
                PLogger.Print.Error("初始化的时候出错", ex);
            }
        }
        //后台赋值
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                InvokeHelper.Invoke(this, () =>
                {
                    this.Border_Negative.IsEnabled = false;
                    this.btnSure.IsEnabled = false;
                }, DispatcherPriority.Normal);
                StringBuilder _tempvalue = new StringBuilder();
                // A null or empty tag list leaves the builder empty, so the editor starts blank.
                List<string> tags = MyJson.Deserialize<List<string>>(_image.TagWord);
                if (tags != null && tags.Count > 0)
                {
                    foreach (var value in tags)
                    {
                        // AppendLine puts each tag on its own line matching the editor's
                        // one-tag-per-line parsing; the trailing newline adds an empty last line
                        // that the parser ignores.
                        _tempvalue.AppendLine(value);
                    }
                }
                _image.VTagWords = _tempvalue.ToString();
                InvokeHelper.Invoke(this, () =>
                {
                    // Setting Text can raise TextChanged and rebuild _tempList; the following
                    // assignment then replaces it with the deserialized tags.
                    TextEditor_ImageTags.Text = _image.VTagWords;
                    // The stored tags are the list Sure checks until the user edits; no stored
                    // tags give an empty list.
                    _tempList = tags ?? new List<string>();
                    Record_Tags.SelectedCountTextStr = _tempList.Count.ToString();
                }, DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                PLogger.Print.Error(ex);
            }
        }
        void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after DoWork returns, including when DoWork caught and logged an error, so the
            // buttons are re-enabled either way.
            WorkerComplet();
        }
        private void WorkerComplet()
        {
            InvokeHelper.Invoke(this, () =>
            {
                this.Border_Negative.IsEnabled = true;
                this.btnSure.IsEnabled = true;
            }, DispatcherPriority.Normal);
        }
    }
}
