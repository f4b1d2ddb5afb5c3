/*
 * Carries a changed value and its previous value, untyped in the base class and typed in the
 * generic subclass.
 */
using System;

public class ValueChangedEventArgs
{
    public ValueChangedEventArgs()
    {
    }

    public ValueChangedEventArgs(Object newValue)
    {
        NewValue = newValue;
    }

    public ValueChangedEventArgs(Object newValue, Object oldValue)
    {
        NewValue = newValue;
        OldValue = oldValue;
    }

    public Object NewValue { get; set; }
    public Object OldValue { get; set; }
}

public class ValueChangedEventArgs<T> : ValueChangedEventArgs
{
    public ValueChangedEventArgs()
    {
    }

    public ValueChangedEventArgs(T newValue)
    {
        NewValue = newValue;
    }

    public ValueChangedEventArgs(T newValue, T oldValue)
    {
        NewValue = newValue;
        OldValue = oldValue;
    }

    /// <summary>
    /// These new properties hide the base pair and have separate storage. The generic constructors
    /// set only these, so a reference typed as the base class reads null for both values.
    /// </summary>
    public new T NewValue { get; set; }
    public new T OldValue { get; set; }
}
