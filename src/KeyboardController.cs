/*
 * A component whose only member is a static string, input, unset here.
 */
using UnityEngine;

public class KeyboardController : MonoBehaviour
{
    public static string input;
}
