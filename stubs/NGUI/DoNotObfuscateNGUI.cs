// Stand-in for NGUI's DoNotObfuscateNGUI attribute (marks NGUI enums; no effect here).
using System;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface
    | AttributeTargets.Method | AttributeTargets.Field | AttributeTargets.Property)]
public class DoNotObfuscateNGUI : Attribute
{
}
