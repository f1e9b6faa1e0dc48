/*
 * Declares a MonoBehaviour script type with no fields or methods.
 */
using UnityEngine;

[System.Serializable]
public class LevelAttributes : MonoBehaviour {
}
