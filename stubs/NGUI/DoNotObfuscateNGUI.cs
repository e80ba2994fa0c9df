// Stand-in for NGUI's DoNotObfuscateNGUI attribute (marks NGUI enums; no effect here).
using System;

public class DoNotObfuscateNGUI : Attribute
{
}
