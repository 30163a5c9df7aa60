/*
 * An empty component that declares no members.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SteamManager : MonoBehaviour { }
