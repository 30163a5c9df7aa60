/*
 * Opens the configured web address in the system browser as soon as a pointer presses this UI
 * object.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class ClickableWebLink : MonoBehaviour, IPointerDownHandler
{
    public string webAddress = "https://studio.example";

    public void OnPointerDown(PointerEventData eventData)
    {
            Application.OpenURL(webAddress);
    }
}
