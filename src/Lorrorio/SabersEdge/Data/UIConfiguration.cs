/*
 * Holds UI tuning values that are read from and written to a Thrift protocol: a tooltip press
 * delay, a screen-width ratio used for tooltip presses, a health separator value and a list of
 * stats type info ids. Read walks the incoming fields by id and assigns each one through its
 * property setter, so each assignment also raises the matching __isset flag. Write sends the
 * values back under the same ids and wire types. The ids list is turned into StatsTypeInfo objects
 * on demand through PartialHelper and cached, and GetStatsTypeInfo searches that list by
 * StatsType.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class UIConfiguration : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private float _tooltipPressDelay;
    private float _tooltipPressScreenWidthRatioSensibility;
    private int _healthSeparatorValue;
    private List<string> _statsTypeInfoIds;

    /// <summary>
    /// Records which properties have been assigned since construction. Every setter raises its
    /// flag, including the setters called from Read. Write in this class decides what to send from
    /// null checks, not from these flags.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool tooltipPressDelay;
      public bool tooltipPressScreenWidthRatioSensibility;
      public bool healthSeparatorValue;
      public bool statsTypeInfoIds;
    }

    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public float TooltipPressDelay
    {
      get
      {
        return _tooltipPressDelay;
      }
      set
      {
        __isset.tooltipPressDelay = true;
        this._tooltipPressDelay = value;
      }
    }

    public float TooltipPressScreenWidthRatioSensibility
    {
      get
      {
        return _tooltipPressScreenWidthRatioSensibility;
      }
      set
      {
        __isset.tooltipPressScreenWidthRatioSensibility = true;
        this._tooltipPressScreenWidthRatioSensibility = value;
      }
    }

    public int HealthSeparatorValue
    {
      get
      {
        return _healthSeparatorValue;
      }
      set
      {
        __isset.healthSeparatorValue = true;
        this._healthSeparatorValue = value;
      }
    }

    public List<string> StatsTypeInfoIds
    {
      get
      {
        return _statsTypeInfoIds;
      }
      set
      {
        __isset.statsTypeInfoIds = true;
        this._statsTypeInfoIds = value;
      }
    }

    private List<StatsTypeInfo> _statsTypeInfos;

    /// <summary>
    /// JsonIgnore keeps the resolved objects out of JSON, so only StatsTypeInfoIds is stored. The
    /// lookup runs whenever the cache is null, so a null result is tried again on the next access.
    /// A non-null list is kept even if StatsTypeInfoIds is assigned again later.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public List<StatsTypeInfo> StatsTypeInfos
    {
      get
      {
        if (_statsTypeInfos == null)
        {
          _statsTypeInfos = PartialHelper.GetList<StatsTypeInfo>(StatsTypeInfoIds);
        }
        return _statsTypeInfos;
      }
    }

    /// <summary>
    /// Returns the first StatsTypeInfo whose StatsType equals the argument. It returns null when
    /// the resolved list is null or holds no match. Reading StatsTypeInfos here may trigger the
    /// PartialHelper lookup on first use.
    /// </summary>
    public StatsTypeInfo GetStatsTypeInfo(StatsType statsType)
    {
      return StatsTypeInfos == null ? null : StatsTypeInfos.Find(s => s.StatsType == statsType);
    }

    /// <summary>
    /// Loops until a Stop field arrives. A known id whose wire type differs from the expected one
    /// is skipped rather than read, which leaves the property and its __isset flag untouched.
    /// Unknown ids are skipped as well, so a payload with extra fields can still be read.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String)
            {
              Id = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Double)
            {
              // The wire value is a double and is narrowed to float here. For example, 0.1 read
              // this way no longer compares equal to the double 0.1.
              TooltipPressDelay = (float)iprot.ReadDouble();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double)
            {
              TooltipPressScreenWidthRatioSensibility = (float)iprot.ReadDouble();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32)
            {
              HealthSeparatorValue = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List)
            {
              // Builds a new list sized by the count in the list header. The list is assigned only
              // after ReadListEnd, so an exception partway through leaves StatsTypeInfoIds as it
              // was.
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              StatsTypeInfoIds = _list1;
            }
            else
            {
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
    /// Id and StatsTypeInfoIds are written only when they are non-null. The three numeric fields
    /// are always written, so an unassigned value goes out as an explicit 0. The floats are widened
    /// to double to match what Read expects, and a Stop field closes the struct.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("UIConfiguration");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null)
      {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      field.Name = "tooltipPressDelay";
      field.Type = TType.Double;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(TooltipPressDelay);
      oprot.WriteFieldEnd();
      field.Name = "tooltipPressScreenWidthRatioSensibility";
      field.Type = TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(TooltipPressScreenWidthRatioSensibility);
      oprot.WriteFieldEnd();
      field.Name = "healthSeparatorValue";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(HealthSeparatorValue);
      oprot.WriteFieldEnd();
      if (StatsTypeInfoIds != null)
      {
        field.Name = "statsTypeInfoIds";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, StatsTypeInfoIds.Count));
        foreach (string _iter4 in StatsTypeInfoIds)
        {
          oprot.WriteString(_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
