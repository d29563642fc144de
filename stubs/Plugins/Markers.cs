// Marker attributes that game files carry for the Lua binding generators (SLua's DoNotToLua,
// xLua's DoNotHotfix); they change nothing at run time.
using System;

public class DoNotToLua : Attribute { }

public class DoNotHotfix : Attribute { }
