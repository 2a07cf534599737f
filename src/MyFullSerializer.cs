/*
 * Converts objects to and from compact JSON through one shared FullSerializer instance. Both
 * directions call AssertSuccessWithoutWarnings, so a failure or even a warning raises an exception
 * instead of returning a partial result.
 */
using FullSerializer;
using UnityEngine;

public static class MyFullSerializer {
	static readonly fsSerializer _serializer = new fsSerializer();
	
	public static string Serialize(System.Type type, object value) {
		fsData data;
		_serializer.TrySerialize(type, value, out data).AssertSuccessWithoutWarnings();
		return fsJsonPrinter.CompressedJson(data);
	}

	public static object Deserialize(System.Type type, string serializedState) {
		fsData data = fsJsonParser.Parse(serializedState);
		
		// The result is returned as object, and the caller casts it to the requested type.
		object deserialized = null;
		_serializer.TryDeserialize(data, type, ref deserialized).AssertSuccessWithoutWarnings();
		
		return deserialized;
	}
}
