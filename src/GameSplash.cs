/*
 * Empty MonoBehaviour that GameMode spawns by name when the game starts.
 */
using UnityEngine;

public class GameSplash : MonoBehaviour
{
}
