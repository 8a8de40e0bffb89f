/*
 * Version helpers for update decisions: numeric comparison of dotted version strings, a four-part
 * format check, and selection of SQL script files newer than a given version. Script files carry
 * their version in the name, as in 1.2.3.4.sql.txt.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace WinApp.UpdateUtil
{
    /// <summary>
    /// 版本比较
    /// </summary>
    public static class VersionComparer
    {
        /// <summary>
        /// 获取版本较大的SQL脚本文件
        /// </summary>
        /// <param name="currentVersion"></param>
        /// <param name="sqlScriptDir"></param>
        /// <returns></returns>
        public static IList<string> GetGreaterSQLScriptFiles(string currentVersion, string sqlScriptDir)
        {
            if (!Directory.Exists(sqlScriptDir))
            {
                return new List<string>();
            }
            var lst = new List<string>();
            foreach (string fileName in Directory.GetFiles(sqlScriptDir))
            {
                // The suffix test ignores case, so 1.0.0.1.SQL.TXT also qualifies.
                if (fileName.EndsWith(".sql.txt", true, CultureInfo.CurrentCulture))
                {
                    string v2 = GetVersionFromFileName(fileName);
                    if (IsRightVersionGreater(currentVersion, v2))
                    {
                        lst.Add(fileName);
                    }
                }
            }
            lst = lst.OrderBy(c => new Version(GetVersionFromFileName(c))).ToList();
            return lst;
        }
        /// <summary>
        /// 根据文件名获取版本信息
        /// AAA.BBB.CCC(.DDD).sql.txt
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string GetVersionFromFileName(string filePath)
        {
            // Strips two extensions: C:\s\1.2.3.4.sql.txt becomes 1.2.3.4.sql and then 1.2.3.4.
            return Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(filePath));
        }
        /// <summary>
        /// 检查左边的是否小于右边
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        public static bool IsRightVersionGreater(string v1, string v2)
        {
            // Blank input on either side counts as not greater, so an unknown local number returns
            // false.
            if (string.IsNullOrWhiteSpace(v1) || string.IsNullOrWhiteSpace(v2))
            {
                return false;
            }
            Version lv = new Version(v2);
            return new Version(v1).CompareTo(lv) < 0;
        }
        /// <summary>
        /// 检查版本号是否合法
        /// </summary>
        /// <param name="verNo"></param>
        /// <returns></returns>
        public static bool IsValidVersion(string verNo)
        {
            if (!string.IsNullOrEmpty(verNo))
            {
                Regex reg = new Regex(@"^([0-9]*\.){3}[0-9]*$");
                return reg.IsMatch(verNo);
            }
            return false;
        }
    }
}
