using UnityEngine;

/// <summary>
/// The tournament scores' manager. MenuMain only holds a reference to it.
/// </summary>
public class ManagerScores : MonoBehaviour
{
}
