/*
 * Maps updator types to DrFirst entity types and creates updator instances. GetEntityUpdatorTypes
 * finds candidate types by reflection, and CreateUpdator builds one of eight known types.
 * GetEntityType looks up the entity type in a fixed table covering the same eight types.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Accessor.DrFirstTool;
using MelriRel.DataAccess.Enums;
using WinApp;

namespace MelriRel.DataExchange.DrFirstDataExchanger
{
	public static class EntityUpdatorFactory
	{
		/// <summary>
		/// Filled once at type initialization. PrescriptionUpdator maps to Referral and
		/// PrescriptionEventUpdator to ReferralEvent.
		/// </summary>
		private static readonly IDictionary<System.Type, DrFirstEntityType> s_updatorTypeMapping;

		static EntityUpdatorFactory()
		{
			s_updatorTypeMapping = new Dictionary<System.Type, DrFirstEntityType>();
			s_updatorTypeMapping.Add(typeof (PatientUpdator), DrFirstEntityType.Patient);
			s_updatorTypeMapping.Add(typeof (ReviewUpdator), DrFirstEntityType.Review);
			s_updatorTypeMapping.Add(typeof (AllergyUpdator), DrFirstEntityType.Allergy);
			s_updatorTypeMapping.Add(typeof(MedicationUpdator), DrFirstEntityType.Medication);
			s_updatorTypeMapping.Add(typeof (ProblemUpdator), DrFirstEntityType.Condition);
			s_updatorTypeMapping.Add(typeof(PrescriptionUpdator), DrFirstEntityType.Referral);
			s_updatorTypeMapping.Add(typeof (AllergyGroupUpdator), DrFirstEntityType.AllergyGroup);
			s_updatorTypeMapping.Add(typeof(PrescriptionEventUpdator), DrFirstEntityType.ReferralEvent);
		}

		public static IList<System.Type> GetEntityUpdatorTypes()
		{
			var interfaceType = typeof (IEntityUpdator);
			// Returns every exported concrete type in the interface's assembly that implements
			// IEntityUpdator, which can include types CreateUpdator does not recognise.
			return interfaceType.Assembly.GetExportedTypes().Where(x => !x.IsAbstract && interfaceType.IsAssignableFrom(x)).Select(x => x).ToList();
		}

		public static IEntityUpdator CreateUpdator(System.Type updatorType, bool showHMAlert)
		{
			if (updatorType == typeof (PatientUpdator))
			{
				return new PatientUpdator(showHMAlert);
			}
			if (updatorType == typeof (ReviewUpdator))
			{
				return new ReviewUpdator(showHMAlert);
			}
			if (updatorType == typeof (AllergyUpdator))
			{
				return new AllergyUpdator(showHMAlert);
			}
			if (updatorType == typeof(MedicationUpdator))
			{
				// MedicationUpdator is the only updator built with a second argument, passed here
				// as 0.
				return new MedicationUpdator(showHMAlert, 0);
			}
			if (updatorType == typeof (ProblemUpdator))
			{
				return new ProblemUpdator(showHMAlert);
			}
			if (updatorType ==  typeof(PrescriptionUpdator))
			{
				return new PrescriptionUpdator(showHMAlert);
			}
			if (updatorType == typeof (AllergyGroupUpdator))
			{
				return new AllergyGroupUpdator(showHMAlert);
			}
			if (updatorType == typeof(PrescriptionEventUpdator))
			{
				return new PrescriptionEventUpdator(showHMAlert);
			}
			// Unrecognised types yield null, so callers must check the result.
			return null;
		}

		public static DrFirstEntityType GetEntityType(System.Type type)
		{
			// The Dictionary indexer throws KeyNotFoundException for any type outside the eight
			// mapped ones.
			return s_updatorTypeMapping[type];
		}
	}
}
