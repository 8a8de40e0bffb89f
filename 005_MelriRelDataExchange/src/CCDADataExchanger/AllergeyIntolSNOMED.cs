/*
 * Maps SNOMED allergy and intolerance codes to AllergyIntolType values in both directions, using a
 * fixed table that GetItems builds anew on every call. GetAllergyIntolType reads an incoming code
 * into a type and falls back to Drug. GetItem picks one row of the table for a type. Because
 * several codes share a type but only one code per type is written back, a code read in can come
 * back out as a different code of the same type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataExchange.CCDADataExchanger
{
    public class AllergeyIntolSNOMED
    {
        public string SNOMEDCode { get; set; }

        public string SNOMEDDescription { get; set; }

        public AllergyIntolType Type { get; set; }

        public AllergeyIntolSNOMED(string snomedCode, string snomedDescription, AllergyIntolType type)
        {
            this.SNOMEDCode = snomedCode;
            this.SNOMEDDescription = snomedDescription;
            this.Type = type;
        }
        
        /// <summary>
        /// Each call returns a new list, so a caller that changes a returned row does not affect
        /// later lookups. Several codes share a type: 419511003, 416098002 and 420134006 all map to
        /// Drug.
        /// </summary>
        private static IList<AllergeyIntolSNOMED> GetItems()
        {
            List<AllergeyIntolSNOMED> liSNOMED = new List<AllergeyIntolSNOMED>();
            liSNOMED.Add(new AllergeyIntolSNOMED("419511003", "Propensity to adverse reactions to drug",    AllergyIntolType.Drug));
            liSNOMED.Add(new AllergeyIntolSNOMED("416098002", "drug allergy",                               AllergyIntolType.Drug));
            liSNOMED.Add(new AllergeyIntolSNOMED("420134006", "propensity to adverse reactions",            AllergyIntolType.Drug));
            liSNOMED.Add(new AllergeyIntolSNOMED("418471000", "Propensity to adverse reactions to food",    AllergyIntolType.Food));
            liSNOMED.Add(new AllergeyIntolSNOMED("414285001", "food allergy",                               AllergyIntolType.Food));
            liSNOMED.Add(new AllergeyIntolSNOMED("418038007", "propensity to adverse reactions to substance",   AllergyIntolType.Substance));
            liSNOMED.Add(new AllergeyIntolSNOMED("419199007", "allergy to substance",                           AllergyIntolType.Substance));
            liSNOMED.Add(new AllergeyIntolSNOMED("59037007", "drug intolerance",                            AllergyIntolType.Allergy));
            liSNOMED.Add(new AllergeyIntolSNOMED("235719002", "food intolerance",                           AllergyIntolType.Intolerance));
            return liSNOMED;
        }

        /// <summary>
        /// The code is trimmed before it is compared, so " 414285001 " matches and yields Food. A
        /// null code, or one not in the table, yields Drug rather than an error.
        /// </summary>
        public static AllergyIntolType GetAllergyIntolType (string code)
        {
            AllergeyIntolSNOMED snomed = GetItems().FirstOrDefault(x => x.SNOMEDCode == code?.Trim());
            return snomed != null ? snomed.Type : AllergyIntolType.Drug;
        }

        /// <summary>
        /// One code per type is returned. For Drug that is 419511003, so a type read from 416098002
        /// goes back out as 419511003. A type value outside the listed cases also gets the
        /// 419511003 row.
        /// </summary>
        public static AllergeyIntolSNOMED GetItem(AllergyIntolType type)
        {
            IList<AllergeyIntolSNOMED> liSNOMED = GetItems();

            switch (type)
            {
                case AllergyIntolType.Drug:
                    return liSNOMED.FirstOrDefault(x => x.SNOMEDCode == "419511003");
                case AllergyIntolType.Food:
                    return liSNOMED.FirstOrDefault(x => x.SNOMEDCode == "418471000");
                case AllergyIntolType.Substance:
                    return liSNOMED.FirstOrDefault(x => x.SNOMEDCode == "418038007");
                case AllergyIntolType.Allergy:
                    return liSNOMED.FirstOrDefault(x => x.SNOMEDCode == "59037007");
                case AllergyIntolType.Intolerance:
                    return liSNOMED.FirstOrDefault(x => x.SNOMEDCode == "235719002");
                default:
                    return liSNOMED.FirstOrDefault(x => x.SNOMEDCode == "419511003");
            }
        }
    }
}
