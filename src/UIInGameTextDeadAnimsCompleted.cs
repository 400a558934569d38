/*
 * A UnityEvent subclass with no parameters and no members of its own.
 */
using UnityEngine;
using UnityEngine.Events;

public class UIInGameTextDeadAnimsCompleted : UnityEvent
{

}
