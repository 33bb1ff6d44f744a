/*
 * Names each kind of solution, project or folder as a value, from None, which is zero, through
 * Other.
 */
namespace iNotepad.Project
{
    #region Public Enums
    public enum ProjectType
    {
        None,
        VC60Solution,
        VB60Solution,
        NetSolution70,
        NetSolution71,
        NetSolution80,
        VC,
        VCNet,
        CSharp70,
        CSharp71,
        CSharp80,
        VB60,
        VB70,
        VB71,
        VB80,
        Folder,
        Other
    }
    #endregion
}
