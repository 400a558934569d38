/*
 * Integer grid cell with offset arithmetic and Thrift serialization. The two-argument constructor
 * and the operators set both coordinates through the setters, so their points always write x and
 * y. A point from the empty constructor writes neither until X or Y is assigned.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// A cell of a grid (column X, row Y).
  /// </summary>
  [Serializable]
  public class Point : TAbstractBase, TBase
  {
    /// <summary>
    /// Point defines + and - but not == or Equals, so two points with equal coordinates compare by
    /// reference.
    /// </summary>
    private int _x;
    private int _y;

    [Serializable]
    public struct Isset {
      public bool x;
      public bool y;
    }

    /// <summary>
    /// Flags follow the setters: Write skips any coordinate whose flag is false, and Read sets the
    /// flag for each coordinate that arrives.
    /// </summary>
    public Isset __isset;

    public Point() {
    }

    public Point(int x, int y) {
      X = x;
      Y = y;
    }

    public int X {
      get {
        return _x;
      }
      set {
        __isset.x = true;
        this._x = value;
      }
    }

    public int Y {
      get {
        return _y;
      }
      set {
        __isset.y = true;
        this._y = value;
      }
    }

    /// <summary>
    /// The cell offset by another point.
    /// </summary>
    public static Point operator +(Point a, Point b) {
      // Each operator returns a new Point and leaves a and b unchanged: (3, 5) + (1, -2) gives (4,
      // 3). A null operand throws NullReferenceException.
      return new Point(a.X + b.X, a.Y + b.Y);
    }

    /// <summary>
    /// The offset from b to a.
    /// </summary>
    public static Point operator -(Point a, Point b) {
      // (3, 5) - (1, -2) gives (2, 7); adding b back to the result returns a's coordinates.
      return new Point(a.X - b.X, a.Y - b.Y);
    }

    /// <summary>
    /// Unknown IDs and wrongly typed fields are skipped; a missing coordinate keeps its current
    /// value and flag.
    /// </summary>
    public void Read (TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              X = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Y = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Fields go out as IDs 1 and 2, each only when flagged, followed by a Stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Point");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.x) {
        field.Name = "x";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(X);
        oprot.WriteFieldEnd();
      }
      if (__isset.y) {
        field.Name = "y";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Y);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// "Point(X: 1, Y: 2)": a tile is named after its slot's point, and the grid reads the
    /// coordinates back from that name.
    /// </summary>
    public override string ToString() {
      return "Point(X: " + X + ", Y: " + Y + ")";
    }
  }
}
