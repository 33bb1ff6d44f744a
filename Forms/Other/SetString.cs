namespace iNotepad.Forms.Other
{
    /// <summary>
    /// 取字符件委托
    /// </summary>
    /// <returns></returns>
    public delegate string SetString();
}
