/*
 * Exception type with three constructors, each passing its arguments straight to the base
 * Exception.
 */
using System;


[Serializable]
public class EmptyBufException : Exception
{
    public EmptyBufException() { }
    public EmptyBufException(string message) : base(message) { }
    public EmptyBufException(string message, Exception innerException) : base(message, innerException) { }
}
