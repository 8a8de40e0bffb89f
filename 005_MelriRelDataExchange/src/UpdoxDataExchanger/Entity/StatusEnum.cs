/*
 * Defines a two-value status enum and exposes it as a cached list of IDName pairs built from each
 * value's Description text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class StatusEnum
    {
        public enum StatusTypes
        {
            [Description("Active")]
            Active = 1,

            [Description("Inactive")]
            Inactive = 2,
        }

        // Statuses
        private static List<IDName> _statusTypes = null;

        public static List<IDName> StatusTypeList
        {
            get
            {
                // The list is built on first read only; later reads return the same object, so
                // changes any caller makes to it are seen by all callers.
                if (_statusTypes == null)
                {
                    _statusTypes = new List<IDName>();

                    foreach (StatusTypes type in Enum.GetValues(typeof(StatusTypes)))
                    {
                        // Entries follow enum value order, Active (1) then Inactive (2), each
                        // named by its Description attribute.
                        _statusTypes.Add(new IDName((int)type, EnumHelper.GetDescription(type)));
                    }
                }

                return _statusTypes;
            }
        }
    }
}
