/*
 * Declares a MonoBehaviour component that adds no fields or methods of its own.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.Events;

public class UnityAdsHelper : MonoBehaviour
{
}
