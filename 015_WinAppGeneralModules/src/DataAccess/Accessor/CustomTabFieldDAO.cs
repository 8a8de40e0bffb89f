/*
 * Reads, lists and deletes custom tab fields through the application's data context wrapper. The
 * list methods sort by SortNumber, except the entity-type queries. The "active" variants filter
 * out inactive fields in memory after the full query has run. Deletion first stages the field's
 * stored values and list options, then the field itself. Only Delete and the confirmed path of
 * TryDeleteSelected call SubmitChanges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules.CustomFieldManagement;
using WinApp.Resources;
using WinApp.UICommon;

namespace WinApp.GeneralModules.DataAccess.Accessor {

    public static class CustomTabFieldDAO {

        /// <summary>
        /// <see cref="SlimCustomFieldListData"/>的列表集合的数据提供方法。与<see cref="CustomFieldListData"/>集合的数据提供方法的区别是：
        /// 此方法返回的值中若<paramref name="selectedIDs"/>包含其<see cref="SlimCustomFieldListData.ID"/>，则将其<see cref="SlimCustomFieldListData.Selected"/>设置为<c>true</c>。
        /// </summary>
        public static IList<SlimCustomFieldListData> GetFieldListDatas(int fieldID, IReadOnlyList<int> selectedIDs) {
            // A new context is created from the factory for each call. Rows are loaded for the
            // field first, and then each one is wrapped as a slim instance in memory.
            var ret = WinApp.UICommon.L.Get<IGMDataContextWrapperFactory>().Create(false).CustomFieldListDatas.Where(x => x.FieldID == fieldID).ToList().Select(x => SlimCustomFieldListData.CreateInstance(x)).ToList();
            foreach (var fieldListData in ret) {
                // A null selectedIDs makes the comparison false, so nothing is selected. Example:
                // selectedIDs {3, 5} with items 3 and 4 marks only item 3.
                fieldListData.Selected = selectedIDs?.Any(x => x == fieldListData.ID) == true;
            }

            return ret;
        }

        /// <summary>
        /// 获取当前<see cref="CustomTabField"/>的有效列表。
        /// </summary>
        public static IList<CustomTabField> GetActiveList(IGMDataContextWrapper dc) {
            // The filter runs after GetList has sorted the rows, so the SortNumber order is kept.
            return GetList(dc).Where(p => !p.Inactive).ToList();
        }

        /// <summary>
        /// 获取当前<see cref="CustomTabField"/>的所有列表。
        /// </summary>
        public static IList<CustomTabField> GetList(IGMDataContextWrapper dc) {
            return dc.CustomTabFields.OrderBy(c => c.SortNumber).ToList();
        }

        /// <summary>
        /// 根据相关业务对象类型获取<see cref="CustomTabField"/>的有效列表。
        /// </summary>
        public static IList<CustomTabField> GetActiveListByEntityTypes(IGMDataContextWrapper dc, int[] entityTypes) {
            // GetListByEntityTypes applies no ordering, so this result has no defined order
            // either.
            return GetListByEntityTypes(dc, entityTypes).Where(p => !p.Inactive).ToList();
        }

        /// <summary>
        /// 获取某自定义业务对象类型的自定义字段的展示方式为表格方式的所有记录。
        /// </summary>
        public static IQueryable<CustomTabField> GetDisplayWayGridFields(GMDataContext dc, int customEntityTypeID) {
            // Unlike the other methods, this takes the concrete context and returns a query that
            // has not yet run. Only fields on tabs of the given entity type whose display way is
            // Grid match.
            var query = from tab in dc.CustomTabs
                        join field in dc.CustomTabFields on tab.ID equals field.TabID
                        where tab.EntityTypeID == customEntityTypeID && tab.DisplayWayID == (int)CustomTabDisplayWay.Grid
                        select field;
            return query;
        }

        /// <summary>
        /// 根据相关业务对象类型获取<see cref="CustomTabField"/>的所有列表。
        /// </summary>
        public static IList<CustomTabField> GetListByEntityTypes(IGMDataContextWrapper dc, int[] entityTypes) {
            // An empty entityTypes array matches no tab and therefore returns no fields.
            var query = from f in dc.CustomTabFields
                        join tab in dc.CustomTabs on f.TabID equals tab.ID
                        where entityTypes.Contains(tab.EntityTypeID)
                        select f;

            return query.ToList();
        }

        /// <summary>
        /// 获取指定页签下的有效列表。
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="tabID"></param>
        /// <returns></returns>
        public static IList<CustomTabField> GetActiveListByTab(IGMDataContextWrapper dc, int tabID) {
            return GetListByTab(dc, tabID).Where(p => !p.Inactive).ToList();
        }

        /// <summary>
        /// 获取指定页签下的记录列表。
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="tabID"></param>
        public static IList<CustomTabField> GetListByTab(IGMDataContextWrapper dc, int tabID) {
            return dc.CustomTabFields.Where(c => c.TabID == tabID).OrderBy(c => c.SortNumber).ToList();
        }

        /// <summary>
        /// 根据编码获取指定的<see cref="CustomTabField"/>记录。
        /// </summary>
        public static CustomTabField GetSingle(IGMDataContextWrapper dc, int id) {
            // Returns null when no field has this ID. DeleteWithoutSubmit relies on that null to
            // skip a missing field.
            return dc.CustomTabFields.FirstOrDefault(entity => entity.ID == id);
        }

        /// <summary>
        /// 尝试删除选中的自定义字段。
        /// </summary>
        /// <param name="owner">对话框持有者。</param>
        /// <param name="selectionService">容器的选择服务。传入<c>null</c>无法获取当前选择的自定义字段。</param>
        /// <param name="dc">数据上下文包装。</param>
        /// <returns>用户选择是，且所有选中的项已成功删除时，返回<c>true</c>；
        /// 用户选择是，但是选中的项中存在不能删除的项时，返回<c>false</c>；
        /// 用户选择否时，返回<c>false</c>。</returns>
        public static bool TryDeleteSelected(IWin32Window owner, ISelectionService selectionService, IGMDataContextWrapper dc) {
            // The service is used directly, so it must not be null here. Templates without a bound
            // CustomField are ignored.
            var tpls = selectionService.GetSelectedComponents().OfType<CustomFieldTemplate>().Where(x => x.CustomField != null).ToList();
            // With nothing selected, the method returns true without prompting.
            if (tpls.Count == 0) {
                return true;
            }

            // The check stops at the first selected field that has attached data in dc.
            var hasAttached = false;
            foreach (var tpl in tpls) {
                if (tpl.CustomField.ToField().HasAttached(dc)) {
                    hasAttached = true;
                    break;
                }
            }
            // When none of the selected fields has data, this returns true without prompting and
            // without deleting anything in this method.
            if (!hasAttached) {
                return true;
            }

            // The plural message is used whenever more than one template is selected, even if only
            // one of them has data.
            var msg = tpls.Count > 1 ? StringResources.SOME_SELECTED_FIELDS_HAVE_DATAS_ARE_YOU_SURE_TO_DELETED : StringResources.THE_SELECTED_FIELD_HAS_DATAS_ARE_YOU_SURE_TO_DELETED;
            // After Yes, every selected field is deleted, not only those with data. All deletions
            // are staged and then committed by a single SubmitChanges.
            if (Messager.ShowConfirm(owner, msg) == DialogResult.Yes) {
                foreach (var tpl in tpls) {
                    DeleteWithoutSubmit(dc, tpl.CustomField.ID);
                }
                dc.SubmitChanges();
                return true;
            }
            // When the user declines, nothing has been staged on dc.
            return false;
        }

        /// <summary>
        /// 根据编码删除指定的<see cref="CustomTabField"/>记录，并提交到数据库。
        /// </summary>
        public static void Delete(int id) {
            // Works in its own new context, separate from any caller's, and commits immediately.
            IGMDataContextWrapper dc = new GMDataContextWrapper();
            DeleteWithoutSubmit(dc, id);
            dc.SubmitChanges();
        }

        private static void DeleteWithoutSubmit(IGMDataContextWrapper dc, int id) {
            var entity = GetSingle(dc, id);
            // An unknown ID does nothing: no audit entry and no deletion are staged.
            if (entity == null) {
                return;
            }
            //更新CustomTab进程
            dc.MainAuditedTable = new Doddle.Linq.Audit.LinqToSql.MainAuditedTable() { TableType = typeof(CustomTab), Action = Doddle.Linq.Audit.AuditAction.Update, Entity = entity.CustomTab };
            // By this point the owning CustomTab is recorded for auditing as updated. Every stored
            // value row of this field is then staged for deletion.
            var FieldDatas = dc.CustomFieldDatas.Where(d => d.FieldID == entity.ID);
            dc.DeleteAllOnSubmit(FieldDatas);
            // List-option rows are found by joining to the field with this ID. They are staged
            // only when at least one exists.
            var FieldListDatas = dc.CustomFieldListDatas.Join(dc.CustomTabFields.Where(f => f.ID == id), l => l.FieldID, f => f.ID, (l, f) => l).AsQueryable();
            if (FieldListDatas.Any()) {
                dc.DeleteAllOnSubmit(FieldListDatas);
            }
            // The field itself is staged last. Nothing is written until the caller calls
            // SubmitChanges.
            dc.DeleteOnSubmit(entity);
        }
    }
}
