/*
 * Bundles the connections made in one move with flags for focus chain and target, plus a combo
 * multiplier computed once at construction. A move counts as a combo only when the list holds more
 * than one connection. In that case the multiplier comes from the configured bonus table;
 * otherwise it stays at 1.
 */
using System.Collections.Generic;

public class ComboInfo
{
    bool _focusChain;
    bool _hasTarget;
    List<ConnectionInfo> _connections;
    int _connectCount;
    float _comboBonus;

    public ComboInfo( List<ConnectionInfo> connections, bool focusChain = false, bool hasTarget = true, int connectCount = 1, bool isFullPartyCombo = false)
    {
        _connections = connections;
        _focusChain= focusChain;
        _hasTarget = hasTarget;
        _connectCount = connectCount;
        // IsCombo reads _connections, so the list must be assigned before this check. The bonus is
        // looked up by connectCount, not by the size of the list.
        if (IsCombo)
            _comboBonus = DataManager.Instance.GameConfiguration.CommandConfiguration.GetComboBonus(_connectCount);
        else
            _comboBonus = 1;
    }
    public List<ConnectionInfo> Connections
    {
        get { return _connections; }
    }
    public bool FocusChain
    {
        get { return _focusChain; }
    }
    public bool IsCombo
    {
        get { return _connections != null && _connections.Count > 1; }
    }
    public int ConnectCount
    {
        get
        {
            return _connectCount;
        }
    }
    public float ComboBonus
    {
        get { return _comboBonus; }
    }
    public bool HasTarget
    {
        get { return _hasTarget; }
    }

    public override string ToString()
    {
        string p = " [";
        foreach (ConnectionInfo connect in _connections)
            p += connect.ToString();
        p += "]";
        return p;
    }
}
