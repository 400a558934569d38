/*
 * Empty marker classes with no fields, so subscribers tell these forge signals apart by type
 * alone.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Events
{
    public class ForgeOpened
    {
    }

    public class ForgeClosed
    {
    }

    public class ForgeUsedEvent
    {
    }

    public class ForgeFilledEvent
    {
    }

    public class ForgeAnimPopupClosedEvent
    {
    }
}
