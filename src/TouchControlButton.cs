/*
 * Empty component that adds no behaviour beyond being attachable to a GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TouchControlButton : MonoBehaviour {
}
