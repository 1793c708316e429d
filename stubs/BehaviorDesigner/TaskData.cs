// Replacement of Behavior Designer (BehaviorDesigner.Runtime): a tree's data, as JSON text. A task is an object
// {"task": "ClassName", "children": [ ... ], "field": value, ...}: the task class (a Task subclass of any loaded
// assembly, by its name), the children of a composite, and values for its public fields (e.g.
// "abortLowerPriority": true).
using System;
using System.Collections.Generic;
using System.Text.Json;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime
{
    public static class TaskData
    {
        private static readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();

        public static Task Read(string json)
        {
            using (JsonDocument document = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }))
            {
                return Read(document.RootElement);
            }
        }

        private static Task Read(JsonElement node)
        {
            Type type = TaskType(node.GetProperty("task").GetString());
            Task task;
            JsonElement children;
            if (node.TryGetProperty("children", out children))
            {
                List<Task> list = new List<Task>();
                foreach (JsonElement child in children.EnumerateArray())
                {
                    list.Add(Read(child));
                }
                task = (Task)Activator.CreateInstance(type, new object[] { list.ToArray() });
            }
            else
            {
                task = (Task)Activator.CreateInstance(type);
            }
            foreach (JsonProperty property in node.EnumerateObject())
            {
                if (property.Name == "task" || property.Name == "children")
                {
                    continue;
                }
                var field = type.GetField(property.Name);
                if (field == null)
                {
                    throw new ArgumentException(type.Name + " has no field " + property.Name);
                }
                field.SetValue(task, JsonSerializer.Deserialize(property.Value.GetRawText(), field.FieldType));
            }
            return task;
        }

        private static Type TaskType(string name)
        {
            Type type;
            if (_types.TryGetValue(name, out type))
            {
                return type;
            }
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (var t in assembly.IsDynamic ? Type.EmptyTypes : assembly.GetTypes())
                {
                    if (t.Name == name && typeof(Task).IsAssignableFrom(t) && !t.IsAbstract)
                    {
                        return _types[name] = t;
                    }
                }
            }
            throw new ArgumentException("no task class " + name);
        }
    }
}
