/*
 * Declares a MonoBehaviour subclass that has no members of its own.
 */
using UnityEngine;

public class ReportScore : MonoBehaviour {
}
