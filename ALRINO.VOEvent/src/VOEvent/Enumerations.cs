/*
 * Converts the VOEvent and STC role and unit enumerations, and the xlink type enumeration, to and
 * from the exact text each member has in a document. Anything unmatched throws
 * LtInvalidValueException. Each enum's text sits in a parallel string array indexed by the
 * member's numeric value, so ToText and FromText do the lookups for all five pairs. The xlink
 * class does the same for its single member with direct comparisons.
 */
using System;
using LiquidTechnologies.Runtime.Net20;

namespace ALRINO.Scheduler.VOEvent
{
	/// <summary>
	/// The VOEvent and STC value lists, with the text each member has in a document.
	/// </summary>
	public class Enumerations
	{
		public enum RoleTypes { Observation, Prediction, Utility, Test }
		public enum TimeUnitTypes { S, D, A, Yr, Cy }
		public enum PosUnitTypes { Deg, H, Arcmin, Arcsec, M, Km, AU, Pc, Kpc, Mpc }
		public enum AngleUnitTypes { Deg, H, Arcmin, Arcsec }
		public enum VelTimeUnitTypes { S, H, D, A, Yr, Cy }

		/// <summary>
		/// Each array must keep the order of its enum above, because the enum's numeric value is
		/// the index. For example, PosUnitTypes.AU is 6, so names[6] gives "AU". Reordering either
		/// side swaps the text with no error.
		/// </summary>
		private static readonly string[] RoleNames = { "observation", "prediction", "utility", "test" };
		private static readonly string[] TimeUnitNames = { "s", "d", "a", "yr", "cy" };
		private static readonly string[] PosUnitNames = { "deg", "h", "arcmin", "arcsec", "m", "km", "AU", "pc", "kpc", "Mpc" };
		private static readonly string[] AngleUnitNames = { "deg", "h", "arcmin", "arcsec" };
		/// <summary>
		/// VelTimeUnitTypes has H at index 1, so its numbers differ from TimeUnitTypes: D is 1
		/// there but 2 here. Values must not be cast from one of these enums to the other.
		/// </summary>
		private static readonly string[] VelTimeUnitNames = { "s", "h", "d", "a", "yr", "cy" };

		public static string RoleTypesToString(RoleTypes enumValue) { return ToText(RoleNames, (int)enumValue, "RoleTypes"); }
		public static RoleTypes RoleTypesFromString(string enumValue) { return (RoleTypes)FromText(RoleNames, enumValue, "RoleTypes"); }
		public static string TimeUnitTypesToString(TimeUnitTypes enumValue) { return ToText(TimeUnitNames, (int)enumValue, "TimeUnitTypes"); }
		public static TimeUnitTypes TimeUnitTypesFromString(string enumValue) { return (TimeUnitTypes)FromText(TimeUnitNames, enumValue, "TimeUnitTypes"); }
		public static string PosUnitTypesToString(PosUnitTypes enumValue) { return ToText(PosUnitNames, (int)enumValue, "PosUnitTypes"); }
		public static PosUnitTypes PosUnitTypesFromString(string enumValue) { return (PosUnitTypes)FromText(PosUnitNames, enumValue, "PosUnitTypes"); }
		public static string AngleUnitTypesToString(AngleUnitTypes enumValue) { return ToText(AngleUnitNames, (int)enumValue, "AngleUnitTypes"); }
		public static AngleUnitTypes AngleUnitTypesFromString(string enumValue) { return (AngleUnitTypes)FromText(AngleUnitNames, enumValue, "AngleUnitTypes"); }
		public static string VelTimeUnitTypesToString(VelTimeUnitTypes enumValue) { return ToText(VelTimeUnitNames, (int)enumValue, "VelTimeUnitTypes"); }
		public static VelTimeUnitTypes VelTimeUnitTypesFromString(string enumValue) { return (VelTimeUnitTypes)FromText(VelTimeUnitNames, enumValue, "VelTimeUnitTypes"); }

		private static string ToText(string[] names, int index, string type)
		{
			// Catches cast integers outside the members, such as (TimeUnitTypes)7, which would
			// otherwise index past the array.
			if (index < 0 || index >= names.Length)
				throw new LtInvalidValueException("Unknown enumeration value for ALRINO.Scheduler.VOEvent.Enumerations." + type + " [" + index + "]");
			return names[index];
		}

		private static int FromText(string[] names, string enumValue, string type)
		{
			// Whitespace is collapsed before an exact, case-sensitive match. So " deg " yields 0,
			// but "Deg" is not found and throws.
			int index = Array.IndexOf(names, WhitespaceUtils.Collapse(enumValue));
			if (index < 0)
				throw new LtInvalidValueException("Unknown enumeration value for ALRINO.Scheduler.VOEvent.Enumerations." + type + " [" + enumValue + "]");
			return index;
		}
	}
}

namespace ALRINO.Scheduler.W3C.Schema.xlink
{
	/// <summary>
	/// The xlink:type values the VOEvent model uses.
	/// </summary>
	public class Enumerations
	{
		public enum Type { Simple }

		public static string TypeToString(Type enumValue)
		{
			// Simple is the only member, so any other value, such as a cast integer, falls through
			// to the throw.
			if (enumValue == Type.Simple)
				return "simple";
			throw new LtInvalidValueException("Unknown enumeration value for ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type [" + enumValue + "]");
		}

		public static Type TypeFromString(string enumValue)
		{
			if (WhitespaceUtils.Collapse(enumValue) == "simple")
				return Type.Simple;
			throw new LtInvalidValueException("Unknown enumeration value for ALRINO.Scheduler.W3C.Schema.xlink.Enumerations.Type [" + enumValue + "]");
		}
	}
}
