/*
 * Identifies the kind of an HL7 message and maps it to the field groups it affects. GetMessageType
 * parses raw text, reads the event type from MSH-9 and the version from MSH-12, and builds an
 * HL7MessageType. Instances can also come from a connection or from explicit strings. The
 * constructor turns bare ORM and ORU into ORM_O01 and ORU_R01, so the field-group methods, which
 * compare EventType with the constants, see one name for each. Two instances count as equal when
 * their Version and EventType match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using HL7Lib;
using HL7Lib.Base;
using WinApp.DataHelpers;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;


namespace MelriRel.BussinessManager.HL7
{
	public class HL7MessageType
	{
		public HL7Version Version { get; private set; }

		public string EventType { get; private set; }



		#region Constructors

		private HL7MessageType(string eventType, HL7Version version)
		{
			if(eventType == null)
				throw new ArgumentNullException("eventType");

			if(version == null)
				throw new ArgumentNullException("version");

			// Gives bare codes their full name, so "ORU" becomes "ORU_R01", while other values
			// such as "SIU_S12" are kept as given.
			switch(eventType)
			{
				case ORM: this.EventType = ORM_O01; break;
				case ORU: this.EventType = ORU_R01; break;
				default: this.EventType = eventType; break;
			}

			this.Version = version;
		}

		public static HL7MessageType CreateInstance(HL7Connection connection)
		{
			// A missing connection yields null instead of throwing.
			if(connection == null)
				return null;

			return CreateInstance(connection.MessageType, connection.Version);
		}

		public static HL7MessageType CreateInstance(string eventType, HL7Version version)
		{
			return new HL7MessageType(eventType, version);
		}
		public static HL7MessageType CreateInstance(string eventType, string version)
		{
			return new HL7MessageType(eventType, (HL7Version)version);
		}
		#endregion


		#region Constants
		public const string ADT_A01 = "ADT_A01";
		public const string ADT_A04 = "ADT_A04";
		public const string ADT_A08 = "ADT_A08";
		public const string ORM_O01 = "ORM_O01";
		public const string ORM = "ORM";
		public const string SIU = "SIU";
		public const string SIU_S12 = "SIU_S12";
		public const string SIU_S13 = "SIU_S13";
		public const string SIU_S14 = "SIU_S14";
		public const string SIU_S15 = "SIU_S15";
		public const string SIU_S17 = "SIU_S17";
		public const string DFT_P03 = "DFT_P03";
		public const string ORU = "ORU";
		public const string ORU_R01 = "ORU_R01";
		public const string VXU_V04 = "VXU_V04";
		#endregion

		#region GetSIUs / GetORUs

		public static IList<string> GetSIUs()
		{
			IList<string> siuMsgTypes = new List<string>();
			// Const fields show up as public static fields, so this scan also picks up any string
			// constant added later.
			FieldInfo[] fields = typeof(HL7MessageType).GetFields(BindingFlags.Public | BindingFlags.Static);
			foreach(var fieldInfo in fields)
			{
				if(fieldInfo.FieldType == typeof(string))
				{
					var value = fieldInfo.GetValue(null)?.ToString();
					// Leaves out the bare "SIU" and keeps the five SIU_ constants, S12 through
					// S17.
					if(value != SIU && value?.StartsWith("SIU_") == true)
						siuMsgTypes.Add(value);
				}
			}
			return siuMsgTypes;
		}


		public static IList<string> GetORUs()
		{
			// Returns both the bare and the full ORU name, since either may appear before
			// normalization.
			List<string> oruMessageTypes = new List<string>();
			oruMessageTypes.Add(ORU);
			oruMessageTypes.Add(ORU_R01);
			return oruMessageTypes;
		}

		#endregion

		/// <summary>
		/// Item1 is null when the text is blank, parsing throws, no event type is found, or the
		/// version converts to null. Item2 is an empty message for blank input and null when
		/// parsing throws.
		/// </summary>
		public static Tuple<HL7MessageType, BelneTorHL7Message> GetMessageType(string message)
		{
			if(StringHelper.IsBlank(message))
				return new Tuple<HL7MessageType, BelneTorHL7Message>(null, new BelneTorHL7Message(string.Empty));

			BelneTorHL7Message hlMsg = null;
			try
			{
				hlMsg = new BelneTorHL7Message(message);
			}
			catch
			{
				return new Tuple<HL7MessageType, BelneTorHL7Message>(null, hlMsg);
			}

			Segment msh;
			var eventType = GetMessageType(hlMsg, out msh);
			if(string.IsNullOrWhiteSpace(eventType))
				return new Tuple<HL7MessageType, BelneTorHL7Message>(null, hlMsg);

			Field version = msh.GetSingleField(12);
			// The same value is converted again when the instance is built below.
			if((HL7Version)version.Components[0].Value == null)
				return new Tuple<HL7MessageType, BelneTorHL7Message>(null, hlMsg);


			return new Tuple<HL7MessageType, BelneTorHL7Message>(new HL7MessageType(eventType, (HL7Version)version.Components[0].Value), hlMsg);
		}

		public static string GetMessageType(HL7Message msg, out Segment msh)
		{
			// Takes the first segment named MSH, matched without regard to case.
			msh = msg?.Segments?.FirstOrDefault(x => string.Equals(x.Name, "MSH", StringComparison.CurrentCultureIgnoreCase));
			if(msh == null)
				return string.Empty;

			Field msgType = msh.GetSingleField(9);
			// Component 0 holds the message code and component 1 the trigger, so "ORU^R01" gives
			// "ORU_R01" and a blank trigger leaves just "ADT".
			var eventType = msgType.Components[0].Value;

			if(!StringHelper.IsBlank(msgType.Components[1].Value))
				eventType += "_" + msgType.Components[1].Value;

			return eventType;
		}


		/// <summary>
		/// Returns null for types that have no mapping, such as ADT_A04 or DFT_P03.
		/// </summary>
		public IList<FieldGroupID> GetRelatedFieldGroups(bool isTextImageLab)
		{
			if(this.EventType == VXU_V04)
			{
				return new List<FieldGroupID>()
				{
					FieldGroupID.PatientImmunization,
					FieldGroupID.Demographic
				};
			}
			if(this.EventType == ORU_R01)
			{
				if(isTextImageLab)
				{
					return new List<FieldGroupID>()
					{
						FieldGroupID.TextLab,
						FieldGroupID.Demographic
					};
				}

				return new List<FieldGroupID>()
				{
					FieldGroupID.LabResult,
					FieldGroupID.Demographic
				};
			}
			if(this.EventType == ADT_A01)
			{
				return new List<FieldGroupID>()
				{
					FieldGroupID.Demographic,
					FieldGroupID.Problem
				};
			}
			// The prefix test matches every SIU variant, including a bare "SIU".
			if(this.EventType.StartsWith(SIU))
			{
				return new List<FieldGroupID>()
				{
					FieldGroupID.Demographic,
					LytecFieldGroupID.Schedule
				};
			}
			return null;
		}


		/// <summary>
		/// For VXU, ORU and ADT_A01 this is the first group in GetRelatedFieldGroups, but for SIU
		/// it is Schedule, not the Demographic group listed first there.
		/// </summary>
		public FieldGroupID GetMainFieldGroup(bool isTextImageLab)
		{
			if(this.EventType == VXU_V04)
				return FieldGroupID.PatientImmunization;

			if(this.EventType == ORU_R01)
			{
				if(!isTextImageLab)
					return FieldGroupID.LabResult;
				return FieldGroupID.TextLab;
			}
			if(this.EventType == ADT_A01)
			{
				return FieldGroupID.Demographic;
			}
			if(this.EventType.StartsWith(SIU))
			{
				return LytecFieldGroupID.Schedule;
			}

			return null;
		}




		public static bool operator ==(HL7MessageType x, HL7MessageType y)
		{
			// Two null references count as equal, and a single null never equals an instance.
			if(x is null && y is null)
				return true;

			if(x is null)
				return false;
			if(y is null)
				return false;

			return x.Version == y.Version && x.EventType == y.EventType;
		}

		public static bool operator !=(HL7MessageType x, HL7MessageType y)
		{
			return !(x == y);
		}

		private bool Equals(HL7MessageType other)
		{
			// Unlike the == operator, this compares event types without regard to case.
			return Equals(this.Version, other.Version) && string.Equals(this.EventType, other.EventType, StringComparison.InvariantCultureIgnoreCase);
		}

		public override bool Equals(object obj)
		{
			if(ReferenceEquals(null, obj)) return false;
			if(ReferenceEquals(this, obj)) return true;
			if(obj.GetType() != this.GetType()) return false;
			return Equals((HL7MessageType)obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Multiplying by 397 before the XOR keeps Version and EventType from cancelling
				// each other out, and a null member counts as 0.
				return ((this.Version?.GetHashCode() ?? 0) * 397) ^ (this.EventType?.GetHashCode() ?? 0);
			}
		}
	}
}
