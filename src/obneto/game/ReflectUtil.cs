/*
 * Resolves types by name and lists their public properties, caching both.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace obneto.game
{
	// 按类名找类型、取属性，结果缓存
	public static class ReflectUtil
	{
		private static readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();
		private static readonly Dictionary<Type, PropertyInfo[]> _properties = new Dictionary<Type, PropertyInfo[]>();

		public static Type GetType(string className)
		{
			Type type;
			if (!_types.TryGetValue(className, out type))
			{
				// Searches this assembly first and then Type.GetType; a name that resolves to
				// nothing is cached as null and not searched again.
				type = typeof(ReflectUtil).Assembly.GetType(className) ?? Type.GetType(className);
				_types[className] = type;
			}
			return type;
		}

		public static PropertyInfo[] GetProperties(Type type)
		{
			PropertyInfo[] properties;
			if (!_properties.TryGetValue(type, out properties))
			{
				// Without binding flags this returns public instance and static properties.
				properties = type.GetProperties();
				_properties[type] = properties;
			}
			return properties;
		}
	}
}
