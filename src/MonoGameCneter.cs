/*
 * A MonoBehaviour with an empty constructor and an UpdateGameCenter method that does nothing.
 */
using UnityEngine;

public class MonoGameCneter : MonoBehaviour
{
    public MonoGameCneter()
    {
    }

    public void UpdateGameCenter()
    {
    }
}
