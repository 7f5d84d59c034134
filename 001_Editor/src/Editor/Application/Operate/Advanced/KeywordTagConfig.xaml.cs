/*
 * Lets the user rename the tabs belonging to a DBKey in a data grid and saves the renamed tabs in
 * one call. Each grid text box carries its tab's UUID in Tag. TextChanged and LostFocus share the
 * same check: trimmed names over 20 bytes mark the UUID in _TipList, and valid names are written
 * onto the MTabs object and queued in mChangedTabs. Save refuses while _TipList is non-empty,
 * otherwise passes the queue to EditCommand.Tabs_Edit and closes. Cancel empties the queue before
 * closing.
 */
using Editor.Application.Command;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Pro.Common;
using Pro.ExControls.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Operate.Advanced
{
    /// <summary>
    /// KeywordTagConfig.xaml 的交互逻辑
    /// </summary>
    public partial class KeywordTagConfig : PopupWindow
    {
        /// <summary>
        /// Tabs whose names were changed, in the order of the edits. A tab is added on every
        /// accepted change, so it can appear more than once.
        /// </summary>
        public List<MTabs> mChangedTabs = new List<MTabs>();
        private DBKey _Key;
        /// <summary>
        /// UUIDs of tabs whose current text is over the limit; Save is blocked while it holds any
        /// entry.
        /// </summary>
        private List<long> _TipList = new List<long>();
        /// <summary>
        /// The grid's item source; renames are written onto these same objects as the user types.
        /// </summary>
        private List<MTabs> _Tabs = new List<MTabs>();
        public KeywordTagConfig(DBKey aKey)
        {
            InitializeComponent();
            _Key = aKey;
            Init();
        }
        private void Init()
        {
            _Tabs = TabsFactory.GetAllTabs(_Key);
            DataGrid_Tabs.ItemsSource = _Tabs;
            Button_Cancel.Click += new RoutedEventHandler(Button_Cancel_Click);
            Button_Save.Click += new RoutedEventHandler(Button_Save_Click);
        }

        void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // For example, a name of 11 Chinese characters is 22 bytes in a double-byte
                // default code page, so its UUID stays here and Save stops.
                if (_TipList != null && _TipList.Count > 0)
                {
                    MessageDialog.Show("TAB名称长度不能大于20字符");
                    return;
                }
                if (mChangedTabs != null && mChangedTabs.Count > 0)
                {
                    // With nothing queued, Save only closes the window.
                    EditCommand.Tabs_Edit(_Key, mChangedTabs);
                }
                this.Close();
            }
            catch (Exception ex)
            {
                PLogger.Print.Error("修改TAB名称异常", ex);
                // A failed save keeps the window open and says so; cancel then clears mChangedTabs.
                MessageDialog.Show("修改TAB名称失败");
            }
        }

        void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only the queue is cleared; names already written onto the MTabs objects are left
                // as they are.
                mChangedTabs.Clear();
                this.Close();
            }
            catch (Exception ex)
            {
                PLogger.Print.Error("修改TAB名称异常", ex);
            }
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                TextBox _tempTextBox = sender as TextBox;
                if (_tempTextBox != null)
                {
                    long _UUID = _tempTextBox.Tag.ToLong();
                    string _Name = _tempTextBox.Text;
                    // If no tab has this UUID, _Tab is null and the comparison below throws, which
                    // the catch logs.
                    MTabs _Tab = _Tabs.Find(a => a.UUID == _UUID);
                    // Compared against the tab's current name, which earlier accepted edits have
                    // already updated; untrimmed text differs, so "News " against "News" counts as
                    // a change.
                    if (!_Name.Equals(_Tab.TabsName))
                    {
                        // Byte count in the default code page after trimming; the trimmed text is
                        // what gets stored.
                        if (Encoding.GetEncoding(0).GetByteCount(_Name.Trim()) > 20)
                        {
                            if (!_TipList.Contains(_UUID))
                            {
                                _TipList.Add(_UUID);
                            }
                        }
                        else
                        {
                            _Tab.TabsName = _Name.Trim();
                            // Queued again on each accepted change. Typing "s" onto "News" sets
                            // TabsName to "Newss" and adds the tab; a later LostFocus sees equal
                            // names and queues nothing.
                            mChangedTabs.Add(_Tab);
                            if (_TipList.Contains(_UUID))
                            {
                                _TipList.Remove(_UUID);
                            }
                        }
                    }
                    else
                    {
                        // Back to the stored name, which passed the check: no longer over the limit.
                        _TipList.Remove(_UUID);
                    }
                }
            }
            catch (Exception ex)
            {
                PLogger.Print.Error("编辑Tab名称失败", ex);
            }
        }

        /// <summary>
        /// Same check as LostFocus, run on every keystroke, so _TipList and the stored name follow
        /// the text while it is typed.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                TextBox _tempTextBox = sender as TextBox;
                if (_tempTextBox != null)
                {
                    long _UUID = _tempTextBox.Tag.ToLong();
                    string _Name = _tempTextBox.Text;
                    MTabs _Tab = _Tabs.Find(a => a.UUID == _UUID);
                    if (!_Name.Equals(_Tab.TabsName))
                    {
                        if (Encoding.GetEncoding(0).GetByteCount(_Name.Trim()) > 20)
                        {
                            if (!_TipList.Contains(_UUID))
                            {
                                _TipList.Add(_UUID);
                            }
                        }
                        else
                        {
                            _Tab.TabsName = _Name.Trim();
                            mChangedTabs.Add(_Tab);
                            if (_TipList.Contains(_UUID))
                            {
                                _TipList.Remove(_UUID);
                            }
                        }
                    }
                    else
                    {
                        // Back to the stored name, which passed the check: no longer over the limit.
                        _TipList.Remove(_UUID);
                    }
                }
            }
            catch (Exception ex)
            {
                PLogger.Print.Error("编辑Tab名称失败", ex);
            }
        }


    }
}
