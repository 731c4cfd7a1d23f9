/*
 * An empty MonoBehaviour in the GameData namespace that adds nothing of its own.
 */
using UnityEngine;

namespace GameData
{
    public class GameDataBehaviour : MonoBehaviour {
    }
}
