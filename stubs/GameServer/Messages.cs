// The game server stand-in (not the game's server): the game's message classes by id and name, and the generic answer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using msgmodel;
using ProtoBuf;
using ProtoBuf.Meta;

namespace GameServer
{
	static class Messages
	{
		static readonly Assembly Game = typeof(IProtoObject).Assembly;
		static readonly Dictionary<uint, Type> byId = new Dictionary<uint, Type>();
		static readonly Dictionary<string, Type> byName = new Dictionary<string, Type>();

		// Every message class of the game that SCMessageGen registers (all of them while SCMessageGen is not built).
		static Messages()
		{
			HashSet<uint> registered = Registered();
			foreach (Type t in Game.GetTypes())
			{
				if (!t.IsClass || t.IsAbstract || !typeof(IProtoObject).IsAssignableFrom(t) || t.GetConstructor(Type.EmptyTypes) == null) continue;
				uint id = ((IProtoObject)Activator.CreateInstance(t)).p_msgId;
				if (registered != null && !registered.Contains(id)) continue;
				byId[id] = t;
				byName[t.Name] = t;
			}
		}

		// The ids of SCMessageGen's table. Its Init fills static tables and the client calls it once, on its first
		// connect; when the server (in the client's process) is first, it fills them, reads them and empties them again.
		static HashSet<uint> Registered()
		{
			Type gen = Game.GetType("obneto.game.tcp.pro.SCMessageGen");
			if (gen == null) return null;
			const BindingFlags statics = BindingFlags.NonPublic | BindingFlags.Static;
			var table = (IDictionary)gen.GetField("_protoTypes", statics).GetValue(null);
			if (table.Count > 0) return new HashSet<uint>(table.Keys.Cast<uint>());
			gen.GetMethod("Init").Invoke(null, null);
			var ids = new HashSet<uint>(table.Keys.Cast<uint>());
			foreach (FieldInfo f in gen.GetFields(statics))
			{
				if (f.GetValue(null) is IDictionary d) d.Clear();
			}
			return ids;
		}

		public static IProtoObject Read(uint id, byte[] buffer, int offset, int count)
		{
			Type t;
			if (!byId.TryGetValue(id, out t)) return null;
			return (IProtoObject)RuntimeTypeModel.Default.Deserialize(new MemoryStream(buffer, offset, count), null, t);
		}

		public static Type Find(string name)
		{
			Type t;
			return byName.TryGetValue(name, out t) ? t : null;
		}

		// A reply or push of the given class: the fields sharing a name (and type) with the request copied over,
		// code 0 (success), a battle's network type Local (the stand-in relays no online battle).
		public static IProtoObject Answer(Type type, object request)
		{
			var answer = (IProtoObject)Activator.CreateInstance(type);
			foreach (PropertyInfo p in type.GetProperties())
			{
				PropertyInfo from = request.GetType().GetProperty(p.Name);
				if (from == null || from.PropertyType != p.PropertyType || p.GetIndexParameters().Length > 0) continue;
				if (p.CanWrite) p.SetValue(answer, from.GetValue(request));
				else if (p.GetValue(answer) is IList list && from.GetValue(request) is IList items)
				{
					foreach (object item in items) list.Add(item);
				}
			}
			PropertyInfo code = type.GetProperty("code");
			if (code != null && code.CanWrite) code.SetValue(answer, Activator.CreateInstance(code.PropertyType));
			PropertyInfo network = type.GetProperty("networkType");
			if (network != null && network.PropertyType == typeof(NetworkType)) network.SetValue(answer, NetworkType.Local);
			return answer;
		}

		// DSCGClientParameter holding the client's own defaults: each field from LSSetting's "Setting<Field>"; the
		// server's own settings (ladder limits, costs, gifts) from the parameters file.
		public static GClientParameter ClientDefaults(GClientParameter settings)
		{
			var parameter = Copy(settings);
			Type setting = Game.GetType("obneto.game.LSSetting");
			if (setting == null) return parameter;
			foreach (PropertyInfo p in typeof(GClientParameter).GetProperties())
			{
				FieldInfo f = setting.GetField("Setting" + char.ToUpperInvariant(p.Name[0]) + p.Name.Substring(1), BindingFlags.Public | BindingFlags.Static);
				if (f != null && p.CanWrite) p.SetValue(parameter, Convert.ChangeType(f.GetValue(null), p.PropertyType));
			}
			return parameter;
		}

		static readonly JsonSerializerOptions json = new JsonSerializerOptions
		{
			PreferredObjectCreationHandling = JsonObjectCreationHandling.Populate,
			ReadCommentHandling = JsonCommentHandling.Skip,
			AllowTrailingCommas = true,
			Converters = { new JsonStringEnumConverter() },
		};

		// A file of the command line (JSON of the game's classes); none gives a new object.
		public static T Load<T>(string file) where T : new()
		{
			return file == null ? new T() : JsonSerializer.Deserialize<T>(File.ReadAllText(file), json);
		}

		public static byte[] Bytes(object message)
		{
			var stream = new MemoryStream();
			Serializer.NonGeneric.Serialize(stream, message);
			return stream.ToArray();
		}

		public static T Copy<T>(T message)
		{
			return (T)RuntimeTypeModel.Default.Deserialize(new MemoryStream(Bytes(message)), null, typeof(T));
		}
	}
}
