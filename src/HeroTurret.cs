/*
 * Declares a MonoBehaviour component type that adds no fields or methods.
 */
using UnityEngine;

public class HeroTurret : MonoBehaviour
{
}
