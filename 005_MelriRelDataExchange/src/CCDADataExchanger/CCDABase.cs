/*
 * Base for CCDA builders that hold a data context and the patient being exported, with a generic
 * date-range filter whose comparison the caller supplies.
 */
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Enums;
using BelneTor.CCDA.Model;


namespace MelriRel.DataExchange.CCDADataExchanger
{
    public abstract class CCDABase
    {
        public const string DateFullFormat = "yyyyMMdd";

        protected readonly IDataContextWrapper _dc;
       
        protected readonly Patient _patient;      

        protected CCDABase(IDataContextWrapper dc, Patient patient)
        {
            _dc = dc;            
            _patient = patient;
        }

        /// <summary>
        /// The expression gets each item, a widened bound, and true for the lower bound or false
        /// for the upper one. FromDate is moved back one day and ToDate forward one day, so a range
        /// starting on day D compares against D minus one. A null range returns the same list
        /// unfiltered.
        /// </summary>
        public List<T1> FilterDataByDateRange<T1>(List<T1> liData, DateRange dateRange, Func<T1, DateTime, bool, bool> expression)
        {
            if (dateRange == null)
            {
                return liData;
            }

            if (dateRange.FromDate != null)
            {
                liData = liData.Where(p => expression(p, dateRange.FromDate.Value.AddDays(-1), true)).ToList();
            }

            if (dateRange.ToDate != null)
            {
                liData = liData.Where(p => expression(p, dateRange.ToDate.Value.AddDays(1), false)).ToList();
            }

            return liData;
        }
    }
}
