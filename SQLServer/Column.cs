/*
 * Holds the description of one SQL Server table column and renders it as bracket-quoted
 * column-definition text. CloneFrom copies every field from another instance.
 */
using System;

namespace iNotepad.SQLServer
{
    class Column
    {
        private string name;
        private string type;
        private int length;
        private int id;

        /// <summary>
        /// Only the value 1 has meaning in ToString, where it makes the length suffix appear; other
        /// values omit it.
        /// </summary>
        private int flag;
        private bool allowNull;
        private string defaultValueName;
        private string defaultValue;
        private string collation;

        /// <summary>
        /// Strings start empty rather than null, because ToString reads Collation.Length and
        /// DefaultValueName.Length, which would throw on null.
        /// </summary>
        public Column()
        {
            id = 0;
            name = "";
            type = "";
            length = 0;
            allowNull = true;
            defaultValueName = "";
            defaultValue = "";
            collation = "";
            flag = 0;
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        public int Length
        {
            get { return length; }
            set { length = value; }
        }
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        public int Flag
        {
            get { return flag; }
            set { flag = value; }
        }
        public bool AllowNull
        {
            get { return allowNull; }
            set { allowNull = value; }
        }
        public string DefaultValueName
        {
            get { return defaultValueName; }
            set { defaultValueName = value; }
        }
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }
        public string Collation
        {
            get { return collation; }
            set { collation = value; }
        }
        public override string ToString()
        {
            // With Flag 1, Length 50 gives "(50)" and any negative Length gives "(max)". A default
            // is written only when DefaultValueName is non-empty, but its text comes from
            // DefaultValue. Empty parts keep their separating spaces, so Name "Id", Type "int",
            // Flag 0, AllowNull false yields "[Id] [int]   NOT NULL ".
            return String.Format("[{0:s}] [{1:s}] {2:s} {3:s} {4:s} {5:s}",
                Name,
                Type,
                (Flag == 1 ? "(" + (Length < 0 ? "max" : Length.ToString()) + ")" : ""),
                (Collation.Length > 0 ? "COLLATE " + Collation : ""),
                (AllowNull ? "NULL" : "NOT NULL"),
                (DefaultValueName.Length > 0 ? "DEFAULT " + DefaultValue : ""));
        }

        /// <summary>
        /// A null Source is replaced by a fresh Column, so passing null resets this instance to
        /// constructor defaults. The method always returns true.
        /// </summary>
        public bool CloneFrom(Column Source)
        {
            Source = Source ?? new Column();

            ID = Source.ID;
            Name = Source.Name;
            Type = Source.Type;
            Length = Source.Length;
            AllowNull = Source.AllowNull;
            DefaultValueName = Source.DefaultValueName;
            DefaultValue = Source.DefaultValue;
            Collation = Source.Collation;
            Flag = Source.Flag;

            return true;
        }
    }
}
