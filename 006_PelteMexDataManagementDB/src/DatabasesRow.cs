/*
 * Serializable Databases row type; every field, property and ToString comes from
 * DatabasesRow_Base.
 */
using System;

namespace PelteMex.Data.ManagementDB
{
    [Serializable]
    public class DatabasesRow : DatabasesRow_Base
    {
        public DatabasesRow() : base()
        {
        }
    }
}
