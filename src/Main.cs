/*
 * Switches to the scene named Game as soon as this component starts.
 */
using UnityEngine;

public class Main : MonoBehaviour
{
    private void Start()
    {
        Application.LoadLevel("Game");
    }
}
