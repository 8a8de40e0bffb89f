/*
 * Thin helpers over the DomainUsers table of a caller-supplied GMDataContext. GetList returns an
 * unexecuted query, and Add/Delete only queue changes, so the caller must call SubmitChanges on
 * that same context.
 */
using System.Linq;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
	public static class DomainUserDAO
	{
		#region List

		public static IQueryable<DomainUser> GetList(GMDataContext dc)
		{
			IQueryable<DomainUser> domainUsers = dc.DomainUsers;
			return domainUsers;
		}

		#endregion

		#region Add

		public static void AddWithoutSubmit(GMDataContext dc, DomainUser entity)
		{
			dc.DomainUsers.InsertOnSubmit(entity);
		}

		#endregion

		#region Remove

		public static void DeleteWithoutSubmit(GMDataContext dc, DomainUser entity)
		{
			dc.DomainUsers.DeleteOnSubmit(entity);
		}

		#endregion
	}
}
