/*
 * Holds an inspector-set flag and an array of GameObjects, with no logic.
 */
using UnityEngine;

public class GameObjectsFolder : MonoBehaviour
{
    public bool istrue;
    public GameObject[] gameObjects;
}
