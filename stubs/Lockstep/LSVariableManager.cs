// Replaces the lockstep library the game was built on (stubs/Lockstep): the [Lockstep] mark on simulation
// state and LSVariableManager, which hashes the marked fields and properties of a type (for the state hashes
// that show two runs went the same way). Values hash the same in every process: numbers, enums, strings,
// vectors, agents (by GlobalID) and the Fast* collections by content; other references count as present/absent.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace Lockstep
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class LockstepAttribute : Attribute { }

	// Inspector hint on a fixed-point field (timestep-scaled, angle, min, max); no effect on the simulation.
	[AttributeUsage(AttributeTargets.Field)]
	public class FixedNumberAttribute : UnityEngine.PropertyAttribute
	{
		public FixedNumberAttribute(bool timescaled, bool angle, long min, long max) { }
	}

	public static class LSVariableManager
	{
		static readonly Dictionary<Type, LSVariableContainer> _containers = new Dictionary<Type, LSVariableContainer>();

		public static LSVariableContainer Register(Type type)
		{
			LSVariableContainer container;
			if (!_containers.TryGetValue(type, out container))
			{
				container = new LSVariableContainer(type);
				_containers.Add(type, container);
			}
			return container;
		}
	}

	public class LSVariableContainer
	{
		readonly List<MemberInfo> _members = new List<MemberInfo>();

		internal LSVariableContainer(Type type)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			foreach (var p in type.GetProperties(flags))
				if (p.IsDefined(typeof(LockstepAttribute), true) && p.GetIndexParameters().Length == 0) _members.Add(p);
			foreach (var f in type.GetFields(flags))
				if (f.IsDefined(typeof(LockstepAttribute), true)) _members.Add(f);
			_members.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
		}

		public int GetStateHash(object obj, StringBuilder sb = null)
		{
			int hash = 17;
			foreach (var member in _members)
			{
				var p = member as PropertyInfo;
				object value = p != null ? p.GetValue(obj, null) : ((FieldInfo)member).GetValue(obj);
				hash = hash * 31 + Hash(value);
				if (sb != null) sb.Append(member.Name).Append('=').Append(value).Append(", ");
			}
			return hash;
		}

		internal static int Hash(object value)
		{
			if (value == null) return 0;
			if (value is IStateHash) return ((IStateHash)value).GetStateHash();
			if (value is Vector2d) return value.GetHashCode();
			if (value is LSAgent) return ((LSAgent)value).IsNull() ? 0 : ((LSAgent)value).GlobalID + 1;
			if (value is float) return BitConverter.SingleToInt32Bits((float)value);
			if (value is double) return BitConverter.DoubleToInt64Bits((double)value).GetHashCode();
			if (value is string)
			{
				int h = 0;
				foreach (char c in (string)value) h = h * 31 + c;
				return h;
			}
			if (value is ulong) value = unchecked((long)(ulong)value);
			if (value is Enum || value.GetType().IsPrimitive)
			{
				long l = Convert.ToInt64(value);
				return (int)(l ^ (l >> 32));
			}
			return 1;
		}
	}
}
