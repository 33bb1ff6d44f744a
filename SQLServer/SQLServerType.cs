/*
 * Kinds of node in the SQL Server tree. Each value is stored as the node's ImageIndex, so it is
 * also the node's icon index, and the order of the members must follow the image list.
 */
namespace iNotepad.SQLServer
{
    /// <summary>
    /// SQL Server树节点的类型（保存在节点的ImageIndex中）
    /// </summary>
    public enum SQLServerType
    {
        /// <summary>
        /// Numbering starts at 0 and counts up, e.g. UserTable is 12, Column 22 and FindResult 24.
        /// Placeholder nodes keep the default ImageIndex of -1, which matches no member.
        /// </summary>
        Server = 0,
        Database,
        UserTableGroup,
        SystemTableGroup,
        ViewGroup,
        StoreProcedureGroup,
        UserDefinedFunctionGroup,
        UserDefinedDataTypeGroup,
        DefaultValueGroup,
        UserGroup,
        RoleGroup,
        FullTextGroup,
        UserTable,
        SystemTable,
        View,
        StoreProcedure,
        Function,
        UserDefinedDataType,
        DefaultValue,
        User,
        Role,
        FullText,
        Column,
        Parameter,
        /// <summary>
        /// 数据库下的查找结果节点（SlateGray）
        /// </summary>
        FindResult
    }
}
