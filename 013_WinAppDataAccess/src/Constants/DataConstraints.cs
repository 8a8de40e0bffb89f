/*
 * Field length limits and a minimum birthday value.
 */
namespace WinApp.DataAccess.Constants
{
    using System;
    using System.Data.SqlTypes;

    /// <summary>
    /// DataConstraints
    /// </summary>
    public static class DataConstraints
    {
        /// <summary>
        /// The only const here: its value is copied into calling assemblies at compile time, while
        /// the static readonly fields are read at run time.
        /// </summary>
        public const int Zip_Code_Length = 5;
        public static readonly int Zip_Code_Ext_Length = 4;

        public static readonly int Max_Phone_Length = 14;
        public static readonly int Max_Phone_Ext_Length = 5;

        public static readonly int Max_Email_Length = 200;

        public static readonly  int Max_Adrress_Length = 500;

        public static readonly int Max_Common_Name_Length = 50;

        public static readonly int Max_Common_Code_Length = 20;

        public static readonly int Max_Code_Length = 50;

        /// <summary>
        /// The earliest value a SQL Server datetime column accepts.
        /// </summary>
        public static readonly DateTime Min_Birthday = SqlDateTime.MinValue.Value;

        public static readonly int SSN_Length = 11;

        public static readonly int NPI_Length = 10;
    }
}
