/// <summary>
/// An attribute whose constructor takes a Type and ignores it, so it stores nothing.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	public MonoPInvokeCallbackAttribute (System.Type type)
	{
	}
}
