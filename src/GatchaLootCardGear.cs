/*
 * Adds nothing of its own; the loot card uses its inherited SetGear.
 */
using UnityEngine;

public class GatchaLootCardGear : UIBaseGearCardComponent
{
}
