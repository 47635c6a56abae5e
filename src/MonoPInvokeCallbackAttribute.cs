using System;

/// <summary>
/// Mirror class for AOT.MonoPInvokeCallbackAttribute, see that class for info.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    /// <summary>
    /// Constructor that takes the Type of the delegate being annoted.
    /// </summary>
    /// <param name="type">The Type of the delegate being annotated.</param>
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}
