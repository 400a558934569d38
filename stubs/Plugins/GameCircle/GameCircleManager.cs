// Stand-in for the Amazon GameCircle plugin's GameCircleManager: the scene object the plugin needs.
using UnityEngine;

public class GameCircleManager : MonoBehaviour
{
}
