/*
 * Defines a closed set of ten directions as static instances of a class. Each instance pairs a
 * full name, a short name and a grid offset. Every constructor call registers the new instance in
 * a shared list, which backs lookup by name, short name or vector. Eight directions are planar,
 * with north pointing toward negative y; the two depth directions differ only on z. Reverse lookup
 * covers only the planar ones.
 */
using System;
using Lorrorio.Core;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;



/// <summary>
/// Enumeration of the possible directions to go
/// </summary>
public sealed class EDirection
{
	public readonly String DirectionName;
	public readonly String ShortName;
	public readonly Vector3 Vector;

	private EDirection(String directionName, String shortName, Vector3 vector)
	{
		DirectionName = directionName;
		ShortName = shortName;
		Vector = vector;    
		InstanceList.Add(this);
	}
	
	/// <summary>
	/// Must stay declared above the direction fields. Static initializers run in textual order, and
	/// each constructor adds to this list.
	/// </summary>
	private static readonly List<EDirection> InstanceList = new List<EDirection>();

	public static readonly EDirection NORTH =       new EDirection("NORTH",     "N",    new Vector3( 0, -1, 0));
	public static readonly EDirection NORTH_EAST =  new EDirection("NORTH_EAST","NE",   new Vector3( 1, -1, 0));
	public static readonly EDirection EAST =        new EDirection("EAST",      "E",    new Vector3( 1, 0, 0));
	public static readonly EDirection SOUTH_EAST =  new EDirection("SOUTH_EAST","SE",   new Vector3( 1, 1, 0));
	public static readonly EDirection SOUTH =       new EDirection("SOUTH",     "S",    new Vector3( 0, 1, 0));
	public static readonly EDirection SOUTH_WEST =  new EDirection("SOUTH_WEST","SW",   new Vector3(-1, 1, 0));
	public static readonly EDirection WEST =        new EDirection("WEST",      "W",    new Vector3(-1, 0, 0));
	public static readonly EDirection NORTH_WEST =  new EDirection("NORTH_WEST","NW",   new Vector3(-1, -1, 0));
	public static readonly EDirection DEPTH_WEST =  new EDirection("DEPTH_WEST","Z_W",  new Vector3( 0, 0,-1));
	public static readonly EDirection DEPTH_EAST =  new EDirection("DEPTH_EAST","Z_E",  new Vector3( 0, 0, 1));

	public static EDirection GetDirectionByName(String directionName)
	{
		return InstanceList.FirstOrDefault(d => d.DirectionName == directionName);
	}
    public EDirection GetReverseDirection()
    {
        if (this == EDirection.EAST)
            return EDirection.WEST;
        if (this == EDirection.WEST)
            return EDirection.EAST;
        if (this == EDirection.NORTH_EAST)
            return EDirection.SOUTH_WEST;
        if (this == EDirection.NORTH_WEST)
            return EDirection.SOUTH_EAST;
        if (this == EDirection.SOUTH_EAST)
            return EDirection.NORTH_WEST;
        if (this == EDirection.SOUTH_WEST)
            return EDirection.NORTH_EAST;
        if (this == EDirection.NORTH)
            return EDirection.SOUTH;
        if (this == EDirection.SOUTH)
            return EDirection.NORTH;

        // DEPTH_WEST and DEPTH_EAST have no reverse and fall through to null.
        return null;
    }
	public static EDirection GetDirectionByShortName(String shortName)
	{
		return InstanceList.FirstOrDefault(d => d.ShortName == shortName);
	}
	public static EDirection GetDirectionByVector(Vector3 vector)
	{
		// Any vector whose z is exactly -1 or 1 maps to a depth direction, whatever its x and y.
		// For example, (1, 0, 1) returns DEPTH_EAST.
		if (vector.z == -1)
			return DEPTH_WEST; else if (vector.z == 1)
				return DEPTH_EAST;

		// Unity's Vector3 equality is approximate, so near-integer offsets still match. A vector
		// with no match returns null.
		return InstanceList.FirstOrDefault(c => c.Vector == vector);
	}

    public static List<EDirection> GetList()
    {
        // Returns the live registry itself, so any change a caller makes affects every later
        // lookup.
        return InstanceList;
    }
	public override String ToString()
	{
		return DirectionName + " (" + ShortName + ")";
	}
}
