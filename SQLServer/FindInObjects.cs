/*
 * Search dialog that asks for text, a whole-word option and which kinds of database object to
 * search. Every kind starts checked. One instance is kept in a static field: CreateSingleInstance
 * hands it out until it is disposed, so the text and check boxes persist from one opening to the
 * next. The properties read the controls directly and are meant to be read after OK. OK needs some
 * text, and each time the dialog is shown the old text is selected and focused.
 */
using System;
using System.Windows.Forms;

namespace iNotepad.SQLServer
{
    /// <summary>
    /// 在数据库对象中查找
    /// </summary>
    public partial class FindInObjects : Form
    {
        /// <summary>
        /// 唯一实例，关闭对话框时只隐藏，下次打开保留上次的输入
        /// </summary>
        private static FindInObjects Instance;

        public FindInObjects()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the localized strings replace the designer text.
            // OK keeps its designer caption.
            LoadResource();
        }

        /// <summary>
        /// 取得唯一实例，已释放时重新创建
        /// </summary>
        /// <param name="OwnerForm">所有者窗口</param>
        public static FindInObjects CreateSingleInstance(Form OwnerForm)
        {
            // A new instance is built the first time and after the old one has been disposed,
            // which loses the previous entries.
            if (Instance == null || Instance.IsDisposed)
            {
                Instance = new FindInObjects();
            }
            // The owner is set on every call because each caller may pass a different window.
            Instance.Owner = OwnerForm;
            return Instance;
        }

        #region Property
        /// <summary>
        /// 查找的文本
        /// </summary>
        public string FindWhat
        {
            // The text is returned untrimmed, so leading and trailing spaces are part of the
            // search.
            get { return this.txtFindWhat.Text; }
        }
        /// <summary>
        /// 全字匹配
        /// </summary>
        public bool MatchWholeWord
        {
            get { return this.chkMatchWholeWord.Checked; }
        }
        /// <summary>
        /// 在用户表中查找
        /// </summary>
        public bool FindInTable
        {
            get { return this.chkTable.Checked; }
        }
        /// <summary>
        /// 在视图中查找
        /// </summary>
        public bool FindInView
        {
            get { return this.chkView.Checked; }
        }
        /// <summary>
        /// 在存储过程中查找
        /// </summary>
        public bool FindInStoreProcedure
        {
            get { return this.chkStoreProcedure.Checked; }
        }
        /// <summary>
        /// 在用户自定义函数中查找
        /// </summary>
        public bool FindInUserDefinedFunction
        {
            get { return this.chkUserDefinedFunction.Checked; }
        }
        /// <summary>
        /// 在用户自定义数据类型中查找
        /// </summary>
        public bool FindInUserDefinedDataType
        {
            get { return this.chkUserDefinedDataType.Checked; }
        }
        #endregion

        #region User Event
        private void LoadResource()
        {
            this.Text = ResourceHelper.GetString("FFindInObjects");
            this.lblFindWhat.Text = ResourceHelper.GetString("FFindWhat");
            this.chkMatchWholeWord.Text = ResourceHelper.GetString("FMatchWholeWord");
            this.chkTable.Text = ResourceHelper.GetString("SUserTables");
            this.chkView.Text = ResourceHelper.GetString("SViews");
            this.chkStoreProcedure.Text = ResourceHelper.GetString("SStoredProcedures");
            this.chkUserDefinedFunction.Text = ResourceHelper.GetString("SUserDefinedFunctions");
            this.chkUserDefinedDataType.Text = ResourceHelper.GetString("SUserDefinedDataTypes");
            this.btnCancel.Text = ResourceHelper.GetString("FCancel");
        }

        private void txtFindWhat_TextChanged(object sender, EventArgs e)
        {
            // An empty search would list every object, so OK waits for some text.
            this.btnOK.Enabled = this.txtFindWhat.Text.Length > 0;
        }

        private void FindInObjects_Shown(object sender, EventArgs e)
        {
            // Selecting before focusing means that, on reopening, typing replaces the last search
            // while Enter reuses it.
            this.txtFindWhat.SelectAll();
            this.txtFindWhat.Focus();
        }
        #endregion
    }
}
