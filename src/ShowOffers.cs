/*
 * Declares a MonoBehaviour subclass without any fields or methods.
 */
using UnityEngine;

public class ShowOffers : MonoBehaviour {
}
