/*
 * Declares a component with no members, listed under Mesh in the component menu.
 */
using UnityEngine;
 
[AddComponentMenu("Mesh/Combine Children")]
public class CombineChildren : MonoBehaviour {
} 
