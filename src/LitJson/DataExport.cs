/*
 * Delegate types that write an object through a JsonWriter, in generic and untyped forms.
 */
namespace LitJson {

	public delegate void ExporterFunc<T> (T obj, JsonWriter writer);
	internal delegate void ExporterFunc (object obj, JsonWriter writer);
}
