/*
 * Wraps a list of map elements in one serializable container object.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class MapJson
{
    /// <summary>
    /// Starts as an empty list, so a new instance never holds null here.
    /// </summary>
    public List<JsonMapElement> data = new List<JsonMapElement>();
}
