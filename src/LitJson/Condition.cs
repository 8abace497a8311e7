/*
 * Enumerates five internal context values covering arrays, objects, properties, non-properties and
 * values.
 */
namespace LitJson {

	internal enum Condition {
		InArray,
		InObject,
		NotAProperty,
		Property,
		Value
	}
}
