/*
 * Shared base for synchronizers whose inside entity carries PersOrg data, that is, a person or
 * organization. It copies one Lytec row into a PersOrg field by field through
 * _globalCache.SetPropertyValue. Converters turn raw Lytec values into sex, state and
 * middle-initial types. Most column IDs come from an IPersOrgColumn, so each subclass can map its
 * own table's layout. The previous-name and previous-address fields always read PatientFieldID
 * columns.
 */
using System;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.LytecEntities;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    public abstract class PersonOrgSynchronizer<TInside> : Synchronizer<TInside>
        where TInside : class, IIDEntity, new()
    {
        protected PersonOrgSynchronizer(SynchronizerData synchronizerData)
            : base(synchronizerData)
        {
        }

        /// <summary>
        /// Returns SexEntity.Unknown when the value is null, DBNull, blank, or when
        /// NumericHelper.GetInt yields -1. Any other value is cast to byte; for example, "2" gives
        /// 2.
        /// </summary>
        protected static byte? ConvertSex(DcValueMapping value)
        {
            var sexTypeID = value.LytecValue;

            if (sexTypeID == null || sexTypeID == DBNull.Value)
                return (byte)SexEntity.Unknown;

            var id = sexTypeID.ToString();

            if (id.IsBlank())
                return (byte)SexEntity.Unknown;

            var sex = NumericHelper.GetInt(id);

            if (sex == -1)
                return (byte)SexEntity.Unknown;

            return (byte)sex;
        }

        /// <summary>
        /// Subclasses call this with their own column set. localCache is forwarded only to the
        /// code, name, city, zip, state, middle initial, inactive and previous-state fields.
        /// </summary>
        protected void CopyPeopleBaseInformation(DcDataRow dcRow, PersOrg persOrg, IPersOrgColumn persOrgColumn, LytecLocalCache localCache = null)
        {
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.Code, dcRow, persOrgColumn.Code, localCache);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.FirstName, dcRow, persOrgColumn.FirstName, localCache);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.LastName, dcRow, persOrgColumn.LastName, localCache);
			
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.CityName, dcRow, persOrgColumn.City, localCache);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.ZipCode, dcRow, persOrgColumn.ZipCode, localCache);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.ZipCodeExt, dcRow, persOrgColumn.ZipCodeExt, localCache);
			
            // State and middle initial need converters because Lytec stores a state code string
            // and a free-text initial, while PersOrg holds a state ID and a char.
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.StateID, dcRow, persOrgColumn.State, localCache, ConvertState);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.MiddleInitial, dcRow, persOrgColumn.MiddleInitial, localCache, ConvertMiddleInitial);

            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.FullTitle, dcRow, persOrgColumn.FullTitle);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.AddressLine1, dcRow, persOrgColumn.AddressLine1);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.AddressLine2, dcRow, persOrgColumn.AddressLine2);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.HomePhone, dcRow, persOrgColumn.HomePhone);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.Fax, dcRow, persOrgColumn.Fax);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.OfficePhone, dcRow, persOrgColumn.OfficePhone);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.OfficePhoneExt, dcRow, persOrgColumn.OfficePhoneExt);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => persOrg.Inactive, dcRow, persOrgColumn.Inactive, localCache,
                MelriRel.DataAccess.LytecEntities.Utility.InactiveConvert);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.PagerPhone, dcRow, persOrgColumn.PagerPhone);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.OtherPhone, dcRow, persOrgColumn.OtherPhone);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.MobilePhone, dcRow, persOrgColumn.MobilePhone);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.WorkEmail, dcRow, persOrgColumn.WorkEmail);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.HomeEmail, dcRow, persOrgColumn.HomeEmail);

            // These columns are fixed patient fields, not taken from persOrgColumn.
            // PreviousFirstName fills PreviousName and PreviousLastName fills MaidenName.
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.PreviousName, dcRow, PatientFieldID.PreviousFirstName);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.MaidenName, dcRow, PatientFieldID.PreviousLastName);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.PreviousMiddleName, dcRow, PatientFieldID.PreviousMiddleName);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.PreviousAddress1, dcRow, PatientFieldID.PreviousAddress1);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.PreviousAddress2, dcRow, PatientFieldID.PreviousAddress2);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.PreviousCityName, dcRow, PatientFieldID.PreviousCity);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.PreviousStateID, dcRow, PatientFieldID.PreviousStateCode, localCache, ConvertState);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.PreviousZipCode, dcRow, PatientFieldID.PreviousZip);
            _globalCache.SetPropertyValue(persOrg, EntityType, p => p.PreviousZipCodeExt, dcRow, PatientFieldID.PreviousZipExt);

            // This runs after the FullTitle copy, so a blank Lytec title is replaced with Name.
            // Moving it earlier would let the copy overwrite the fallback.
            if (persOrg.FullTitle.IsBlank())
            {
                persOrg.FullTitle = persOrg.Name;
            }
        }

        /// <summary>
        /// Trims the value and keeps its first character, so " jr " becomes 'j'. A null, DBNull or
        /// all-blank value gives null.
        /// </summary>
        private char? ConvertMiddleInitial(DcValueMapping lytecValue)
        {
            var value = lytecValue.LytecValue;

            if (value == null || value == DBNull.Value) return null;

            var result = value.ToString().Trim();

            if (result.IsBlank()) return null;

            return (result.ToArray()[0]);
        }

        private int? ConvertState(DcValueMapping lytecValue)
        {
            var stateID = lytecValue.LytecValue;

            if (stateID == null || stateID == DBNull.Value) return null;

            // The value's string form must equal a US_State Code exactly, with no trimming or case
            // folding. An unmatched code yields null.
            return US_State.US_States.FirstOrDefault(p => p.Code == stateID.ToString())?.ID;
        }

        /// <summary>
        /// Follows the same pattern as ConvertState, mapping a Lytec code to the ID of the matching
        /// entry in ConstantList.PreviousQualifierTypes, or null when nothing matches.
        /// </summary>
        private int? ConvertPreviousQualifier(DcValueMapping lytecValue)
        {
            var qualifierTypeID = lytecValue.LytecValue;

            if (qualifierTypeID == null || qualifierTypeID == DBNull.Value) return null;

            return ConstantList.PreviousQualifierTypes.FirstOrDefault(p => p.Code == qualifierTypeID.ToString())?.ID;
        }
    }
}
