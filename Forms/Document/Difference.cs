/*
 * Compares two files and shows them side by side in two list views whose rows line up one to one.
 * The paths come from the combo boxes, either typed, picked with the open buttons or passed to
 * Open. They are checked through the LeftFile and RightFile setters. A compare reads both files,
 * runs DiffEngine and gets back a list of spans. ShowResult turns the spans into rows in both
 * lists, with blank padding rows and colours taken from the legend labels. Selection, scrolling,
 * Previous/Next and double-click then work on that row alignment and on the shared ItemIndex,
 * LeftItemColor and RightItemColor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using WeifenLuo.WinFormsUI.Docking;
using iNotepad.Common;
using iNotepad.Setting;
using DifferenceEngine;
using iNotepad.Controls;

namespace iNotepad.Forms.Document
{
    public partial class Difference : Window
    {
        /// <summary>
        /// Holds the left path only after the LeftFile setter has found that it exists; otherwise
        /// it is empty.
        /// </summary>
        private string leftFile;
        private string rightFile;
        /// <summary>
        /// Row of the current difference or selection, shared by the selection handler and
        /// Previous/Next; -1 means "before the first row", so Next starts its scan at row 0.
        /// </summary>
        private int ItemIndex;
        /// <summary>
        /// ARGB colours of the left and right rows at ItemIndex; Previous/Next compare rows against
        /// these to find where a coloured block begins.
        /// </summary>
        private int LeftItemColor;
        private int RightItemColor;

        /// <summary>
        /// Filled by the caller before the form loads; Difference_Load copies every entry into both
        /// combo boxes.
        /// </summary>
        public List<string> AllOpenFiles;

        public Difference()
        {
            InitializeComponent();

            leftFile = string.Empty;
            rightFile = string.Empty;
            ItemIndex = -1;
            LeftItemColor = SystemColors.WindowText.ToArgb();
            RightItemColor = LeftItemColor;

            AllOpenFiles = new List<string>();

            // TextEncoding and TabSize are declared near the encoding handler; these defaults are
            // used by the first text compare, and 4 matches the Tab4 button.
            TextEncoding = Encoding.Default;
            TabSize = 4;
        }

        /// <summary>
        /// The setter first clears the combo text and the field, so a null, blank or missing path
        /// leaves no file selected. An existing path is trimmed, shown, added to the history once
        /// and stored; for example "  a.txt " that exists becomes "a.txt".
        /// </summary>
        public string LeftFile
        {
            get { return leftFile; }
            set
            {
                tscbLeft.Text = string.Empty;
                leftFile = string.Empty;

                if (string.IsNullOrEmpty(value)) return;

                string LeftFilename = value.Trim();
                if (File.Exists(LeftFilename))
                {
                    tscbLeft.Text = LeftFilename;

                    // IndexOf keeps a path from being added twice when it is set again, as
                    // Difference_Load and each compare do.
                    if (tscbLeft.Items.IndexOf(LeftFilename) < 0)
                        tscbLeft.Items.Add(LeftFilename);

                    leftFile = LeftFilename;
                }
            }
        }

        /// <summary>
        /// Works like LeftFile, for the right combo box and rightFile.
        /// </summary>
        public string RightFile
        {
            get { return rightFile; }
            set
            {
                tscbRight.Text = string.Empty;
                rightFile = string.Empty;

                if (string.IsNullOrEmpty(value)) return;

                string RightFilename = value.Trim();
                if (File.Exists(RightFilename))
                {
                    tscbRight.Text = RightFilename;

                    if (tscbRight.Items.IndexOf(RightFilename) < 0)
                        tscbRight.Items.Add(RightFilename);

                    rightFile = RightFilename;
                }
            }
        }

        /// <summary>
        /// Pulls localized text and images by key from ResourceHelper; column 0 of each list holds
        /// the line number and column 1 the text.
        /// </summary>
        public override void LoadResource()
        {
            Title = ResourceHelper.GetString("SCompareFiles");

            tsbCompareText.Image = ResourceHelper.LoadBitmap("CompareText");
            tsbCompareBinary.Image = ResourceHelper.LoadBitmap("CompareBinary");
            tsbNext.Image = ResourceHelper.LoadBitmap("NextDifference");
            tsbPrevious.Image = ResourceHelper.LoadBitmap("PreviousDifference");

            tsbSelectLeft.Image = ResourceHelper.LoadBitmap("Open");
            tsbSelectRight.Image = ResourceHelper.LoadBitmap("Open");

            tsbTab2.Image = ResourceHelper.LoadBitmap("Tab2");
            tsbTab4.Image = ResourceHelper.LoadBitmap("Tab4");
            tsbTab8.Image = ResourceHelper.LoadBitmap("Tab8");

            tsbCompareText.Text = ResourceHelper.GetString("FCompareText");
            tsbCompareBinary.Text = ResourceHelper.GetString("FCompareBinary");
            tsbNext.Text = ResourceHelper.GetString("FNextDifference");
            tsbPrevious.Text = ResourceHelper.GetString("FPreviousDifference");

            tsbCompareText.ToolTipText = ResourceHelper.GetString("FCompareTextTooltip");
            tsbCompareBinary.ToolTipText = ResourceHelper.GetString("FCompareBinaryTooltip");
            tsbNext.ToolTipText = ResourceHelper.GetString("FNextDifferenceTooltip");
            tsbPrevious.ToolTipText = ResourceHelper.GetString("FPreviousDifferenceTooltip");
            tsbTab2.ToolTipText = ResourceHelper.GetString("FTab2Tooltip");
            tsbTab4.ToolTipText = ResourceHelper.GetString("FTab4Tooltip");
            tsbTab8.ToolTipText = ResourceHelper.GetString("FTab8Tooltip");
            tddbEncoding.ToolTipText = ResourceHelper.GetString("FEncodingTooltip");

            tslAdded.Text = ResourceHelper.GetString("SAddedText");
            tslChanged.Text = ResourceHelper.GetString("SChangedText");
            tslDeleted.Text = ResourceHelper.GetString("SDeletedText");

            lvLeft.Columns[0].Text = ResourceHelper.GetString("SLine");
            lvLeft.Columns[1].Text = ResourceHelper.GetString("SText");
            lvRight.Columns[0].Text = ResourceHelper.GetString("SLine");
            lvRight.Columns[1].Text = ResourceHelper.GetString("SText");
        }

        /// <summary>
        /// Each side is set only when its name is non-blank and the trimmed path exists, so a bad
        /// name leaves that side as it was. It returns true unless an exception is raised, which is
        /// shown as a message before returning false. Difference_Load later clears the combos and
        /// sets both files again through the setters.
        /// </summary>
        public bool Open(string LeftFilename, string RightFilename)
        {
            try
            {
                if (LeftFilename != null && LeftFilename.Trim().Length > 0 && File.Exists(LeftFilename.Trim()))
                {
                    tscbLeft.Text = LeftFilename.Trim();
                    tscbLeft.Items.Add(LeftFilename.Trim());
                    LeftFile = LeftFilename.Trim();
                }
                if (RightFilename != null && RightFilename.Trim().Length > 0 && File.Exists(RightFilename.Trim()))
                {
                    tscbRight.Text = RightFilename.Trim();
                    tscbRight.Items.Add(RightFilename.Trim());
                    RightFile = RightFilename.Trim();
                }
                return true;
            }
            catch (Exception x)
            {
                Functions.ShowMessageInfo(x.Message);
            }

            return false;
        }

        /// <summary>
        /// True only for a non-empty path to an existing file.
        /// </summary>
        private bool ValidFile(string Filename)
        {
            if (!string.IsNullOrEmpty(Filename) && File.Exists(Filename))
                return true;

            return false;
        }

        /// <summary>
        /// TextEncoding and TabSize are read here when the lines are loaded, so an encoding or tab
        /// change only shows after the next compare. Any error from reading or diffing is shown as
        /// a message, and the finally block always restores the cursor.
        /// </summary>
        private void TextDiff(string sFile, string dFile)
        {
            Cursor = Cursors.WaitCursor;

            try
            {
                DiffList_TextFile original = new DiffList_TextFile(sFile, TextEncoding, TabSize);
                DiffList_TextFile current = new DiffList_TextFile(dFile, TextEncoding, TabSize);

                DiffEngine diff = new DifferenceEngine.DiffEngine();
                // SlowPerfect is the level passed for both text and binary compares.
                diff.ProcessDiff(original, current, DifferenceEngine.DiffEngineLevel.SlowPerfect);
                ArrayList DiffLines = diff.DiffReport();

                ShowResult(original, current, DiffLines);
            }
            catch (Exception e)
            {
                Functions.ShowMessageInfo(e.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same flow as TextDiff, but with binary lists that take no encoding or tab size.
        /// </summary>
        private void BinaryDiff(string sFile, string dFile)
        {
            Cursor = Cursors.WaitCursor;

            try
            {
                DiffList_BinaryFile original = new DiffList_BinaryFile(sFile);
                DiffList_BinaryFile current = new DiffList_BinaryFile(dFile);

                DiffEngine diff = new DifferenceEngine.DiffEngine();
                diff.ProcessDiff(original, current, DifferenceEngine.DiffEngineLevel.SlowPerfect);
                ArrayList DiffLines = diff.DiffReport();

                ShowResult(DiffLines);
            }
            catch (Exception e)
            {
                Functions.ShowMessageInfo(e.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Each span adds drs.Length rows, and every step adds one row to each list, so row i on
        /// the left always pairs with row i on the right; selection sync, scrolling and
        /// Previous/Next all rely on this. The line counters move only on the side that has a real
        /// line. For example, spans NoChange(2), DeleteSource(1), AddDestination(1) give left rows
        /// 1, 2, 3, blank and right rows 1, 2, blank, 3.
        /// </summary>
        private void ShowResult(DiffList_TextFile source, DiffList_TextFile destination, ArrayList DiffLines)
        {
            lvLeft.Items.Clear();
            lvRight.Items.Clear();

            int SourceLineNum = 1;
            int DestinationLineNum = 1;
            foreach (DiffResultSpan drs in DiffLines)
            {
                switch (drs.Status)
                {
                    case DiffResultSpanStatus.NoChange:
                        for (int loop = 0; loop < drs.Length; loop++)
                        {
                            // The line is found at the span's start index plus the loop offset;
                            // unchanged rows use WindowText, which navigation treats as "no
                            // difference".
                            ListViewItem source_item = new FileLineItem(SourceLineNum.ToString(), ((TextLine)source.GetByIndex(drs.SourceIndex + loop)).Line, SystemColors.WindowText, txtLeft.Font);
                            ListViewItem destination_item = new FileLineItem(DestinationLineNum.ToString(), ((TextLine)destination.GetByIndex(drs.DestIndex + loop)).Line, SystemColors.WindowText, txtLeft.Font);

                            lvLeft.Items.Add(source_item);
                            lvRight.Items.Add(destination_item);

                            SourceLineNum++;
                            DestinationLineNum++;
                        }
                        break;
                    case DiffResultSpanStatus.AddDestination:
                        for (int loop = 0; loop < drs.Length; loop++)
                        {
                            // The blank left row keeps the lists aligned, and its empty number is
                            // what the double-click handler skips over.
                            ListViewItem source_item = new FileLineItem(string.Empty, string.Empty, SystemColors.WindowText, txtLeft.Font);
                            ListViewItem destination_item = new FileLineItem(DestinationLineNum.ToString(), ((TextLine)destination.GetByIndex(drs.DestIndex + loop)).Line, tslAdded.ForeColor, txtLeft.Font);

                            lvLeft.Items.Add(source_item);
                            lvRight.Items.Add(destination_item);

                            DestinationLineNum++;
                        }
                        break;
                    // Changed rows take the changed-label colour on both sides.
                    case DiffResultSpanStatus.Replace:
                        for (int loop = 0; loop < drs.Length; loop++)
                        {
                            ListViewItem source_item = new FileLineItem(SourceLineNum.ToString(), ((TextLine)source.GetByIndex(drs.SourceIndex + loop)).Line, tslChanged.ForeColor, txtLeft.Font);
                            ListViewItem destination_item = new FileLineItem(DestinationLineNum.ToString(), ((TextLine)destination.GetByIndex(drs.DestIndex + loop)).Line, tslChanged.ForeColor, txtLeft.Font);

                            lvLeft.Items.Add(source_item);
                            lvRight.Items.Add(destination_item);

                            SourceLineNum++;
                            DestinationLineNum++;
                        }
                        break;
                    case DiffResultSpanStatus.DeleteSource:
                        for (int loop = 0; loop < drs.Length; loop++)
                        {
                            ListViewItem source_item = new FileLineItem(SourceLineNum.ToString(), ((TextLine)source.GetByIndex(drs.SourceIndex + loop)).Line, tslDeleted.ForeColor, txtLeft.Font);
                            ListViewItem destination_item = new FileLineItem(string.Empty, string.Empty, SystemColors.WindowText, txtLeft.Font);

                            lvLeft.Items.Add(source_item);
                            lvRight.Items.Add(destination_item);

                            SourceLineNum++;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Binary results add one row per span, not one per item; the second column shows the
        /// span's start index rather than any content, and the numbers in the first column count
        /// spans.
        /// </summary>
        private void ShowResult(ArrayList DiffLines)
        {
            lvLeft.Items.Clear();
            lvRight.Items.Clear();

            int SourceLineNum = 1;
            int DestinationLineNum = 1;
            foreach(DiffResultSpan drs in DiffLines)
            {
                switch(drs.Status)
                {
                    case DiffResultSpanStatus.NoChange:
                        ListViewItem source_item = new ListViewItem(SourceLineNum.ToString());
                        ListViewItem destination_item = new ListViewItem(DestinationLineNum.ToString());

                        source_item.SubItems.Add(drs.SourceIndex.ToString());
                        destination_item.SubItems.Add(drs.DestIndex.ToString());

                        lvLeft.Items.Add(source_item);
                        lvRight.Items.Add(destination_item);

                        SourceLineNum++;
                        DestinationLineNum++;
                        break;
                    case DiffResultSpanStatus.AddDestination:
                        ListViewItem source_item_empty = new ListViewItem(string.Empty);
                        ListViewItem destination_item_empty = new ListViewItem(DestinationLineNum.ToString());

                        source_item_empty.SubItems.Add(string.Empty);
                        destination_item_empty.ForeColor = tslAdded.ForeColor;
                        destination_item_empty.SubItems.Add(drs.DestIndex.ToString());

                        lvLeft.Items.Add(source_item_empty);
                        lvRight.Items.Add(destination_item_empty);

                        DestinationLineNum++;
                        break;
                    case DiffResultSpanStatus.Replace:
                        ListViewItem source_item_Color = new ListViewItem(SourceLineNum.ToString());
                        ListViewItem destination_item_Color = new ListViewItem(DestinationLineNum.ToString());

                        source_item_Color.ForeColor = tslChanged.ForeColor;
                        source_item_Color.SubItems.Add(drs.SourceIndex.ToString());

                        destination_item_Color.ForeColor = tslChanged.ForeColor;
                        destination_item_Color.SubItems.Add(drs.DestIndex.ToString());

                        lvLeft.Items.Add(source_item_Color);
                        lvRight.Items.Add(destination_item_Color);

                        SourceLineNum++;
                        DestinationLineNum++;
                        break;
                    case DiffResultSpanStatus.DeleteSource:
                        ListViewItem source_item_delete = new ListViewItem(SourceLineNum.ToString());
                        ListViewItem destination_item_delete = new ListViewItem(string.Empty);

                        source_item_delete.ForeColor = tslDeleted.ForeColor;
                        source_item_delete.SubItems.Add(drs.SourceIndex.ToString());

                        destination_item_delete.SubItems.Add(string.Empty);

                        lvLeft.Items.Add(source_item_delete);
                        lvRight.Items.Add(destination_item_delete);

                        SourceLineNum++;
                        break;
                }
            }
        }

        /// <summary>
        /// Scrolls up to ten rows beyond the target into view, in the direction of travel, so the
        /// target is not shown at the very edge. If the target is below the top row, index + 10 is
        /// capped at the last row; otherwise index - 10 is floored at 0. With 100 rows and target
        /// 95, row 99 is made visible.
        /// </summary>
        private void ShowListViewItem(ListViewItem ItemInfo)
        {
            if (ItemInfo == null || ItemInfo.ListView == null) return;

            int nIndex;
            if (ItemInfo.Index > ItemInfo.ListView.TopItem.Index)
            {
                // The loop has an empty body; it only works out the capped index.
                for (nIndex = ItemInfo.Index; (nIndex < ItemInfo.ListView.Items.Count - 1) && (nIndex < (ItemInfo.Index + 10)); nIndex++) ;
                ItemInfo.ListView.Items[nIndex].EnsureVisible();
            }
            else
            {
                for (nIndex = ItemInfo.Index; (nIndex > 0) && (nIndex > (ItemInfo.Index - 10)); nIndex--) ;
                ItemInfo.ListView.Items[nIndex].EnsureVisible();
            }
        }

        /// <summary>
        /// The text boxes get the configured compare font, defaulting to Courier New at 11.25pt;
        /// rows built by ShowResult copy txtLeft.Font, so this must be set before any compare.
        /// </summary>
        private void Difference_Load(object sender, EventArgs e)
        {
            AppConfig config = new AppConfig();
            Font ltFont = new Font(config.GetValue("CompareFontName", "Courier New"), 11.25f);

            txtLeft.Font = ltFont;
            txtRight.Font = ltFont;

            // The binary compare button is hidden here, so only text compare is offered on the
            // toolbar.
            tsbCompareBinary.Visible = false;

            tscbLeft.Items.Clear();
            tscbRight.Items.Clear();

            foreach (string s in AllOpenFiles)
            {
                tscbLeft.Items.Add(s);
                tscbRight.Items.Add(s);
            }
            // The files given to Open are put back in the lists and shown.
            LeftFile = leftFile;
            // Each setter adds its path back to the history only if it is missing, so AllOpenFiles
            // entries are not duplicated.
            RightFile = rightFile;

            // Shows the name of the starting encoding on the drop-down button.
            tddbEncoding.Text = TextEncoding.EncodingName;
        }

        /// <summary>
        /// Walks upward from the selected row to the nearest row with a line number, so
        /// double-clicking a blank padding row opens at the line above it; if none is found, 0 is
        /// used. The shown number minus one is passed to a new editor for the list's own file.
        /// </summary>
        private void lvView_DoubleClick(object sender, EventArgs e)
        {
            ListView lv = sender as ListView;
            if (lv == null) return;

            int LineOfLastLabel = 0;

            int LineIndex;
            for (LineIndex = lv.SelectedItems[0].Index; LineIndex >= 0; LineIndex--)
            {
                if (lv.Items[LineIndex].Text.Trim().Length > 0)
                {
                    // int.Parse works here because ShowResult only ever puts line numbers or empty
                    // strings in the first column.
                    LineOfLastLabel = int.Parse(lv.Items[LineIndex].Text.Trim()) - 1;
                    break;
                }
            }

            WindowFactory NewWindow = new WindowFactory(MdiParent as frmMain);

            if (lv == lvLeft)
            {
                NewWindow.NewEditor(LeftFile, true, LineOfLastLabel);
            }
            else
            {
                NewWindow.NewEditor(RightFile, true, LineOfLastLabel);
            }
        }

        /// <summary>
        /// Records the clicked row and its colours, so Next/Previous carry on from where the user
        /// clicked. It then selects the same index in the other list, which is valid because rows
        /// are aligned, matches its top row, and copies "number, tab, text" and the row colour into
        /// the detail boxes below.
        /// </summary>
        private void lvView_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView lvCur = sender as ListView;
            if (lvCur == null || lvCur.SelectedItems.Count <= 0) return;

            ItemIndex = lvCur.SelectedItems[0].Index;
            LeftItemColor = lvLeft.Items[ItemIndex].ForeColor.ToArgb();
            RightItemColor = lvRight.Items[ItemIndex].ForeColor.ToArgb();

            if (ItemIndex >= 0 && ItemIndex < lvLeft.Items.Count)
            {
                if (lvCur.Name == lvLeft.Name)
                {
                    this.ShowListViewItem(lvRight.Items[ItemIndex]);
                    lvRight.Items[ItemIndex].Selected = true;
                    lvRight.TopItem = lvRight.Items[lvLeft.TopItem.Index];
                }
                else if (lvCur.Name == lvRight.Name)
                {
                    this.ShowListViewItem(lvLeft.Items[ItemIndex]);
                    lvLeft.Items[ItemIndex].Selected = true;
                    lvLeft.TopItem = lvLeft.Items[lvRight.TopItem.Index];
                }

                txtLeft.Text = lvLeft.Items[ItemIndex].Text + "\t" + lvLeft.Items[ItemIndex].SubItems[1].Text;
                txtLeft.ForeColor = lvLeft.Items[ItemIndex].ForeColor;

                txtRight.Text = lvRight.Items[ItemIndex].Text + "\t" + lvRight.Items[ItemIndex].SubItems[1].Text;
                txtRight.ForeColor = lvRight.Items[ItemIndex].ForeColor;
            }
        }

        /// <summary>
        /// ScrollListView raises VScroll; copying the top row index keeps both lists scrolled
        /// together, which works because both always hold the same number of rows.
        /// </summary>
        private void lvView_VScroll(object sender, EventArgs e)
        {
            if (sender == null || !(sender is ScrollListView)) return;

            ScrollListView lvCur = sender as ScrollListView;
            if (lvCur == null) return;

            if (lvCur.Name == lvLeft.Name)
            {
                lvRight.TopItem = lvRight.Items[lvLeft.TopItem.Index];
            }
            else if (lvCur.Name == lvRight.Name)
            {
                lvLeft.TopItem = lvLeft.Items[lvRight.TopItem.Index];
            }
        }

        /// <summary>
        /// 比较文本文档内容.TextDocument Content Comparison
        /// </summary>
        private void tsbCompareText_Click(object sender, EventArgs e)
        {
            //重置改变文本索引号, 重置常用前景颜色.
            ItemIndex = -1;
            LeftItemColor = SystemColors.WindowText.ToArgb();
            RightItemColor = LeftItemColor;

            //获取比较文档.
            LeftFile = tscbLeft.Text.Trim();
            // Setting the paths through the setters checks the typed text again; a path that does
            // not exist becomes empty, so ValidFile below fails and the matching message is shown.
            RightFile = tscbRight.Text.Trim();
            txtLeft.Text = string.Empty;
            txtRight.Text = string.Empty;

            if (!ValidFile(LeftFile))
            {
                Functions.ShowMessageInfo(ResourceHelper.GetString("SLeftFileInValid"));
                return;
            }

            if (!ValidFile(RightFile))
            {
                Functions.ShowMessageInfo(ResourceHelper.GetString("SRightFileInValid"));
                return;
            }

            // Runs only after both paths have passed the check.
            TextDiff(LeftFile, RightFile);
        }

        private void tsbCompareBinary_Click(object sender, EventArgs e)
        {
            //重置改变文本索引号, 重置常用前景颜色.
            ItemIndex = -1;
            LeftItemColor = SystemColors.WindowText.ToArgb();
            RightItemColor = LeftItemColor;

            //获取比较文档.
            LeftFile = tscbLeft.Text.Trim();
            // Same checks as the text compare; the button is hidden in Difference_Load.
            RightFile = tscbRight.Text.Trim();
            txtLeft.Text = string.Empty;
            txtRight.Text = string.Empty;

            if (!ValidFile(LeftFile))
            {
                Functions.ShowMessageInfo(ResourceHelper.GetString("SLeftFileInValid"));
                return;
            }

            if (!ValidFile(RightFile))
            {
                Functions.ShowMessageInfo(ResourceHelper.GetString("SRightFileInValid"));
                return;
            }

            BinaryDiff(LeftFile, RightFile);
        }

        /// <summary>
        /// Scans upward from the row above ItemIndex. The tracked colours are updated at every
        /// colour change, even back to WindowText, so it stops only at a row where a side switches
        /// into a difference colour; rows inside one coloured block are skipped together. A hit on
        /// the left side selects the right row, and a hit on the right selects the left row.
        /// </summary>
        private void tsbPrevious_Click(object sender, EventArgs e)
        {
            bool bSelectedRight = false;

            for (int nIndex = ItemIndex - 1; nIndex >= 0; nIndex--)
            {
                if (lvLeft.Items[nIndex].ForeColor.ToArgb() != LeftItemColor)
                {
                    LeftItemColor = lvLeft.Items[nIndex].ForeColor.ToArgb();
                    if (LeftItemColor != SystemColors.WindowText.ToArgb())
                    {
                        ItemIndex = nIndex;
                        RightItemColor = lvRight.Items[nIndex].ForeColor.ToArgb();
                        bSelectedRight = true;
                        break;
                    }
                }

                if (lvRight.Items[nIndex].ForeColor.ToArgb() != RightItemColor)
                {
                    RightItemColor = lvRight.Items[nIndex].ForeColor.ToArgb();
                    if (RightItemColor != SystemColors.WindowText.ToArgb())
                    {
                        ItemIndex = nIndex;
                        LeftItemColor = lvLeft.Items[nIndex].ForeColor.ToArgb();
                        break;
                    }
                }
            }

            // If nothing is found, ItemIndex stays as it was and the current row is shown again
            // only when it is coloured; with ItemIndex -1 or a plain row nothing happens.
            if (ItemIndex >= 0 && ItemIndex < lvLeft.Items.Count)
            {
                if (lvLeft.Items[ItemIndex].ForeColor.ToArgb() != SystemColors.WindowText.ToArgb()
                    || lvRight.Items[ItemIndex].ForeColor.ToArgb() != SystemColors.WindowText.ToArgb())
                {
                    ShowListViewItem(lvLeft.Items[ItemIndex]);
                    ShowListViewItem(lvRight.Items[ItemIndex]);

                    if (bSelectedRight)
                        lvRight.Items[ItemIndex].Selected = true;
                    else
                        lvLeft.Items[ItemIndex].Selected = true;
                }
            }
        }

        /// <summary>
        /// Mirrors Previous going down. For example, with left colours W, B, B, W, W and right
        /// colours W, B, B, W, G and ItemIndex -1: row 1 turns blue and is chosen. The next click
        /// passes row 2, notes the return to W at row 3, and stops at row 4, where the right side
        /// turns green.
        /// </summary>
        private void tsbNext_Click(object sender, EventArgs e)
        {
            bool bSelectedRight = false;

            for (int nIndex = ItemIndex + 1; nIndex < lvLeft.Items.Count; nIndex++)
            {
                if (lvLeft.Items[nIndex].ForeColor.ToArgb() != LeftItemColor)
                {
                    LeftItemColor = lvLeft.Items[nIndex].ForeColor.ToArgb();
                    if (LeftItemColor != SystemColors.WindowText.ToArgb())
                    {
                        ItemIndex = nIndex;
                        RightItemColor = lvRight.Items[nIndex].ForeColor.ToArgb();
                        bSelectedRight = true;
                        break;
                    }
                }

                if (lvRight.Items[nIndex].ForeColor.ToArgb() != RightItemColor)
                {
                    RightItemColor = lvRight.Items[nIndex].ForeColor.ToArgb();
                    if (RightItemColor != SystemColors.WindowText.ToArgb())
                    {
                        ItemIndex = nIndex;
                        LeftItemColor = lvLeft.Items[nIndex].ForeColor.ToArgb();
                        break;
                    }
                }
            }

            if (ItemIndex >= 0 && ItemIndex < lvLeft.Items.Count)
            {
                if (lvLeft.Items[ItemIndex].ForeColor.ToArgb() != SystemColors.WindowText.ToArgb()
                    || lvRight.Items[ItemIndex].ForeColor.ToArgb() != SystemColors.WindowText.ToArgb())
                {
                    ShowListViewItem(lvLeft.Items[ItemIndex]);
                    ShowListViewItem(lvRight.Items[ItemIndex]);

                    if (bSelectedRight)
                        lvRight.Items[ItemIndex].Selected = true;
                    else
                        lvLeft.Items[ItemIndex].Selected = true;
                }
            }
        }

        /// <summary>
        /// The file dialog result is kept only if the file exists; the setter shows it and adds it
        /// to the history.
        /// </summary>
        private void tsbSelectLeft_Click(object sender, EventArgs e)
        {
            string sfile = Functions.GetOpenFilename();
            if (File.Exists(sfile))
            {
                LeftFile = sfile;
            }
        }

        private void tsbSelectRight_Click(object sender, EventArgs e)
        {
            string dfile = Functions.GetOpenFilename();
            if (File.Exists(dfile))
            {
                RightFile = dfile;
            }
        }

        /// <summary>
        /// Only sets the tab size for the next text compare; rows already shown are not rebuilt.
        /// </summary>
        private void tsbTab2_Click(object sender, EventArgs e)
        {
            TabSize = 2;
        }

        private void tsbTab4_Click(object sender, EventArgs e)
        {
            TabSize = 4;
        }

        private void tsbTab8_Click(object sender, EventArgs e)
        {
            TabSize = 8;
        }

        /// <summary>
        /// Both are read by TextDiff when the files are loaded; the constructor gives them their
        /// defaults.
        /// </summary>
        private Encoding TextEncoding;
        private int TabSize;
        /// <summary>
        /// Each menu item's Tag holds an encoding name for Encoding.GetEncoding. A name it rejects
        /// falls back to Encoding.Default, and the button then shows the EncodingName actually in
        /// use, so a fallback can be seen.
        /// </summary>
        private void tsmEncoding_Click(object sender, EventArgs e)
        {
            if(sender == null || !(sender is ToolStripMenuItem)) return;

            ToolStripMenuItem tsmItem = sender as ToolStripMenuItem;
            if(tsmItem == null || tsmItem.Tag == null) return;

            try
            {
                TextEncoding = Encoding.GetEncoding(tsmItem.Tag.ToString().Trim());
            }
            catch
            {
                TextEncoding = Encoding.Default;
            }

            tddbEncoding.Text = TextEncoding.EncodingName;
        }

        /// <summary>
        /// One row of a text result: the line number or empty string as Text, the line text as
        /// sub-item 1 (read by the selection handler), and the colour and font for the row.
        /// </summary>
        private class FileLineItem : ListViewItem
        {
            public FileLineItem(string LineNO, string LineText, Color ColorInfo, Font TextFont)
            {
                this.Text = LineNO;
                this.SubItems.Add(LineText);
                this.ForeColor = ColorInfo;
                this.Font = TextFont;
            }
        }
    }
}
