/*
 * Defines the assembly attribute Plugin.cs applies to name Assembly-CSharp; the constructor only
 * takes the name.
 */
using System;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
    sealed class IgnoresAccessChecksToAttribute : Attribute
    {
        public IgnoresAccessChecksToAttribute(string assemblyName)
        { }
    }
}
