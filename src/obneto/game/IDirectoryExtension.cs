/*
 * Adds typed reads to non-generic IDictionary instances, for example parsed JSON. A missing key or
 * a value of the wrong type gives a default instead of an exception. Types are checked with "is"
 * and never converted, so a boxed long 5 read with GetInt gives 0, and a double read with GetFloat
 * gives 0f. ToStringFull turns the dictionary back into text through MiniJSON.
 */
using System.Collections;
using System.Collections.Generic;

namespace obneto.game
{
    public static class IDirectoryExtension
    {
	    /// <summary>
	    /// Returns defaultValue when the key is absent or the stored value is not a T, including
	    /// when the stored value is null.
	    /// </summary>
	    public static T GetValue<T>(this IDictionary origin, object key, T defaultValue)
	    {
		    if (origin.Contains(key))
		    {
			    var value = origin[key];
			    if (value is T)
			    {
				    return (T) value;
			    }
		    }
		    return defaultValue;
	    }
	    
	    public static T GetValue<T>(this IDictionary origin, object key)
	    {
		    return GetValue(origin, key, default(T));
	    }
	    
	    public static object GetObject(this IDictionary origin, object key)
	    {
		    if (origin.Contains(key))
		    {
			    var value = origin[key];
			    return value;
		    }
		    return null;
	    }

	    /// <summary>
	    /// A value that is not a string gives null, the same result as a missing key.
	    /// </summary>
	    public static string GetString(this IDictionary origin, object key)
	    {
		    if (origin.Contains(key))
		    {
			    var value = origin[key] as string;
			    return value;
		    }
		    return null;
	    }

	    public static string ToStringFull(this IDictionary origin)
	    {
		    return MiniJSON.Serialize(origin);
	    }

	    public static bool GetBool(this IDictionary origin, object key)
	    {
		    if (origin.Contains(key))
		    {
			    var value = origin[key];
			    if (value is bool)
			    {
				    return (bool) value;
			    }
		    }
		    return false;
	    }

	    public static int GetInt(this IDictionary origin, object key)
	    {
		    if (origin.Contains(key))
		    {
			    var value = origin[key];
			    if (value is int)
			    {
				    return (int) value;
			    }
		    }
		    return 0;
	    }
	    
	    public static float GetFloat(this IDictionary origin, object key)
	    {
		    if (origin.Contains(key))
		    {
			    var value = origin[key];
			    if (value is float)
			    {
				    return (float) value;
			    }
		    }
		    return 0f;
	    }
    }
}
