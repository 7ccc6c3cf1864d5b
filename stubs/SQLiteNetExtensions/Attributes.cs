// Stand-in for SQLiteNetExtensions.Attributes: ForeignKey marks the column that holds the key of
// another table; TextBlob keeps the property out of sqlite-net's columns (its text lives in the
// named property).
using System;
using SQLite;

namespace SQLiteNetExtensions.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ForeignKeyAttribute : IndexedAttribute
    {
        public ForeignKeyAttribute(Type foreignType)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class TextBlobAttribute : IgnoreAttribute
    {
        public TextBlobAttribute(string textProperty)
        {
        }
    }
}
