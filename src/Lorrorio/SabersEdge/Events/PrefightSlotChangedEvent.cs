/*
 * Mutable slot-change payload: the constructor sets nothing, so callers fill Occupied, Character
 * and Position through the public setters after creating it.
 */
using System;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Events
{
    public class PrefightSlotChangedEvent
    {
        public PrefightSlotChangedEvent()
        {
            
        }

        public Boolean Occupied
        {
            get;
            set;
        }

        public Character Character
        {
            get;
            set;
        }
        public Point Position
        {
            get;
            set;
        }
    }
}
