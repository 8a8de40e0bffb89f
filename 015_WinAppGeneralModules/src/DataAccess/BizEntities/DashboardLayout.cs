/*
 * Loads one dashboard's stored control layout and the current user's grid layouts for it in a
 * single two-statement batch. Both are returned parsed as XML, along with the dashboard's ID and
 * name.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Xml.Linq;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Enums;

namespace WinApp.GeneralModules.DataAccess.BizEntities
{
  public class DashboardLayout
  {
    public int ID { get; private set; }

    public string Name { get; private set; }

    public static Tuple<DashboardLayout, XElement, IList<SlimGridLayout>> GetDashboardLayout(IGMDataContextWrapper dc, int dashboardID)
    {
      DashboardLayout dl = new DashboardLayout();
      IList<SlimGridLayout> glList = new List<SlimGridLayout>();
      XElement dlXML = null;

      StringBuilder sb = new StringBuilder();

      string sqlString = "SELECT ID,Name,ControlsValue FROM Tol_Dashboard WHERE ID=" + dashboardID.ToString();
      sb.Append(sqlString);
      sb.Append(";");

      // Single quotes in the user name are doubled so the value stays inside its SQL string
      // literal; only layouts saved by the current user are selected.
      string sqlString2 = $"SELECT ID,GridType,LayoutXML from Con_GridLayout WHERE TableType='{GridLayoutTableType.Dashboard}' AND TableID={dashboardID} AND ModifiedBy='{App.UserName?.Replace("'", "''")}'";
      sb.Append(sqlString2);

      using (DbDataReader reader = dc.ExecuteReader(sb.ToString()))
      {
        // If no dashboard row matches, the returned layout keeps ID 0, a null name and null XML;
        // if several rows come back, the last one wins.
        while (reader.Read())
        {
          dl.ID = reader["ID"].GetInt();
          dl.Name = reader["Name"]?.ToString();
          if (reader["ControlsValue"] != null && reader["ControlsValue"] != DBNull.Value)
            using (TextReader tReader = new StringReader(reader["ControlsValue"].ToString()))
            {
              dlXML = XElement.Load(tReader);
            }
        }
        // Moves to the second statement's result set; each grid row becomes a SlimGridLayout whose
        // LayoutXML stays null when the column is null.
        if (reader.NextResult())
        {
          while (reader.Read())
          {
            var glOuter = new SlimGridLayout
            {
              ID = reader["ID"].GetInt(),
              GridType = reader["GridType"]?.ToString()
            };
            if (reader["LayoutXML"] != null && reader["LayoutXML"] != DBNull.Value)
            {
              using (TextReader tReader = new StringReader(reader["LayoutXML"].ToString()))
              {
                glOuter.LayoutXML = XElement.Load(tReader);
              }
            }
            glList.Add(glOuter);
          }
        }
      }
      return new Tuple<DashboardLayout, XElement, IList<SlimGridLayout>>(dl, dlXML, glList);
    }
  }
}
